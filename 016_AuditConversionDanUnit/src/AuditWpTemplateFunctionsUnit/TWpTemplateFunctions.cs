// AuditWpTemplateFunctionsUnit.TWpTemplateFunctions (not in the tree; its interface IWpTemplateFunctions is): the
// document template archive functions, with the members the template guide calls (TTemplateGuideDanForm:
// AddMallToCollection for page 4's archive list, LoadTemplatesFromArchive on finishing and in DefaultTemplate), the
// navigation tree's document from a template (TWpItemMd.Execute: CreateNewWpModelFromDgdTemplate) and the interface's
// editing of an archive's templates (LoadEditableDgdTemplate: chosen in the template list, SaveEditableDgdTemplate).
// Archives (TWpTemplateArchive) are the files "RW<user>.NNN" (RWMASTER.NNN shared; TBaseWpTemplateArchive.GetNewFileName
// names them so, NNN a number 001..255) in the templates folder and the program's own in the program folder.
using System.IO;
using AuditWpTemplateArchiveUnit;
using BaseAppStorageUnit;
using ReSimpleTypesUnit;
using SortedObjectListUnit;
using WpSelectionListUnit;

namespace AuditWpTemplateFunctionsUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateFunctionsUnit")]
	public partial class TWpTemplateFunctions
	{
		public static readonly TWpTemplateFunctions Instance = new TWpTemplateFunctions();

		/// <summary>Adds a TWpTemplateItem for each archive of the program and templates folders whose template type is
		/// in TemplateTypes. UsedNumbers (a bit per number, made when null) gets the numbers NNN of the templates
		/// folder's archives, so a new archive takes a free one. Files that are no readable archive are passed over.</summary>
		public void AddMallToCollection(TSortedObjectList SelColl, TTemplateTypes TemplateTypes, ref byte[] UsedNumbers)
		{
			if (UsedNumbers == null) UsedNumbers = new byte[32];
			string ProgramPath = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath;
			string TemplatesPath = RePaths.Units.RePaths.GetTemplatesPath(true);
			bool SamePath = Elrevia.Vcl.Units.SysUtils.AnsiSameText(Path.GetFullPath(ProgramPath ?? "."), Path.GetFullPath(TemplatesPath ?? "."));
			AddFolder(SelColl, TemplatesPath, false, TemplateTypes, UsedNumbers);
			if (!SamePath) AddFolder(SelColl, ProgramPath, true, TemplateTypes, null);
		}

		static void AddFolder(TSortedObjectList SelColl, string Folder, bool IsSystem, TTemplateTypes TemplateTypes, byte[] UsedNumbers)
		{
			if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder)) return;
			foreach (string FileName in Directory.GetFiles(Folder, "RW*.*"))
			{
				int Number;
				string Ext = Path.GetExtension(FileName).TrimStart('.');
				if (Ext.Length != 3 || !int.TryParse(Ext, out Number) || Number > 255) continue;
				if (UsedNumbers != null) UsedNumbers[Number / 8] |= (byte)(1 << (Number % 8));
				TWpTemplateArchive Archive = new TWpTemplateArchive();
				try
				{
					try { Archive.LoadMetadata(FileName); }
					catch (System.Exception) { continue; }
					if (((int)TemplateTypes & (1 << (int)Archive.Metadata.TemplateType)) == 0) continue;
					// the shared archives of a network install (alone, the user's own archives are named RWMASTER too)
					bool Master = CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive && Path.GetFileNameWithoutExtension(FileName).ToUpperInvariant() == "RWMASTER";
					SelColl.Add(new TWpTemplateItem(Archive.Metadata.Name, FileName, Master, IsSystem, Archive.Metadata.Version, Archive.Metadata.TemplateType));
				}
				finally
				{
					Archive.Free();
				}
			}
		}

		/// <summary>Puts the archive's templates (all, or those of DocSelect) into the file's document templates.</summary>
		public void LoadTemplatesFromArchive(TBaseAppStorageUnit AppStorageUnit, string TemplateArchiveFilePath, TWpSelectionList DocSelect)
		{
			TWpTemplateArchive Archive = new TWpTemplateArchive();
			try
			{
				Archive.LoadMetadata(TemplateArchiveFilePath);
				Archive.ExtractSelectedTemplates(DocSelect, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).WpModelManager, TTemplateUse.tuUseForReports);
			}
			finally
			{
				Archive.Free();
			}
		}
	
		/// <summary>The document of the file made from its template TemplateGuid (the one made before, else a new one titled
		/// Name with the template's audit attributes); its Identifier, -1 when the file has no such template.</summary>
		public int CreateNewWpModelFromDgdTemplate(TBaseAppStorageUnit AppStorageUnit, string TemplateGuid, string Name)
		{
			DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(AppStorageUnit, TemplateGuid);
			if (DgdModel == null) return -1;
			WordProcessorModelUnit.TWordProcessorModel WpModel = AuditWpRoutinesUnit.TWpRoutines.FindWpConnectedToTemplate(AppStorageUnit, DgdModel);
			if (WpModel == null)
			{
				WpModel = DgdModel.ModelManager.GetWpModel(DgdModel, true);
				WpModel.Title = Name;
				AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute TemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(DgdModel);
				AuditWpAttributeUnit.TAuditWpAttribute Attribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WpModel);
				Attribute.TemplateDocIdGuid = TemplateAttribute.TemplateDocIdGuid;
				Attribute.TemplateDocCaption = TemplateAttribute.TemplateDocCaption;
				Attribute.Lang = TemplateAttribute.Lang;
				Attribute.LangText = TemplateAttribute.LangText;
				Attribute.Category = TemplateAttribute.Category;
				Attribute.ReportType = TReWpType.wtNormal;
				Attribute.UniqueGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
			}
			return WpModel.Identifier;
		}

		/// <summary>The templates of an archive chosen in the template list, into TemplateDgdModelManager for editing.</summary>
		public bool LoadEditableDgdTemplate(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager TemplateDgdModelManager)
		{
			string MallName = "", FileName = "";
			if (!OpenWpTemplateFormUnit.TOpenWordProcessorTemplateForm.Execute(AuditStrings.Units.AuditStrings.cOpenWpTemplate, AuditWpTemplateArchiveUnit.Units.AuditWpTemplateArchiveUnit.AllTemplateTypes, "", ref MallName, ref FileName))
				return false;
			TWpTemplateArchive Archive = new TWpTemplateArchive();
			try
			{
				Archive.LoadMetadata(FileName);
				Archive.ExtractSelectedTemplates(new TWpSelectionList { AllFiles = true }, TemplateDgdModelManager, null, TTemplateUse.tuUseForEditTheTemplate);
			}
			finally
			{
				Archive.Free();
			}
			return true;
		}

		/// <summary>The edited templates saved as an archive (under the name of the one they came from, or another).</summary>
		public void SaveEditableDgdTemplate(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager TemplateDgdModelManager)
		{
			TWpTemplateArchive Archive = new TWpTemplateArchive();
			try
			{
				Archive.SaveAs(TemplateDgdModelManager, TemplateDgdModelManager.ModelsCount > 0 ? AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(TemplateDgdModelManager[0]).TemplateArchiveName : "");
			}
			finally
			{
				Archive.Free();
			}
		}
	}
}
