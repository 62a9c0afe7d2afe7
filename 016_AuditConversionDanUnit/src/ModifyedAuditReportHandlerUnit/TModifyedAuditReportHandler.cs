/*
 * Builds and edits a tree of model nodes kept under a "modauditreport" node inside the follow-up
 * check list model of an audit storage, filled from an XML template packed as an entry in a zip
 * file named in the storage metadata. Establish loads the template only when the list node is
 * missing: LoadTextFileTemplate unzips the entry with GetDataStreamFromFile, parses it, adds the
 * flag models and adds one child node per moditem-item, keyed by its adress text. Every getter and
 * setter reaches the tree through GetBaseModel, which creates the modauditreport node if it is
 * absent, or through GetListBaseModel, and finds items by a linear scan comparing the node Id with
 * the given Adress. Aria values are stored as comma text and are parsed with a TStringList when
 * searched or rinsed. The class holds no state of its own, so the shared state is the storage
 * model tree.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using BaseAppStorageUnit;
using CyveviaSystemTypes;

namespace ModifyedAuditReportHandlerUnit
{
	/// <summary>
	/// Every member is static, so the class is used without creating an instance and all data lives
	/// in the storage model passed to each call.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("ModifyedAuditReportHandlerUnit")]
	public class TModifyedAuditReportHandler
	{
		/// <summary>
		/// The same name serves two uses: it is the entry extracted from the zip in
		/// GetDataStreamFromFile, and it is the loose file that Enable looks for next to the
		/// executable.
		/// </summary>
		internal const string TemplateFileName = "data-modauditreport.xml";

		/// <summary>
		/// <code>created-date</code>
		/// </summary>
		public const string cCreatedDate = "created-date";

		/// <summary>
		/// <code>use-modifyed-auditreport</code>
		/// </summary>
		public const string cUseModifyedAuditReport = "use-modifyed-auditreport";
		/// <summary>
		/// <code>conclusion-with-reservation</code>
		/// </summary>
		public const string cConclusionWithReservation = "conclusion-with-reservation";
		/// <summary>
		/// <code>offensive-conclusion</code>
		/// </summary>
		public const string cOffensiveConclusion = "offensive-conclusion";
		/// <summary>
		/// <code>lack-of-conclusion</code>
		/// </summary>
		public const string cLackOfConclusion = "lack-of-conclusion";

		/// <summary>
		/// <code>conclusion-with-reservation2</code>
		/// </summary>
		public const string cConclusionWithReservation2 = "conclusion-with-reservation2";
		/// <summary>
		/// <code>offensive-conclusion2</code>
		/// </summary>
		public const string cOffensiveConclusion2 = "offensive-conclusion2";
		/// <summary>
		/// <code>lack-of-conclusion2</code>
		/// </summary>
		public const string cLackOfConclusion2 = "lack-of-conclusion2";

		/// <summary>
		/// <code>conclusion-with-reservation3</code>
		/// </summary>
		public const string cConclusionWithReservation3 = "conclusion-with-reservation3";
		/// <summary>
		/// <code>offensive-conclusion3</code>
		/// </summary>
		public const string cOffensiveConclusion3 = "offensive-conclusion3";
		/// <summary>
		/// <code>lack-of-conclusion3</code>
		/// </summary>
		public const string cLackOfConclusion3 = "lack-of-conclusion3";

		/// <summary>
		/// <code>modauditreport</code>
		/// </summary>
		public const string cModAuditReport = "modauditreport";
		/// <summary>
		/// <code>modauditreport-list</code>
		/// </summary>
		public const string cModAuditReportList = "modauditreport-list";
		/// <summary>
		/// <code>moditem-group</code>
		/// </summary>
		public const string cModitemGroup = "moditem-group";
		/// <summary>
		/// <code>moditem-item</code>
		/// </summary>
		public const string cModitemItem = "moditem-item";
		/// <summary>
		/// <code>category</code>
		/// </summary>
		public const string cCategory = "category";
		/// <summary>
		/// <code>caption</code>
		/// </summary>
		public const string cCaption = "caption";
		/// <summary>
		/// <code>adress</code>
		/// </summary>
		public const string cAdress = "adress";
		/// <summary>
		/// <code>text-org</code>
		/// </summary>
		public const string cTextOrg = "text-org";
		/// <summary>
		/// <code>text-edit</code>
		/// </summary>
		public const string cTextEdit = "text-edit";
		/// <summary>
		/// <code>selected</code>
		/// </summary>
		public const string cSelected = "selected";
		/// <summary>
		/// <code>high-light</code>
		/// </summary>
		public const string cHighLight = "high-light";
		/// <summary>
		/// <code>aria</code>
		/// </summary>
		public const string cAria = "aria";
		/// <summary>
		/// <code>user-input</code>
		/// </summary>
		public const string cUser_input_TextBlock = "user-input";
		/// <summary>
		/// Returns a new memory stream holding the template entry of the given zip, positioned at
		/// 0; the caller owns the stream and must free it, as LoadTextFileTemplate does.
		/// </summary>
		public static TStream GetDataStreamFromFile(string FileName)
		{
			TStream Result = new TMemoryStream();
			// SetWWWSystemFileName stores only a bare file name, so a name that is not found
			// relative to the working directory is retried under the program path.
			if (!SysUtils.FileExists(FileName))
				FileName = TMEPGlobal.GetInstance().ProgramPath + FileName;
			CYVEVIAZipFileUnit.IZipFile Zip = CYVEVIAZipFileUnit.TZipFileFactory.GetZipFile();
			Zip.Password = "";
			// Open sits outside the try, so a zip that cannot be opened raises to the caller; only
			// the extraction below is guarded.
			Zip.Open(FileName, false);
			
			try
			{
				// Any exception from UnZip is swallowed, so a missing entry yields an empty stream
				// instead of an error.
				Zip.UnZip(Result, TemplateFileName);
			}
			catch
			{
			}
			// The stream is rewound because UnZip leaves it positioned at the end, and
			// LoadFromStream would otherwise read nothing.
			Result.Position = 0;
			return Result;
		}
		
		public static string HardCodedFormId()
		{
			return cModAuditReportList;
		}
		
		/// <summary>
		/// True only when a loose file with the template name exists in the executable's folder;
		/// this check does not open the zip that GetDataStreamFromFile reads.
		/// </summary>
		public static bool Enable()
		{
			bool Result = false;
			if (SysUtils.FileExists(SysUtils.ExtractFilePath(Forms.Application.ExeName) + TemplateFileName))
				Result = true;
			return Result;
		}
		
		/// <summary>
		/// GetListBaseModel returns null until the template has been loaded, so repeated calls add
		/// the items only once. Its call to GetBaseModel may create the empty modauditreport node
		/// as a side effect.
		/// </summary>
		public static void Establish(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			if (GetListBaseModel(AppStorageUnit) == null)
				LoadTextFileTemplate(AppStorageUnit);
		}
		
		/// <summary>
		/// Finds the check list model the same way GetBaseModel does, but only looks for
		/// modauditreport and never creates it. Returns false when there is nothing to delete; when
		/// the node exists, the flags and the item list are removed together.
		/// </summary>
		public static bool DeleteModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage;
			MvModelUnit.ModelNode MvFollowUpCheckListModel;
			bool Result = false;
			Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			MvFollowUpCheckListModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, Storage, "/root/years[1]/", MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (MvFollowUpCheckListModel != null && MvFollowUpCheckListModel.FindModel(cModAuditReport, false) != null)
			{
				MvFollowUpCheckListModel.DeleteModelIfExists(cModAuditReport, true);
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns true only if at least one moditem-item was added; the flag models are added
		/// whenever the document has a root element, even if no item follows. The base model must
		/// already be reachable, because the list is added to it directly.
		/// </summary>
		public static bool LoadTextFileTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			TStream DataStream;
			IXMLDocument XMLDoc;
			IXMLNode Node, ChildNode;
			MvModelUnit.ModelNode MvModel, MvModelList, MvModelItem;
			string SystemFilePath, Fl;
			bool Result = false;
			MvModelList = GetBaseModel(AppStorageUnit);
			// The zip name comes from storage metadata; an empty value skips loading and the
			// method returns false.
			SystemFilePath = GetWWWSystemFileName(AppStorageUnit);
			if (!string.IsNullOrEmpty(SystemFilePath))
			{
				DataStream = GetDataStreamFromFile(SystemFilePath);
				if (DataStream != null)
				{
					try
					{
						XMLDoc = new TXMLDocument(null);
						{
							// Whitespace is preserved both in the parse options and on the DOM, so
							// node text keeps its inner spacing; GetChildNodeText then passes that
							// text through FilterCrLf.
							XMLDoc.SetOptions(new TXMLDocOptions());
							XMLDoc.SetActive(true);
							XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
							((IDOMParseOptions) XMLDoc.GetDOMDocument()).preserveWhiteSpace = true;
							XMLDoc.LoadFromStream(DataStream, TXMLEncodingType.xetUnknown);
						}
						if (XMLDoc.GetDocumentElement() != null)
						{
							// These flags start false and are read and written by the Get/Set
							// pairs below. Those accessors cast the FindModel result directly, so
							// they depend on this step having run.
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cUseModifyedAuditReport, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TStrMd(cCreatedDate, ""), true);
							
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cConclusionWithReservation, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cOffensiveConclusion, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cLackOfConclusion, false, true), true);
							
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cConclusionWithReservation2, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cOffensiveConclusion2, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cLackOfConclusion2, false, true), true);
							
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cConclusionWithReservation3, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cOffensiveConclusion3, false, true), true);
							MvModelList.AddModel(new MvModelUnit.TBoolMd(cLackOfConclusion3, false, true), true);
							
							// Each template item becomes a child of this list node, and the Id of
							// that child is the adress text.
							MvModel = MvModelList.AddModel(new MvModelUnit.ModelNode(cModAuditReportList), true);
							// The expected layout is root element, then modauditreport-list, then
							// moditem-group elements, each holding a category child and a set of
							// moditem-item children.
							Node = XMLDoc.GetDocumentElement().GetChildNodes().FindNode(cModAuditReportList, "");
							ChildNode = Node.GetChildNodes().First();
							if (ChildNode != null)
							{
								do
								{
									// Only moditem-group siblings are processed; any other child
									// of the list element is passed over.
									if (string.Compare(ChildNode.GetLocalName(), cModitemGroup) == 0)
									{
										// The category text is read once for each group and copied
										// into every item of that group, which is what
										// IsThereModificationsInCategory later counts on.
										Fl = GetChildNodeText(ChildNode, cCategory);
										// Node is reused here to walk the children of the current
										// group; the outer walk goes on through ChildNode.
										Node = ChildNode.GetChildNodes().First();
										if (Node != null)
										{
											do
											{
												if (string.Compare(Node.GetLocalName(), cModitemItem) == 0)
												{
													// Items are later found by an exact, case-sensitive
													// string.Compare of this Id against the Adress
													// argument, so duplicate adress values leave every
													// later duplicate unreachable by those lookups.
													MvModelItem = MvModel.AddModel(new MvModelUnit.ModelNode(GetChildNodeText(Node, cAdress)), true);
													MvModelItem.AddModel(new MvModelUnit.TStrMd(cCategory, Fl), true);
													MvModelItem.AddModel(new MvModelUnit.TStrMd(cCaption, GetChildNodeText(Node, cCaption)), true);
													MvModelItem.AddModel(new MvModelUnit.TStrMd(cTextOrg, GetChildNodeText(Node, cTextOrg)), true);
													// The editable text starts as a copy of text-org, so
													// GetTextOrgBlock keeps the template wording while
													// SetTextEditBlock changes only this copy.
													MvModelItem.AddModel(new MvModelUnit.TStrMd(cTextEdit, GetChildNodeText(Node, cTextOrg)), true);
													MvModelItem.AddModel(new MvModelUnit.TBoolMd(cSelected, false, true), true);
													// The flag is true only when the high-light text
													// equals "t" exactly. For example "t" gives true,
													// while "T", "true" and an empty or missing element
													// give false.
													MvModelItem.AddModel(new MvModelUnit.TBoolMd(cHighLight, string.Compare(GetChildNodeText(Node, cHighLight), "t") == 0, true), true);
													// An empty aria means the item has no entries;
													// RinseAriasFromList deselects any item whose aria
													// list is empty.
													MvModelItem.AddModel(new MvModelUnit.TStrMd(cAria, ""), true);
													Result = true;
												}
												Node = Node.NextSibling();
											}
											while (Node != null);
										}
									}
									ChildNode = ChildNode.NextSibling();
								}
								while (ChildNode != null);
							}
						}
					}
					finally
					{
						// The stream from GetDataStreamFromFile is freed whether parsing succeeds
						// or raises.
						DataStream.Free();
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns an empty string when the check list model cannot be found. The cast assumes the
		/// created-date model was added by LoadTextFileTemplate.
		/// </summary>
		public static string GetCreationDate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			string Result = "";
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TStrMd)MvModel.FindModel(cCreatedDate, false)).Value;
			return Result;
		}
		
		/// <summary>
		/// Casts the storage to TAuditStorageUnit, so a storage of any other type raises here. The
		/// check list model is looked up with the path /root/years[1]/ and the factory's form id.
		/// </summary>
		public static MvModelUnit.ModelNode GetBaseModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage;
			MvModelUnit.ModelNode MvFollowUpCheckListModel;
			MvModelUnit.ModelNode Result = null;
			Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			MvFollowUpCheckListModel = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, Storage, "/root/years[1]/", MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
			if (MvFollowUpCheckListModel != null)
			{
				Result = MvFollowUpCheckListModel.FindModel(cModAuditReport, false);
				// Creating the node on demand means that even a read such as
				// GetUseModifyedAuditReport can add an empty modauditreport node. The method
				// returns null only when the check list model itself is missing.
				if (Result == null)
					Result = MvFollowUpCheckListModel.AddModel(new MvModelUnit.ModelNode(cModAuditReport), true);
			}
			return Result;
		}
		
		/// <summary>
		/// Null when the base model is unavailable or the template has never been loaded; every
		/// per-item method treats null as "no items".
		/// </summary>
		public static MvModelUnit.ModelNode GetListBaseModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			MvModelUnit.ModelNode Result = null;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = MvModel.FindModel(cModAuditReportList, false);
			return Result;
		}
		
		/// <summary>
		/// Returns null, not an empty list, when the item list is missing or has no children;
		/// otherwise it holds one TModitem per item, in stored order. Each cast assumes the child
		/// models created by LoadTextFileTemplate are present.
		/// </summary>
		public static TObjectList GetAsObjectList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			TObjectList Result = null;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				Result = new TObjectList();
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					TModitem modItem;
					string aCategory, aCaption, Adress, TextOrg, TextEdit, Aria;
					bool Selected;
					bool HighLight;
					
					Adress = MvModel.Id;
					aCategory = ((MvModelUnit.TStrMd)MvModel.FindModel(cCategory, false)).Value;
					aCaption = ((MvModelUnit.TStrMd)MvModel.FindModel(cCaption, false)).Value;
					TextOrg = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextOrg, false)).Value;
					TextEdit = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextEdit, false)).Value;
					Selected = ((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value;
					HighLight = ((MvModelUnit.TBoolMd)MvModel.FindModel(cHighLight, false)).Value;
					Aria = ((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value;
					modItem = new TModitem(aCategory, aCaption, Adress, TextOrg, TextEdit, Selected, HighLight, Aria);
					Result.Add(modItem);
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns only selected items whose high-light flag equals asHighLight; it is null when
		/// there is no item list, but an empty list when items exist and none match.
		/// </summary>
		public static TObjectList GetSelectedAsObjectListByType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool asHighLight)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			bool Selected;
			bool HighLight;
			TObjectList Result = null;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				Result = new TObjectList();
				int i, b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					TModitem modItem;
					string aCategory, aCaption, Adress, TextOrg, TextEdit, Aria;
					Adress = MvModel.Id;
					aCategory = ((MvModelUnit.TStrMd)MvModel.FindModel(cCategory, false)).Value;
					aCaption = ((MvModelUnit.TStrMd)MvModel.FindModel(cCaption, false)).Value;
					TextOrg = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextOrg, false)).Value;
					TextEdit = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextEdit, false)).Value;
					Selected = ((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value;
					HighLight = ((MvModelUnit.TBoolMd)MvModel.FindModel(cHighLight, false)).Value;
					Aria = ((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value;
					// & binds tighter than &&, so this reads (Selected & asHighLight) &&
					// HighLight. For example, a selected item with HighLight true is included when
					// asHighLight is true and skipped when it is false; an unselected item is
					// never included.
					if (Selected & asHighLight && HighLight != false)
					{
						modItem = new TModitem(aCategory, aCaption, Adress, TextOrg, TextEdit, Selected, HighLight, Aria);
						Result.Add(modItem);
					}
					else if (Selected && asHighLight == false && HighLight == false)
					{
						modItem = new TModitem(aCategory, aCaption, Adress, TextOrg, TextEdit, Selected, HighLight, Aria);
						Result.Add(modItem);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns an empty string for a null storage; a storage that is not a TAuditStorageUnit
		/// makes the cast raise.
		/// </summary>
		public static string GetWWWSystemFileName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage;
			string Result = "";
			 Storage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
			if (Storage != null)
				Result = Storage.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdWWSystemFile);
			return Result;
		}
		
		/// <summary>
		/// Only the file name part of Value is stored, so a full path loses its folder, and
		/// GetDataStreamFromFile resolves the bare name later.
		/// </summary>
		public static void SetWWWSystemFileName(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
		{
			AuditStorageUnit.TAuditStorageUnit Storage;
			Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			if (Storage != null)
				Storage.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdWWSystemFile, SysUtils.ExtractFileName(Value));
		}
		
		/// <summary>
		/// Does nothing when the base model is unavailable; the cast assumes the flag model was
		/// added by LoadTextFileTemplate.
		/// </summary>
		public static void SetUseModifyedAuditReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cUseModifyedAuditReport, false)).Value = Value;
		}
		
		public static bool GetUseModifyedAuditReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cUseModifyedAuditReport, false)).Value;
			return Result;
		}

		/// <summary>
		/// Removes one aria entry from every item. Commas in Value become spaces, and each item's
		/// aria is parsed as comma text, so the match is against a whole entry of that list, never
		/// a substring, and only its first occurrence is deleted.
		/// </summary>
		public static void RinseAriasFromList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Value)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			TStringList xList = null;
			int xDx;
			int i, b_;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				try
				{
					string xStr = SysUtils.StringReplace(Value, ",", " ", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
					xList = new TStringList();
					b_ = MvModelList.ModelCount() - 1;
					for (i = 0; i <= b_; i++)
					{
						MvModel = MvModelList.GetModel(i);
						string xValue = ((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value;
						// Setting CommaText replaces the list contents, which is why a single
						// TStringList can be reused for every item.
						xList.CommaText = xValue;
						xDx = xList.IndexOf(xStr);
						if (xDx > -1)
						{
							xList.Delete(xDx);
							((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value = xList.CommaText;
						}
						// Runs whether or not an entry was removed, so any item whose aria list is
						// empty, including one that was already empty, ends up deselected.
						if (xList.Count == 0)
							((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value = false;
					}
				}
				finally
				{
					xList.Free();
				}
			}
		}
		
		public static bool GetConclusionWithReservation(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation, false)).Value;
			return Result;
		}
		
		public static void SetConclusionWithReservation(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation, false)).Value = Value;
		}
		
		public static bool GetOffensiveConclusion(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion, false)).Value;
			return Result;
		}
		
		public static void SetOffensiveConclusion(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion, false)).Value = Value;
		}
		
		public static bool GetLackOfConclusion(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion, false)).Value;
			return Result;
		}
		
		public static void SetLackOfConclusion(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion, false)).Value = Value;
		}

		public static bool GetConclusionWithReservation2(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation2, false)).Value;
			return Result;
		}
		
		public static void SetConclusionWithReservation2(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation2, false)).Value = Value;
		}
		
		public static bool GetOffensiveConclusion2(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion2, false)).Value;
			return Result;
		}
		
		public static void SetOffensiveConclusion2(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion2, false)).Value = Value;
		}
		
		public static bool GetLackOfConclusion2(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion2, false)).Value;
			return Result;
		}
		
		public static void SetLackOfConclusion2(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion2, false)).Value = Value;
		}
		
		public static bool GetConclusionWithReservation3(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation3, false)).Value;
			return Result;
		}
		
		public static void SetConclusionWithReservation3(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cConclusionWithReservation3, false)).Value = Value;
		}
		
		public static bool GetOffensiveConclusion3(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion3, false)).Value;
			return Result;
		}
		
		public static void SetOffensiveConclusion3(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cOffensiveConclusion3, false)).Value = Value;
		}
		
		public static bool GetLackOfConclusion3(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModel;
			bool Result = false;
			MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion3, false)).Value;
			return Result;
		}
		
		public static void SetLackOfConclusion3(TBaseAppStorageUnit AppStorageUnit, bool Value)
		{
			MvModelUnit.ModelNode MvModel = GetBaseModel(AppStorageUnit);
			if (MvModel != null)
				((MvModelUnit.TBoolMd)MvModel.FindModel(cLackOfConclusion3, false)).Value = Value;
		}
		
		/// <summary>
		/// Only the first set of conclusion flags is checked; the "2" and "3" variants do not
		/// affect the result. A null storage gives false.
		/// </summary>
		public static bool IsAnyConclusionChoosenOnRRB(TBaseAppStorageUnit AppStorageUnit)
		{
			bool Result = false;
			if (AppStorageUnit != null)
				if (GetConclusionWithReservation(AppStorageUnit) || GetOffensiveConclusion(AppStorageUnit) || GetLackOfConclusion(AppStorageUnit))
					Result = true;
			return Result;
		}

		/// <summary>
		/// Updates only the first item whose Id equals Adress and then returns; an unknown Adress
		/// changes nothing and raises nothing.
		/// </summary>
		public static void SetTextEditBlock(TBaseAppStorageUnit AppStorageUnit, string Adress, string Value)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						((MvModelUnit.TStrMd)MvModel.FindModel(cTextEdit, false)).Value = Value;
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Returns an empty string when no item matches Adress or when the list is missing;
		/// otherwise it returns the first match's edited text.
		/// </summary>
		public static string GetTextEditBlock(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			string Result = "";
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextEdit, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Same lookup as GetTextEditBlock, but returns the text-org value, which is taken from the
		/// template and is not changed by the setters here.
		/// </summary>
		public static string GetTextOrgBlock(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			string Result = "";
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TStrMd)MvModel.FindModel(cTextOrg, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		public static string GetTextCaption(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			string Result = "";
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TStrMd)MvModel.FindModel(cCaption, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// With Nice set, the category is cut after its first space. For example, "12 Basis" gives
		/// AnsiPos 3, and Remove(0, 3) leaves "Basis". A category without a space gives AnsiPos 0,
		/// so nothing is removed.
		/// </summary>
		public static string GetTextCategory(TBaseAppStorageUnit AppStorageUnit, string Adress, bool Nice = false)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			string Result = "";
			string aStr;
			int xDx;
			aStr = "";
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						aStr = ((MvModelUnit.TStrMd)MvModel.FindModel(cCategory, false)).Value;
						if (Nice && !string.IsNullOrEmpty(aStr))
						{
							Result = aStr;
							xDx = SysUtils.AnsiPos(" ", Result);
							// AnsiPos is 1-based, so removing that many characters from index 0
							// drops the space itself as well.
							Result = Result.Remove(0, xDx);
							aStr = Result;
						}
						break;
					}
				}
			}
			// aStr holds the category, cut or not, and stays empty when no item matches Adress.
			return aStr;
		}
		
		/// <summary>
		/// Sets the selected flag of the first item whose Id equals Adress;
		/// GetSelectedAsObjectListByType, IsThereModifications and IsThereModificationsInCategory
		/// all read this flag.
		/// </summary>
		public static void SetcSelectedText(TBaseAppStorageUnit AppStorageUnit, string Adress, bool Value)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value = Value;
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Returns false both for an unselected item and for an Adress that matches no item.
		/// </summary>
		public static bool GetcSelectedText(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			bool Result = false;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Reads the high-light flag fixed at template load time; nothing in this class changes it
		/// afterwards.
		/// </summary>
		public static bool GetcHighLight(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			bool Result = false;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TBoolMd)MvModel.FindModel(cHighLight, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Replaces the whole aria string of the matching item. RinseAriasFromList and
		/// IsAriaInAnyModifications parse it as comma text, so callers should store it in that
		/// form.
		/// </summary>
		public static void SetAria(TBaseAppStorageUnit AppStorageUnit, string Adress, string Value)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value = Value;
						break;
					}
				}
			}
		}
		
		public static string GetAria(TBaseAppStorageUnit AppStorageUnit, string Adress)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			string Result = "";
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (string.Compare(MvModel.Id, Adress) == 0)
					{
						Result = ((MvModelUnit.TStrMd)MvModel.FindModel(cAria, false)).Value;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// True as soon as any item's aria list holds the entry, whether or not that item is
		/// selected; the finally block still frees the list on the early return.
		/// </summary>
		public static bool IsAriaInAnyModifications(TBaseAppStorageUnit AppStorageUnit, string aAria)
		{
			TStringList xList = null;
			MvModelUnit.ModelNode MvModelList;
			int xDx;
			int i, b_;
			bool Result = false;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				try
				{
					xList = new TStringList();
					b_ = MvModelList.ModelCount() - 1;
					for (i = 0; i <= b_; i++)
					{
						MvModelUnit.ModelNode xModel = MvModelList.GetModel(i);
						string xValue = ((MvModelUnit.TStrMd)xModel.FindModel(cAria, false)).Value;
						xList.CommaText = xValue;
						// Commas in aAria are turned into spaces exactly as in RinseAriasFromList,
						// so both methods match the same entries.
						xDx = xList.IndexOf(SysUtils.StringReplace(aAria, ",", " ", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase));
						if (xDx > -1)
						{
							Result = true;
							return Result;
						}
					}
				}
				finally
				{
					xList.Free();
				}
			}
			return Result;
		}

		/// <summary>
		/// True if at least one item is selected; the scan stops at the first one found.
		/// </summary>
		public static bool IsThereModifications(TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode MvModelList, MvModel;
			int i, b_;
			bool Result = false;
			MvModelList = GetListBaseModel(AppStorageUnit);
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModel = MvModelList.GetModel(i);
					if (((MvModelUnit.TBoolMd)MvModel.FindModel(cSelected, false)).Value)
					{
						Result = true;
						break;
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Counts selected items whose category equals aCategory exactly. With Equals true the
		/// count must equal No; otherwise it must exceed No. For example, two matching items with
		/// No 1 give true when Equals is false and false when Equals is true.
		/// </summary>
		public static bool IsThereModificationsInCategory(TBaseAppStorageUnit AppStorageUnit, string aCategory, int No, bool Equals = false)
		{
			MvModelUnit.ModelNode MvModelItem, MvModelList;
			int i, b_;
			int No_mod = 0;
			bool Result = false;
			bool xBool;
			string xString;
			
			MvModelList = GetListBaseModel(AppStorageUnit);
			// When the list is missing or empty the result is false, even for Equals true with No
			// 0.
			if (MvModelList != null && MvModelList.ModelCount() > 0)
			{
				b_ = MvModelList.ModelCount() - 1;
				for (i = 0; i <= b_; i++)
				{
					MvModelItem = MvModelList.GetModel(i);
					xBool = ((MvModelUnit.TBoolMd)MvModelItem.FindModel(cSelected, false)).Value;
					xString = ((MvModelUnit.TStrMd)MvModelItem.FindModel(cCategory, false)).Value;
					if (xBool && string.Compare(aCategory, xString) == 0)
						No_mod++;
				}
				if (Equals && No_mod == No)
					Result = true;
				else if (!Equals && No_mod > No)
					Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the text of the first child named NodeName, passed through FilterCrLf; a null
		/// parent or a missing child gives an empty string.
		/// </summary>
		private static string GetChildNodeText(IXMLNode ParentNode, string NodeName)
		{
			IXMLNode Node;
			string Result = "";
			if (ParentNode != null)
			{
				Node = ParentNode.GetChildNodes().FindNode(NodeName, "");
				if (Node != null)
					Result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, Node.GetText());
			}
			return Result;
		}
		
		/// <summary>
		/// Joins the file name part of FilePath to the executable's folder and returns that path
		/// only if the file exists there; otherwise it returns an empty string.
		/// </summary>
		private static string GetLocalFilePath(string FilePath)
		{
			string Result;
			string xFileName = SysUtils.ExtractFileName(FilePath);
			Result = SysUtils.ExtractFilePath(Forms.Application.ExeName) + xFileName;
			if (SysUtils.FileExists(Result) == false)
				Result = "";
			return Result;
		}
	}
}
