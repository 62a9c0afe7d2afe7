/*
 * Reads and writes template archives: zip files that hold one entry per template model plus a
 * "metadata.xml" index describing them. SaveAs asks the user for a name, reuses the file of a
 * template with that name or picks a fresh numbered file, and passes it to SaveFile, which
 * rebuilds the whole zip from the models in the manager. LoadMetadata opens an archive into FUnZip
 * and loads its index into FMetadata. Extract depends on both and is to be called after
 * LoadMetadata: it unpacks one template by GUID, fills its attributes, and may attach a new
 * word-processor model. RenameTemplateArchive rewrites only the name element inside the index.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace AuditWpTemplateArchiveUnit
{
using System;
using CYVEVIAModelManagerUnit;
using ReSimpleTypesUnit;
using RePaths;
using RePaths.Units;
using UiInput;
using UiInput.Units;
using CyveviaSystemUtils;
using CyveviaSystemTypes;
using CYVEVIADateUnit;
using CYVEVIAMessagesUnit;
using VersionUnit;
using CYVEVIAZipFileUnit;
using DGDStreamUnit;
using WpFileUnit;
using WpMetadataUnit;
using WpSelectionListUnit;
using SortedObjectListUnit;
using DocumentGeneratorModelManagerUnit;
using WordProcessorModelManagerUnit;
using AuditWpTemplateAttributeUnit;
using WordProcessorModelUnit;
using AuditWpTemplateFunctionsUnit;
using AuditWpRoutinesUnit;
using DocumentGeneratorModelUnit;
using AuditWpAttributeUnit;
using AuditAppUnit;
using AuditBasicUnit;
using static AuditWpTemplateArchiveUnit.Units.AuditWpTemplateArchiveUnit;
using static AuditAppUnit.Units.AuditAppUnit;
using static ReSimpleTypesUnit.Units.ReSimpleTypesUnit;

[TUnitName("AuditWpTemplateArchiveUnit")]
public partial class TWpTemplateArchive : TBaseWpTemplateArchive
{
	/// <summary>
	/// Archive opened by LoadMetadata and kept open so that Extract can unzip entries from it; it
	/// is released when LoadMetadata runs again or in Dispose.
	/// </summary>
	internal IZipFile FUnZip = null;
	internal override TWpMetadata GetMetadata ()
	{
		return FMetadata;
	}

	/// <summary>
	/// Result starts true and becomes false only when Open and Close both succeed; every exception
	/// is swallowed, so a missing or unreadable file also counts as old format.
	/// </summary>
	internal bool IsOldFormat ([In] string TemplateArchiveFile)
	{
		bool Result = true;
		IZipFile UnZip = TZipFileFactory.GetZipFile();
		try {
			UnZip.Open(TemplateArchiveFile, false);
			UnZip.Close();
			Result = false;
		}
		catch (Exception E) {
		}
		return Result;
	}

	/// <summary>
	/// Returns without writing anything when the manager is null or holds no models.
	/// </summary>
	internal override void SaveFile ([In] string FileName, [In] string MallName, TDocumentGeneratorModelManager TemplateDgdManager)
	{
		TAuditWpTemplateAttribute TemplateAttribute;
		TDocumentGeneratorModel Model;
		int I;
		IXMLDocument Document;
		IXMLNode Node, Node1, Node2, Node3, Node4, Node5;
		TMemoryStream MemoryStream;
		IZipFile Zip;
		string DocName, TempFileName;
		
		if (TemplateDgdManager == null || TemplateDgdManager.ModelsCount == 0) {
			return;
		}
		Model = TemplateDgdManager.get_Models(0);
		TemplateAttribute = TWpRoutines.GetWpTemplateAttribute(Model);
		// Archive-level values come from the first model; when its version does not compare
		// greater than "2007.1", nothing is written.
		if (TemplateAttribute.TemplateArchiveVersion.Compare("2007.1") == TCmpValue.cvGreaterThan) {
			// The existing file is removed so that Open starts a new archive rather than adding to
			// the old one.
			if (SysUtils.FileExists(FileName)) {
				SysUtils.DeleteFile(FileName);
			}
			Zip = TZipFileFactory.GetZipFile();
			// Caching is on, so ZipCachedEntries is called before Close at the end.
			Zip.UseCache = true;
			Zip.Open(FileName, false);
			Document = new TXMLDocument(null);
			Document.SetOptions(0);
			Document.SetActive(true);
			Document.SetParseOptions(Document.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
			((IDOMParseOptions) Document.GetDOMDocument()).preserveWhiteSpace = true;
			// The index is declared ISO-8859-1, and whitespace is preserved so that element text
			// is stored as given.
			Document.SetEncoding("ISO-8859-1");
			Document.SetDocumentElement(Document.CreateElement("group-template", ""));
			Node = Document.GetDocumentElement();
			Node1 = Node.AddChild("metadata", -1);
			// The file-version attribute is fixed at 1, while version carries the first model's
			// archive version.
			Node1.SetAttributeNS("file-version", "", SysUtils.IntToStr(1));
			Node1.SetAttributeNS("version", "", TemplateAttribute.TemplateArchiveVersion.ToString());
			// Name and description both receive the name typed by the user.
			Node1.AddChild("name", -1).SetText(MallName);
			Node1.AddChild("description", -1).SetText(MallName);
			Node1.AddChild("state", -1).SetText("own");
			Node1.AddChild("template-type", -1).SetText("AuditDocumentTemplate");
			Node1.AddChild("app-version", -1).SetText(AuditApp.Version.Internal.ToString());
			Node1.AddChild("law-of-template", -1).SetText(TemplateTypeToText(TemplateAttribute.TemplateType));
			Node1.AddChild("creation-date", -1).SetText(TDateRules.GetInstance().ConvertDateToMask(DateUtils.Today(), 2));
			Node2 = Node.AddChild("languages", -1);
			// Only one language element is written, taken from the first model, so the languages
			// of later models are not recorded in the index.
			Node3 = Node2.AddChild("language", -1);
			Node3.SetAttributeNS("lang", "", TemplateAttribute.Lang);
			Node3.SetAttributeNS("text", "", TemplateAttribute.LangText);
			Node4 = Node3.AddChild("templates", -1);
			// Deletes any entries still present, so the archive holds only what this call writes.
			while (Zip.Count > 0) {
				Zip.Delete(Zip.get_Entry(0).Name);
			}
			// Each model is saved to a temporary XML file, read back into memory and zipped under
			// its FileNameInArchive; a matching template element records the file name, caption
			// (as both name and title), purewp flag, category and GUID.
			for (I = 0; I <= TemplateDgdManager.ModelsCount - 1; I++) {
				Model = TemplateDgdManager.get_Models(I);
				TemplateAttribute = TWpRoutines.GetWpTemplateAttribute(Model);
				Node5 = Node4.AddChild("template", -1);
				DocName = TemplateAttribute.FileNameInArchive;
				MemoryStream = new TMemoryStream();
				try {
					TempFileName = TFileUtils.GetTempFileName(true, "");
					Model.SaveXMLFile(TempFileName);
					MemoryStream.LoadFromFile(TempFileName);
					MemoryStream.Position = 0;
					Zip.Zip(MemoryStream, DocName);
					SysUtils.DeleteFile(TempFileName);
				}
				finally {
					MemoryStream.Free();
				}
				Node5.AddChild("file", -1).SetText(DocName);
				Node5.AddChild("name", -1).SetText(TemplateAttribute.TemplateDocCaption);
				Node5.AddChild("title", -1).SetText(TemplateAttribute.TemplateDocCaption);
				Node5.AddChild("purewp", -1).SetText(BoolToText(TemplateAttribute.MakePureWp));
				Node5.AddChild("category", -1).SetText(TemplateAttribute.Category);
				Node5.AddChild("guid", -1).SetText(TemplateAttribute.TemplateDocIdGuid);
			}
			// The index is zipped last, after every template entry, so it lists all of them.
			MemoryStream = new TMemoryStream();
			try {
				Document.SaveToStream(MemoryStream);
				MemoryStream.Seek(0, 0);
				Zip.Zip(MemoryStream, "metadata.xml");
				Zip.ZipCachedEntries();
			}
			finally {
				MemoryStream.Free();
				Zip.Close();
			}
		}
	}

	/// <summary>
	/// Archives in the old format are skipped without notice.
	/// </summary>
	internal void RenameTemplateArchive ([In] string FileName, [In] string NewName)
	{
		TMemoryStream MemoryStream;
		IXMLDocument FXMLDocument;
		IXMLNode FNode, FNode1;
		IZipFile FZip;
		
		if (!IsOldFormat(FileName)) {
			MemoryStream = new TMemoryStream();
			FZip = TZipFileFactory.GetZipFile(FileName);
			try {
				FZip.UnZip(MemoryStream, "metadata.xml");
				MemoryStream.Position = 0;
				FXMLDocument = new TXMLDocument(null);
				FXMLDocument.SetOptions(0);
				FXMLDocument.SetActive(true);
				FXMLDocument.SetParseOptions(FXMLDocument.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
				((IDOMParseOptions) FXMLDocument.GetDOMDocument()).preserveWhiteSpace = true;
				FXMLDocument.LoadFromStream(MemoryStream, TXMLEncodingType.xetUnknown);
				FNode = FXMLDocument.GetDocumentElement().GetChildNodes().FindNode("metadata");
				// The index is rewritten only when both the metadata and name elements exist;
				// otherwise the archive is left unchanged.
				if (FNode != null) {
					FNode1 = FNode.GetChildNodes().FindNode("name");
					if (FNode1 != null) {
						FNode1.SetText(NewName);
						// The stream still holds the old index bytes, so it is emptied before the
						// edited XML is saved into it.
						MemoryStream.Clear();
						FXMLDocument.SaveToStream(MemoryStream);
						MemoryStream.Seek(0, 0);
						// The old entry is deleted before the new one is added under the same
						// name.
						FZip.Delete("metadata.xml");
						FZip.Zip(MemoryStream, "metadata.xml");
						FZip.Close();
					}
				}
			}
			finally {
				// Close is reached only on the success path inside the try block; here the
				// reference is simply dropped.
				FZip = null;
				MemoryStream.Free();
			}
		}
	}

	/// <summary>
	/// Archive-level values are copied from the FMetadata field and per-file values from WpFile.
	/// </summary>
	internal void GenerateDgdAttributes (TDocumentGeneratorModel DgdModel, TWpMetadata Metadata, TWpFile WpFile, TTemplateUse UseOfTemplate)
	{
		TAuditWpTemplateAttribute Attribs;
		
		Attribs = TWpRoutines.GetWpTemplateAttribute(DgdModel);
		DgdModel.UsePreCompile = true;
		// Both branches build the same title, template name plus "-" plus archive name; for
		// example "Report" and "Standard" give "Report-Standard".
		if (string.CompareOrdinal(WpFile.Caption, "") != 0) DgdModel.Title = WpFile.TemplateName + "-" + FMetadata.Name; else DgdModel.Title = WpFile.TemplateName + "-" + FMetadata.Name;
		Attribs.TemplateArchiveName = FMetadata.Name;
		Attribs.TemplateArchiveFileName = FMetadata.FileName;
		Attribs.TemplateArchiveVersion = FMetadata.Version;
		Attribs.TemplateType = FMetadata.TemplateType;
		Attribs.FileNameInArchive = WpFile.FileName;
		Attribs.TemplateDocCaption = WpFile.Caption;
		Attribs.Lang = WpFile.Language;
		Attribs.LangText = WpFile.LanguageText;
		Attribs.TemplateDocIdGuid = WpFile.Guid;
		Attribs.MakePureWp = WpFile.PureWp;
		Attribs.Category = WpFile.Category;
	}

	/// <summary>
	/// Any word-processor model already tied to DgdModel is deleted, then a new one is inserted at
	/// the first free id; when FirstEmptyWpId returns -1, no model is created.
	/// </summary>
	internal void CreateConnectedWp (TDocumentGeneratorModel DgdModel, TWpFile WpFile, TWordProcessorModelManager WpModelManager)
	{
		TDocumentGeneratorModelManager DgdModelManager;
		TWordProcessorModel WpModel;
		TAuditWpAttribute Attrib;
		int WpId;
		
		DgdModelManager = DgdModel.ModelManager;
		WpModel = DgdModelManager.GetWpModel(DgdModel, false);
		if (WpModel != null) WpModelManager.DeleteModel(WpModel.Identifier);
		if (WpModelManager != null) {
			WpId = TWpRoutines.FirstEmptyWpId(WpModelManager);
			if (WpId > -1) {
				WpModel = WpModelManager.InsertModel(WpId);
				Attrib = TWpRoutines.GetWpAttribute(WpModel);
				Attrib.TemplateDocIdGuid = WpFile.Guid;
				Attrib.LangText = WpFile.LanguageText;
				Attrib.Lang = WpFile.Language;
				Attrib.Category = WpFile.Category;
				Attrib.ReportType = TReWpType.wtNormal;
				// A new GUID is created here, while TemplateDocIdGuid keeps the template's own
				// GUID.
				Attrib.UniqueGuid = TAuditBasic.CreateGUID(false);
				Attrib.Reference = "";
				Attrib.IsConnectedToFinancialYear = false;
				Attrib.FinancialYearIndex = 0;
				// The attribute carries DgdModel's identifier, which ties the new model to that
				// template.
				WpModel.Attributes.Add(new TDocumentGeneratorWordProcessorAttribute(DgdModel.Identifier));
			}
		}
	}

	public TWpTemplateArchive () : base()
	{
		FUnZip = null;
	}

	/// <summary>
	/// FUnZip is released here; base.Dispose then frees FMetadata.
	/// </summary>
	public override void Dispose ()
	{
		if (!Disposed_) {
			object UnZipObject = FUnZip;
			SysUtils.FreeAndNil(ref UnZipObject);
			FUnZip = null;
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Any archive left open by an earlier call is released and the metadata cleared before the new
	/// file is checked.
	/// </summary>
	public void LoadMetadata ([In] string TemplateArchiveFile)
	{
		TMemoryStream MemoryStream;
		object UnZipObject = FUnZip;
		SysUtils.FreeAndNil(ref UnZipObject);
		FUnZip = UnZipObject as IZipFile;
		FMetadata.Clear();
		// Throws for old-format archives before anything is opened.
		if (IsOldFormat(TemplateArchiveFile)) {
			throw new Exception(SysUtils.Format("Too old format in \"%0:S\"", new object[]{TemplateArchiveFile}));
		}
		// FUnZip stays open after this method returns, because Extract reads entries from it.
		FUnZip = TZipFileFactory.GetZipFile();
		FUnZip.Open(TemplateArchiveFile, false);
		MemoryStream = new TMemoryStream();
		try {
			FUnZip.UnZip(MemoryStream, "metadata.xml");
			MemoryStream.Seek(0, 0);
			FMetadata.Load(MemoryStream);
			// The path is set after Load, and GenerateDgdAttributes later copies it into
			// TemplateArchiveFileName.
			FMetadata.FileName = TemplateArchiveFile;
		}
		finally {
			MemoryStream.Free();
		}
	}

	/// <summary>
	/// A template model that already has this GUID is overwritten; otherwise a model is inserted at
	/// the first free template id.
	/// </summary>
	public override TDocumentGeneratorModel Extract ([In] string Guid, TDocumentGeneratorModelManager TemplateDgdManager, TWordProcessorModelManager WpModelManager, TTemplateUse UseOfTemplate)
	{
		TDocumentGeneratorModel Result;
		TMemoryStream Stream;
		int FileIndex, I;
		TWpFile WpFile;
		string FileName;
		TAuditWpTemplateAttribute TemplateAttribute;
		
		Result = TWpRoutines.GetTemplateFromTemplateDocIdGuid(TemplateDgdManager, Guid);
		if (Result == null) {
			I = TWpRoutines.FirstEmptyTemplateId(TemplateDgdManager);
			Result = TemplateDgdManager.InsertModel(I, "");
		}
		FileIndex = Metadata.FileList.Find(Guid);
		WpFile = Metadata.FileList[FileIndex];
		FileName = WpFile.FileName;
		Stream = new TMemoryStream();
		try {
			FUnZip.UnZip(Stream, FileName);
			Stream.Seek(0, 0);
			// Only entries with a ".dgd" extension (compared without regard to case) are accepted;
			// they are written to the model's DgdFileName, and any other entry throws "Too old
			// template".
			if (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(FileName), ".dgd")) Stream.SaveToFile(Result.DgdFileName); else throw new Exception("Too old template");
		}
		finally {
			Stream.Free();
		}
		// The DGD stream is loaded from that file only when the model does not already have one.
		if (!Result.HasDGDStream(null)) Result.DGDStream.LoadFromFile(Result.DgdFileName);
		GenerateDgdAttributes(Result, Metadata, WpFile, UseOfTemplate);
		TemplateAttribute = TWpRoutines.GetWpTemplateAttribute(Result);
		// A connected word-processor model is made only for templates that are not pure WP and
		// only when the use is tuOwnDocument.
		if (!TemplateAttribute.MakePureWp && UseOfTemplate == TTemplateUse.tuOwnDocument) CreateConnectedWp(Result, WpFile, WpModelManager);
		return Result;
	}

	/// <summary>
	/// Any exception from the rename is shown as an information message with code 5123, and false
	/// is returned; otherwise the result is true.
	/// </summary>
	[TMethod(4u)]
	public static bool ChangeTemplateArchiveName (WpTemplateArchiveFactory Self, [In] string FileName, [In] string NewName)
	{
		bool Result = true;
		TWpTemplateArchive WpTemplateArchive;
		
		try {
			WpTemplateArchive = new TWpTemplateArchive();
			try {
				WpTemplateArchive.RenameTemplateArchive(FileName, NewName);
			}
			finally {
				WpTemplateArchive.Free();
			}
		}
		catch (Exception E) {
		TMEPMessages.ErrMsg(TErrMsgKind.mkInformation, 5123, SysUtils.Format("%0:S", new object[] {E.Message}), "", "");
		Result = false;
		}
		return Result;
	}

	/// <summary>
	/// Produces the lower-case text that SaveFile writes into each purewp element.
	/// </summary>
	private static string BoolToText (bool B)
	{
		string Result;
		if (B) Result = "true"; else Result = "false";
		return Result;
	}
}

[TUnitName("AuditWpTemplateArchiveUnit")]
public abstract partial class TBaseWpTemplateArchive : System.IDisposable
{
	/// <summary>
	/// Created in the constructor and freed in Dispose.
	/// </summary>
	internal TWpMetadata FMetadata;
	protected internal bool Disposed_;
	internal abstract void SaveFile ([In] string FileName, [In] string MallName, TDocumentGeneratorModelManager TemplateDgdManager);
	public abstract TDocumentGeneratorModel Extract ([In] string Guid, TDocumentGeneratorModelManager TemplateDgdManager, TWordProcessorModelManager WpModelManager, TTemplateUse UseOfTemplate);
	/// <summary>
	/// Virtual so that subclasses can supply the metadata; the Metadata property always reads
	/// through this method.
	/// </summary>
	internal virtual TWpMetadata GetMetadata ()
	{
		return FMetadata;
	}

	internal string GetNewFileName (byte[] Numbers)
	{
		string Number;
		byte I;
		
		I = 1;
		while ((Numbers[I / 8] & (1 << (I % 8))) != 0) {
			I = (byte) (I + 1);
		}
		Number = SysUtils.IntToStr(I);
		while (Number.Length < 3) {
			Number = "0" + Number;
		}
		// On a network installation, users other than MASTER get their own prefix from
		// GetTemlpateUserFile; everyone else gets "RWMASTER", giving for example the templates
		// path followed by "RWMASTER.003".
		if (TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive && AuditApp.UserName != "MASTER")
			return string.Concat(RePaths.GetTemplatesPath(true), GetTemlpateUserFile(), ".", Number);
		else
			return string.Concat(RePaths.GetTemplatesPath(true), "RWMASTER", ".", Number);
	}

	public TBaseWpTemplateArchive ()
	{
		FMetadata = new TWpMetadata();
	}

	public virtual void Dispose ()
	{
		if (!Disposed_) {
			FMetadata.Free();
			Disposed_ = true;
		}
	}

	public void SaveAs (TDocumentGeneratorModelManager TemplateDgdManager, string DefaultTemplateName)
	{
		int I;
		string InputStr, FileName;
		TWpTemplateItem Item = null;
		byte[] MaxNumber = null;
		
		// Does nothing when the manager is null or has no models; SaveAllViews runs first so that
		// the models are up to date before they are saved.
		if (TemplateDgdManager?.ModelsCount > 0) {
			TemplateDgdManager.SaveAllViews();
			SelectCollection = new TSortedObjectList(TWpTemplateItem.SelectCompare);
			try {
				SelectCollection.Duplicates = Elrevia.Vcl.TDuplicates.dupAccept;
				// Fills the collection with existing templates and MaxNumber with the numbers
				// already in use, which GetNewFileName later reads.
				TWpTemplateFunctions.Instance.AddMallToCollection(SelectCollection, AllTemplateTypes, ref MaxNumber);
				InputStr = DefaultTemplateName;
				// Saving goes ahead only when the input box returns 1, with CheckMallNameSave
				// passed in to check the name.
				if (UiInput.InputBox("Gem dokumentskabelon", "Angiv skabelonnavn", ref InputStr, 80, 0, CheckMallNameSave, 0) == 1) {
					FindName(SelectCollection, InputStr, ref Item);
					// A name that already exists overwrites that template's file; a new name gets
					// a new numbered file.
					if (Item == null) FileName = GetNewFileName(MaxNumber); else FileName = Item.FileName;
					SaveFile(FileName, InputStr, TemplateDgdManager);
					// After saving, every model's AnythingChanged flag is reset.
					if (TemplateDgdManager.ModelsCount > 0)
						for (I = 0; I <= TemplateDgdManager.ModelsCount - 1; I++) {
							TemplateDgdManager.get_Models(I).AnythingChanged = false;
						}
				}
			}
			finally {
				SelectCollection.Free();
			}
		}
	}

	/// <summary>
	/// Index receives the result of Find, where -1 means not found; when FMetadata is null, Index
	/// is left unchanged and false is returned.
	/// </summary>
	public virtual bool TemplateExist ([In] string Guid, ref int Index)
	{
		if (FMetadata != null) {
			Index = FMetadata.FileList.Find(Guid);
			return Index != -1;
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// Builds "RW" plus up to the first six characters of the user name, so "ABCDEFGH" gives
	/// "RWABCDEF" and a null name gives "RW".
	/// </summary>
	public static string GetTemlpateUserFile ()
	{
		string UserName = AuditApp.UserName ?? "";
		return string.Concat("RW", UserName.Substring(0, Math.Min(6, UserName.Length)));
	}

	/// <summary>
	/// When AllFiles is set, every file in the metadata is extracted; otherwise only the GUIDs in
	/// the selection are. Each Extract needs the archive already opened by LoadMetadata.
	/// </summary>
	public void ExtractSelectedTemplates (TWpSelectionList WpSelectionList, TDocumentGeneratorModelManager TemplateDgdManager, TWordProcessorModelManager WpModelManager, TTemplateUse UseOfTemplate)
	{
		int I;
		
		if (WpSelectionList.AllFiles) {
			for (I = 0; I <= Metadata.FileList.Count - 1; I++) {
				Extract(Metadata.FileList[I].Guid, TemplateDgdManager, WpModelManager, UseOfTemplate);
			}
		}
		else {
			for (I = 0; I <= WpSelectionList.Count() - 1; I++) {
				Extract(WpSelectionList[I].Guid, TemplateDgdManager, WpModelManager, UseOfTemplate);
			}
		}
	}

	[System.ComponentModel.Browsable(false)]
	public TWpMetadata Metadata {
		get {
			return GetMetadata();
		}
	}

	/// <summary>
	/// This and the following members forward to TObjectHelper, passing either this instance or the
	/// factory Self.
	/// </summary>
	public void Free ()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(ObjectClassRef))]
	public ObjectClassRef ClassType ()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethod(4u)]
	public static string ClassName (BaseWpTemplateArchiveFactory Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs (BaseWpTemplateArchiveFactory Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(ObjectClassRef))]
	public static ObjectClassRef ClassParent (BaseWpTemplateArchiveFactory Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static System.Type ClassInfo (BaseWpTemplateArchiveFactory Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom (BaseWpTemplateArchiveFactory Self, ObjectClassRef AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress (BaseWpTemplateArchiveFactory Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName (BaseWpTemplateArchiveFactory Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress ([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch (ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}
