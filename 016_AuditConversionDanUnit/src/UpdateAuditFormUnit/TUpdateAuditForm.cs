/*
 * Lets the user compare the audit steps held in the audit storage with the steps of a chosen
 * audit-step template, post by post, and copy checked differences into the storage. ShowDlg saves
 * the storage, creates this form and shows it modally. FormShow loads the template through
 * FillTemplateSelectionComboBox and LoadTemplateDataModel, then fills the post and filter combo
 * boxes. UpdateLists builds two row lists that the owner-drawn list boxes paint from: FList for
 * the storage's steps in StepsListBox and FListCommon for the template's steps in MainListBox.
 * Check marks live in each step model's Update field, and UpdateHeaderBitBtnClick applies checked
 * pairs and adds checked template-only steps. When the storage is at version 1.0.0 and the
 * template at 1.0.1, ShowDlg runs a chain of conversions after the dialog closes.
 */
using System;

namespace UpdateAuditFormUnit
{
	public partial class TUpdateAuditForm : Elrevia.Vcl.TForm
	{
		public Elrevia.Vcl.TPanel MainPanel;
		public Elrevia.Vcl.TListBox ClientListBox;
		public Elrevia.Vcl.TBitBtn UpdateHeaderBitBtn;
		/// <summary>
		/// Shows the template's steps; each item is painted from the TRowCommon at the same index
		/// in FListCommon, and the item string itself is left empty.
		/// </summary>
		public Elrevia.Vcl.TListBox MainListBox;
		/// <summary>
		/// Shows the steps stored in the audit storage; each item is painted from the TRow at the
		/// same index in FList, and the item string itself is left empty.
		/// </summary>
		public Elrevia.Vcl.TListBox StepsListBox;
		public Elrevia.Vcl.TImageList ImageList;
		public Elrevia.Vcl.TApplicationEvents ApplicationEvents;
		public Elrevia.Vcl.TCheckBox SelectCheckBox;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TSpeedButton RemoveDblButton;
		public Elrevia.Vcl.TTimer SearchTimer;
		public Elrevia.Vcl.TShape Shape2;
		public Elrevia.Vcl.TShape Shape1;
		public Elrevia.Vcl.TPanel Top_Panel;
		public Elrevia.Vcl.TPanel Template_Panel;
		public Elrevia.Vcl.TComboBox TemplateSelectionComboBox;
		public Elrevia.Vcl.TShape Shape3;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TPanel Button_Panel;
		public Elrevia.Vcl.TButton DeleteButton;
		public Elrevia.Vcl.TButton VersionNrButton;
		public Elrevia.Vcl.TPanel Post_Panel;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TComboBox SelectionMainComboBox;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TComboBox ProgrammeComboBox;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TShape Shape4;
		public Elrevia.Vcl.TPanel Information_Panel;
		public Elrevia.Vcl.TLabel TeplateType_Label;
		public Elrevia.Vcl.TLabel Label8;
		public Elrevia.Vcl.TLabel Label15;
		public Elrevia.Vcl.TButton Button1;
		public Elrevia.Vcl.TLabel ChoosenATG_Label;
		/// <summary>
		/// Backing field of Post. The all-posts loops and InitPost overwrite it one post at a time.
		/// </summary>
		internal string FPost;
		/// <summary>
		/// Post ids in programme-list order, created in FormShow. ProgrammeComboBox item k shows
		/// FPostList[k-1], because item 0 is the fixed all-posts entry.
		/// </summary>
		internal Elrevia.Vcl.TStringList FPostList;
		/// <summary>
		/// ShowDlg sets this and FAuditStorageUnit to the same storage object; this one is the
		/// base-typed reference handed to row constructors and template lookups.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;
		/// <summary>
		/// One TRow per StepsListBox item at the same index; every Add here is paired with an empty
		/// StepsListBox item so that indices stay aligned.
		/// </summary>
		internal Elrevia.Vcl.TObjectList FList;
		/// <summary>
		/// One TRowCommon per MainListBox item at the same index, holding steps from the loaded
		/// template; the indices do not line up with FList except for pairs added together.
		/// </summary>
		internal Elrevia.Vcl.TObjectList FListCommon;
		/// <summary>
		/// Post id that UpdateLists and FindLoadedTemplateStepList work on. The all-posts loops set
		/// it to each post in turn, so afterwards it holds the last post in FPostList.
		/// </summary>
		internal string CurrPost;
		/// <summary>
		/// Last StepsListBox selection as copied by UpdateSelectedStepsViewData or
		/// UpdateClientFromMain; FormClose sets it back to 0.
		/// </summary>
		internal int CurrentIndex;
		/// <summary>
		/// Last MainListBox selection as copied by UpdateSelectedStepsViewData or
		/// UpdateMainFromClient; FormClose sets it back to 0.
		/// </summary>
		internal int CurrentIndexMain;
		internal CYVEVIAModelUnit.TMEPModel FModel;
		/// <summary>
		/// Filled with the master template file name by the fromMain branch of UpdateLists, and
		/// only when it is still empty.
		/// </summary>
		internal string FileNameComplete;
		/// <summary>
		/// Set by DeleteAuditStep for the length of one storage delete; while it is true,
		/// PrintOrCalcHeight draws nothing and returns 0.
		/// </summary>
		internal bool MultipleDeleteProcess;
		/// <summary>
		/// Makes the step-template conversion in UpdateHeaderBitBtnClick run at most once per
		/// dialog; ShowDlg clears it before the form is shown.
		/// </summary>
		internal bool ConvertAuditstepTemplateDone;
		/// <summary>
		/// Full path of the template file that LoadTemplateDataModel reads.
		/// </summary>
		internal string WKFileName_Using;
		/// <summary>
		/// The template's audit-programme-list node as set by LoadTemplateDataModel;
		/// FindLoadedTemplateStepList looks up posts under it by id.
		/// </summary>
		internal MvModelUnit.ModelNode AuditProgrammeListModel_LoadedTemplate;
		/// <summary>
		/// Text of the template's metadata file-version node as last read by LoadTemplateDataModel.
		/// </summary>
		public string FTemplateVersion;
		/// <summary>
		/// Set by LoadTemplateDataModel when the storage reports version 1.0.0 and the template's
		/// file-version is exactly "1.0.1". It steers UpdateHeaderBitBtnClick, the main-list
		/// drawing and the conversions ShowDlg runs after the dialog closes.
		/// </summary>
		public bool FConvertToVer101;

		/// <summary>
		/// Mask for bit 0 of the owner-draw state, which the drawing code tests to choose between
		/// the selected and the unselected look.
		/// </summary>
		private const int OwnerDrawSelected = 1;
		/// <summary>
		/// Set mask with only the fsBold bit. The drawing code ORs it in to turn bold on and ANDs
		/// its complement to turn bold off again without touching other styles.
		/// </summary>
		private static readonly Elrevia.Vcl.TFontStyles BoldFontStyle = (Elrevia.Vcl.TFontStyles)(1 << (int)Elrevia.Vcl.TFontStyle.fsBold);

		/// <summary>
		/// Reads FPost directly and writes through SetPost.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string Post
		{
			get
			{
				return this.FPost;
			}
			set
			{
				SetPost(value);
			}
		}

		/// <summary>
		/// Forces the class constructor of the unit class to run first, so that the shared margin
		/// fields it holds are initialised before this form is used.
		/// </summary>
		static TUpdateAuditForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateAuditFormUnit.Units.UpdateAuditFormUnit).TypeHandle);
		}

		public TUpdateAuditForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TUpdateAuditForm(System.ComponentModel.Component AOwner, int Dummy = 0, Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption = default(Elrevia.Vcl.TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}

		/// <summary>
		/// Applies the colour scheme. ShowDlg calls it after the storage has been saved and before
		/// the form is shown.
		/// </summary>
		internal void Init(bool InCreate)
		{
			InitVisual();
		}

		/// <summary>
		/// Takes both colours from the default scheme: the form gets the main-panel colour and
		/// Top_Panel the top-panel colour.
		/// </summary>
		internal void InitVisual()
		{
			base.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			this.Top_Panel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		}

		internal void SetPost(string Value)
		{
			FPost = Value;
		}

		/// <summary>
		/// Refills ProgrammeComboBox and FPostList together from the first year's
		/// audit-programme-list in the storage. Item 0 is a fixed entry and each post adds one
		/// item, so combo index and list index differ by one.
		/// </summary>
		internal void UpdateProgrammeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			ProgrammeComboBox.Clear();
			FPostList.Clear();
			ProgrammeComboBox.Items.Add("Alle poster");
			// When no programme list is found, only the fixed first entry remains and FPostList
			// stays empty, so the all-posts loops elsewhere do nothing.
			MvModelUnit.ModelNode VisualItemList = MvUtilsUnit.TMvUtil.GetModel(FAuditStorageUnit, "/root/years[1]/", "audit-template/audit-programme-list");
			if(VisualItemList != null)
			{
				for(int I = 0; I <= VisualItemList.ModelCount() - 1; I++)
				{
					string TestStrPost = VisualItemList.GetModel(I).Id;
					// Remembers where CurrPost sits among the posts so that both selection indices
					// start at that post's position.
					if(String.CompareOrdinal(TestStrPost, CurrPost) == 0)
					{
						CurrentIndex = I;
						CurrentIndexMain = I;
					}
					FPostList.Add(TestStrPost);
					// The visible text comes from the account-connection lookup for the post,
					// while FPostList keeps the bare id used for later storage lookups.
					ProgrammeComboBox.Items.Add(CompDataUnit.TAccountConnections.GetVisualPostAndName(FAuditStorageUnit, TestStrPost));
				}
			}
		}

		/// <summary>
		/// Adds rows to FList and FListCommon and items to both list boxes for CurrPost, or moves
		/// the selection, depending on From. The all-posts loops call it once per post after
		/// clearing the lists themselves, so rows build up across posts. fromChanged pairs template
		/// and storage steps whose texts differ, fromDeleted adds template-only steps, fromAdded
		/// adds storage-only steps, and fromAllDiffer does all three.
		/// </summary>
		internal void UpdateLists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TSelection From)
		{
			TemplateLoadState LoadState = default(TemplateLoadState);
			string T = "";
			MvAuditStepModelsUnit.TStepMd StepModel;
			MvAuditStepModelsUnit.TStepMd StepModelCommon = null;
			MvModelUnit.ModelNode AuditStepListPostModel_aPost;
			// The lists are cleared here only when one post is selected and the call is not a
			// selection sync; in all-posts mode (index 0) clearing here would erase the rows of
			// earlier posts.
			if(ProgrammeComboBox.ItemIndex != 0)
			{
				if(From != TSelection.fromClient)
				{
					if(From != TSelection.fromMain)
					{
						ResetLists();
					}
				}
			}
			// Shows every step of the post on both sides. The template side is looked up only when
			// the storage has at least one step under the post, since FillFList returns null for
			// an empty list.
			if(From == TSelection.fromFormShow)
			{
				StepModel = null;
				AuditStepListPostModel_aPost = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, CurrPost, 1);
				if(AuditStepListPostModel_aPost != null)
					StepModel = FillFList(AuditStepListPostModel_aPost);

				if(StepModel != null)
				{
					FindLoadedTemplateStepList(ref LoadState, this);
					if(LoadState.AuditStepListCurrentPostModel_LoadedTemplate != null)
						StepModelCommon = FillFListCommon(LoadState.AuditStepListCurrentPostModel_LoadedTemplate);
				}
			}
			// Clicking a storage step selects the template row with the same Guid. The Guid is
			// read from the clicked row, not from CurrentIndex.
			if(From == TSelection.fromClient)
			{
				TRow RowAktive = (TRow)(FList[CurrentIndex]);
				AuditStepListPostModel_aPost = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, RowAktive.FPost, 1);
				StepModel = ((TRow)(FList[StepsListBox.ItemIndex])).StepModel;
				UpdateMainFromClient(StepModel.Guid);
			}
			else if(From == TSelection.fromMain)
			{
				TRowCommon RowCommonAktive = (TRowCommon)(FListCommon[CurrentIndexMain]);
				if((TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).OwnTemplate)
				{
					if(string.IsNullOrEmpty(FileNameComplete))
						FileNameComplete = TemplatesUnit.TTemplateHandler.GetMasterFileName(TemplatesUnit.TTemplate.tpAuditStepTemplate);
					Elrevia.Vcl.TStream DM = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(FileNameComplete);
					if(DM != null)
					{
						MvModelUnit.TModelManager ModelManager = new MvModelUnit.TModelManager(null);
						try
						{
							ModelManager.LoadFromStream("", DM);
							DM.Position = 0;
							MvModelUnit.ModelNode Model = ModelManager.LoadModel("", DM, ref T);
						}
						finally
						{
							ModelManager.Free();
						}
					}
					FindLoadedTemplateStepList(ref LoadState, this);
				}
				// Clicking a template row selects the storage row with the same Guid, or clears
				// the storage selection when no storage row has it.
				StepModelCommon = ((TRowCommon)(FListCommon[MainListBox.ItemIndex])).StepModelCommon;
				UpdateClientFromMain(StepModelCommon.Guid);
			}
			// Pairs steps by Guid and adds a row on both sides when the header, text or review
			// type differ. The storage row is red, and because both rows are added together they
			// share an index.
			if(From == TSelection.fromChanged ||
				From == TSelection.fromAllDiffer)
			{
				AuditStepListPostModel_aPost = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, CurrPost, 1);
				FindLoadedTemplateStepList(ref LoadState, this);
				if(LoadState.AuditStepListCurrentPostModel_LoadedTemplate != null)
				{
					for(int I = 0; I <= LoadState.AuditStepListCurrentPostModel_LoadedTemplate.ModelCount() - 1; I++)
					{
						StepModelCommon = (MvAuditStepModelsUnit.TStepMd)(LoadState.AuditStepListCurrentPostModel_LoadedTemplate.GetModel(I));
						if(TestIfGuidPair(StepModelCommon.Guid, AuditStepListPostModel_aPost))
						{
							for(int J = 0; J <= AuditStepListPostModel_aPost.ModelCount() - 1; J++)
							{
								StepModel = (MvAuditStepModelsUnit.TStepMd)(AuditStepListPostModel_aPost.GetModel(J));
								if(String.CompareOrdinal(StepModelCommon.Guid, StepModel.Guid) == 0)
								{
									// Example: template "Check bank" vs storage "Check bank
									// account" with the same Guid and review type gives one red
									// row in StepsListBox and its template twin in MainListBox.
									if((String.CompareOrdinal(StepModelCommon.Text, StepModel.Text) != 0) ||
										(String.CompareOrdinal(StepModelCommon.Header, StepModel.Header) != 0) ||
										(StepModelCommon.ReviewType != StepModel.ReviewType))
									{
										FList.Add(new TRow("", StepModel, Elrevia.Vcl.Units.Graphics.clRed, CurrPost, FAppStorageUnit));
										StepsListBox.Items.Add("");
										FListCommon.Add(new TRowCommon("", StepModelCommon, CurrPost, FAppStorageUnit, default(TRowCommon.afl)));
										MainListBox.Items.Add("");
									}
								}
							}
						}
					}
				}
			}
			switch(From)
			{
				case TSelection.fromAdded:
				case TSelection.fromDeleted:
				case TSelection.fromAllDiffer:
					AuditStepListPostModel_aPost = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, CurrPost, 1);
					FindLoadedTemplateStepList(ref LoadState, this);
					// Template steps whose Guid is absent from the storage list get a row in
					// MainListBox only, so from here on the two lists can differ in length.
					if(From == TSelection.fromDeleted
						|| From == TSelection.fromAllDiffer)
					{
						if(LoadState.AuditStepListCurrentPostModel_LoadedTemplate != null)
						{
							for(int I = 0; I <= LoadState.AuditStepListCurrentPostModel_LoadedTemplate.ModelCount() - 1; I++)
							{
								StepModelCommon = (MvAuditStepModelsUnit.TStepMd)(LoadState.AuditStepListCurrentPostModel_LoadedTemplate.GetModel(I));
								if(!TestIfGuidPair(StepModelCommon.Guid, AuditStepListPostModel_aPost))
								{
									FListCommon.Add(new TRowCommon("", StepModelCommon, CurrPost, FAppStorageUnit, default(TRowCommon.afl)));
									MainListBox.Items.Add("");
								}
							}
						}
					}
					// Storage steps whose Guid is not in the template get blue rows in
					// StepsListBox only. When the template has no step list for the post, every
					// storage step counts as absent.
					if(From == TSelection.fromAdded
						|| From == TSelection.fromAllDiffer)
					{
						if(AuditStepListPostModel_aPost != null)
						{
							for(int I = 0; I <= AuditStepListPostModel_aPost.ModelCount() - 1; I++)
							{
								StepModel = (MvAuditStepModelsUnit.TStepMd)(AuditStepListPostModel_aPost.GetModel(I));
								if(LoadState.AuditStepListCurrentPostModel_LoadedTemplate != null)
								{
									if(!TestIfGuidPair(StepModel.Guid, LoadState.AuditStepListCurrentPostModel_LoadedTemplate))
									{
										FList.Add(new TRow("", StepModel, Elrevia.Vcl.Units.Graphics.clBlue, CurrPost, FAppStorageUnit));
										StepsListBox.Items.Add("");
									}
								}
								else
								{
									FList.Add(new TRow("", StepModel, Elrevia.Vcl.Units.Graphics.clBlue, CurrPost, FAppStorageUnit));
									StepsListBox.Items.Add("");
								}
							}
						}
					}
					break;
			}
			// Only local references are dropped here; the step models remain owned by their model
			// trees.
			StepModel = null;
			StepModelCommon = null;
		}

		/// <summary>
		/// Clears both row lists and both list boxes together, which keeps each list box index
		/// matched to its row list.
		/// </summary>
		internal void ResetLists()
		{
			FList.Clear();
			FListCommon.Clear();
			MainListBox.Clear();
			StepsListBox.Clear();
		}

		/// <summary>
		/// Adds one black TRow and one empty StepsListBox item per child step. Returns the last
		/// step added, or null when the node has no children, which UpdateLists uses to decide
		/// whether to look up the template side.
		/// </summary>
		internal MvAuditStepModelsUnit.TStepMd FillFList(MvModelUnit.ModelNode Model)
		{
			MvAuditStepModelsUnit.TStepMd Step = null;
			for(int I = 0; I <= Model.ModelCount() - 1; I++)
			{
				Step = (MvAuditStepModelsUnit.TStepMd)(Model.GetModel(I));
				if(ProgrammeComboBox.ItemIndex != 0)
				{
					FList.Add(new TRow("", Step, Elrevia.Vcl.Units.Graphics.clBlack, CurrPost, FAppStorageUnit));
					StepsListBox.Items.Add("");
				}
				else if(FList != null)
				{
					FList.Add(new TRow("", Step, Elrevia.Vcl.Units.Graphics.clBlack, CurrPost, FAppStorageUnit));
					StepsListBox.Items.Add("");
				}
			}
			return Step;
		}

		/// <summary>
		/// Adds one TRowCommon and one empty MainListBox item per child step of the template node,
		/// and returns the last step or null when there are none.
		/// </summary>
		internal MvAuditStepModelsUnit.TStepMd FillFListCommon(MvModelUnit.ModelNode ModelCommon)
		{
			MvAuditStepModelsUnit.TStepMd Step = null;
			for(int I = 0; I <= ModelCommon.ModelCount() - 1; I++)
			{
				Step = (MvAuditStepModelsUnit.TStepMd)(ModelCommon.GetModel(I));
				if(ProgrammeComboBox.ItemIndex != 0)
				{
					FListCommon.Add(new TRowCommon("", Step, CurrPost, FAppStorageUnit, default(TRowCommon.afl)));
					MainListBox.Items.Add("");
				}
				else if(FListCommon != null)
				{
					FListCommon.Add(new TRowCommon("", Step, CurrPost, FAppStorageUnit, default(TRowCommon.afl)));
					MainListBox.Items.Add("");
				}
			}
			return Step;
		}

		/// <summary>
		/// Copies both list box selections into CurrentIndex and CurrentIndexMain; an unselected
		/// box gives -1.
		/// </summary>
		internal void UpdateSelectedStepsViewData()
		{
			int I = StepsListBox.ItemIndex;
			int J = MainListBox.ItemIndex;
			if(CurrentIndex != I)
				CurrentIndex = I;

			if(CurrentIndexMain != J)
				CurrentIndexMain = J;
		}

		/// <summary>
		/// Searches the template rows for ClientGuid and selects the match. Each miss sets the
		/// selection to -1, so the result is the matched index or -1. The search is skipped when
		/// the selected template item is an own template.
		/// </summary>
		internal void UpdateMainFromClient(string ClientGuid)
		{
			string TempGuid = ClientGuid;
			if(!(TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).OwnTemplate)
			{
				for(int I = 0; I <= MainListBox.Count - 1; I++)
				{
					MvAuditStepModelsUnit.TStepMd Step = ((TRowCommon)(FListCommon[I])).StepModelCommon;
					string _Guid = Step.Guid;
					if(String.CompareOrdinal(TempGuid, _Guid) == 0)
					{
						CurrentIndexMain = I;
						MainListBox.ItemIndex = CurrentIndexMain;
						break;
					}
					else
						MainListBox.ItemIndex = -1;
				}
			}
		}

		/// <summary>
		/// Searches the storage rows for MainGuid and selects the match. Each miss resets the
		/// selection to -1, so the final state is the matched index or -1.
		/// </summary>
		internal void UpdateClientFromMain(string MainGuid)
		{
			string TempGuid = MainGuid;
			for(int I = 0; I <= StepsListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[I])).StepModel;
				string _Guid = Step.Guid;
				if(String.CompareOrdinal(_Guid, TempGuid) == 0)
				{
					CurrentIndex = I;
					StepsListBox.ItemIndex = CurrentIndex;
					break;
				}
				else
					StepsListBox.ItemIndex = -1;
			}
		}

		/// <summary>
		/// After a yes answer, deletes from the storage every step in StepsListBox whose Update
		/// flag is asOn, then empties the storage list box.
		/// </summary>
		public void DeleteButtonClick(object Sender)
		{
			if(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1085, "Vil du slette udvalgte handlinger?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.arYes)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5AA3AB50-C738-46D4-B296-4C26E91BEC0C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.DeleteButtonClick START");
				// The count is read once, before any deletion, and the loop reads the step models
				// from FList by index.
				int Count = StepsListBox.Count;
				for(int I = 0; I <= Count - 1; I++)
				{
					MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[I])).StepModel;
					if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
						DeleteAuditStep(Step);
				}
				StepsListBox.Clear();
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A08E9AC5-06F4-446D-ACAD-C54050A0D89F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.DeleteButtonClick END");
			}
		}

		/// <summary>
		/// After confirmation, writes every checked template step over its checked storage twin
		/// with the same Guid, adds checked template steps that have no storage twin, then rebuilds
		/// the lists and clears all checks.
		/// </summary>
		public void UpdateHeaderBitBtnClick(object Sender)
		{
			if(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(4972, "Alle markerede punkter vil blive opdateret. Vil du fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.arYes)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{E52C62C4-1946-4F5E-B501-B1BDB41D659E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.UpdateHeaderBitBtnClick START");
				// The 1.0.0 to 1.0.1 step conversion runs before any copying, once per dialog, and
				// locks the template choice so that a different template cannot be mixed in later.
				if(FConvertToVer101 && !ConvertAuditstepTemplateDone)
				{
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{01D7E50C-0B45-473D-929D-010D2E69AE1C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.UpdateHeaderBitBtnClick - FConvertToVer101 = True");
					ConvertAuditstepTemplate(FAuditStorageUnit);
					TemplateSelectionComboBox.Enabled = false;
					ConvertAuditstepTemplateDone = true;
				}
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{E52C62C4-1946-4F5E-B501-B1BDB41D659E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.UpdateHeaderBitBtnClick START");
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
				MvAuditStepModelsUnit.TStepMd Step;
				MvAuditStepModelsUnit.TStepMd StepCommon;
				// Compares every storage row with every template row. A copy happens only when the
				// Guids match and both sides are checked.
				for(int I = 0; I <= StepsListBox.Count - 1; I++)
				{
					Step = ((TRow)(FList[I])).StepModel;
					string StepGuid = Step.Guid;
					for(int J = 0; J <= MainListBox.Count - 1; J++)
					{
						StepCommon = ((TRowCommon)(FListCommon[J])).StepModelCommon;
						string CommonGuid = StepCommon.Guid;
						if((String.CompareOrdinal(StepGuid, CommonGuid) == 0) &&
							(StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOn) &&
							(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn))
						{
							Step.Header = StepCommon.Header;
							Step.Text = StepCommon.Text;
							// Active is taken from the template only when the template's review
							// type is the default value and the storage step's is not; after that
							// the review type is copied in every case.
							if((StepCommon.ReviewType == default(MvAuditStepModelsUnit.TReviewType)) && (Step.ReviewType != default(MvAuditStepModelsUnit.TReviewType)))
								Step.Active = StepCommon.Active;
							Step.ReviewType = StepCommon.ReviewType;
							// A storage step with no version number gets one only when the active
							// storage's language is "NOR". It is the audit version number followed
							// by ".0", and in other languages the field stays empty.
							if(string.IsNullOrEmpty(Step.VersNr))
							{
								string NewNr = "0";
								if(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
									Step.VersNr = MvAuditStep_NO_Unit.Units.MvAuditStep_NO_Unit.GetAuditVersionNr() + "." + NewNr;
							}
							else
							{
								// Raises the part after the first dot by one. Example: "3.4" gives
								// DotPos 2, CopyString("3.4", 3, 4) is clamped to "4", then 5,
								// giving "3." + "5" = "3.5"; "3.12" becomes "3.13". Without a dot,
								// Pos returns 0, the first two characters are parsed and the
								// result is just the new number. A part that is not numeric makes
								// StrToInt raise.
								int DotPos = Elrevia.Delphi.Units.System.Pos(".", Step.VersNr);
								string OldNr = CopyString(Step.VersNr, DotPos + 1, DotPos + 2);
								int NextNr = Elrevia.Vcl.Units.SysUtils.StrToInt(OldNr) + 1;
								string NewNr = Elrevia.Vcl.Units.SysUtils.IntToStr(NextNr);
								Step.VersNr = CopyString(Step.VersNr, 1, DotPos) + NewNr;
							}
						}
					}
				}
				// Template rows whose Guid appears nowhere in FList and which are checked become
				// new steps in the storage under the post of that template row.
				for(int I = 0; I <= MainListBox.Count - 1; I++)
				{
					bool Found = false;
					StepCommon = ((TRowCommon)(FListCommon[I])).StepModelCommon;
					string CommonGuid = StepCommon.Guid;
					for(int J = 0; J <= StepsListBox.Count - 1; J++)
					{
						Step = ((TRow)(FList[J])).StepModel;
						if(String.CompareOrdinal(CommonGuid, Step.Guid) == 0)
							Found = true;
					}
					if(!Found && (StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOn))
						MakeNewAuditStepOfCurrentGuidCommon(StepCommon, I, "");
				}
				// In all-posts mode the lists are rebuilt for every post with fromFormShow.
				// Otherwise the current filter is applied again, which reloads the just-changed
				// storage.
				if(ProgrammeComboBox.ItemIndex == 0)
				{
					MainListBox.Clear();
					StepsListBox.Clear();
					FList.Clear();
					FListCommon.Clear();
					for(int I = 0; I <= FPostList.Count - 1; I++)
					{
						Post = FPostList[I];
						CurrPost = Post;
						UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
					}
				}
				else
					SelectionMainComboBoxChange(this);
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
				// Clears every Update flag, so the next update starts with nothing checked.
				ResetCheckBoxes();
				if(SelectCheckBox.Checked)
				{
					Elrevia.Vcl.Units.Dialogs.MessageDlg("Opdateringen er færdig", Elrevia.Vcl.TMsgDlgType.mtInformation, (Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbOK), 0);
					SelectCheckBox.Checked = false;
				}
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{07270CCD-3586-4216-A20E-7D061B09485E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.UpdateHeaderBitBtnClick END");
			}
		}

		/// <summary>
		/// One-based substring in the style of Delphi Copy. Index below 1 is raised to 1, Count is
		/// clamped to the rest of the string, and null, an index past the end or a Count of 0 or
		/// less give "". Example: CopyString("3.12", 3, 4) clamps Count to 2 and returns "12".
		/// </summary>
		private static string CopyString(string S, int Index, int Count)
		{
			if(S == null)
				return "";
			if(Index < 1)
				Index = 1;
			if((Index > S.Length) || (Count <= 0))
				return "";
			if(Count > S.Length - Index + 1)
				Count = S.Length - Index + 1;
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// For each post in the storage's audit post list, rewrites the post type refs of every
		/// step under that post to the 1.0.1 numbering by means of
		/// ConvertAuditStepListOfCurrentGuid.
		/// </summary>
		internal bool ConvertAuditstepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvAuditStepModelsUnit.TPostMd PostListModelConverter;
			MvModelUnit.ModelNode OldPostTypeListConverter = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
			if(OldPostTypeListConverter != null)
			{
				for(int I = 0; I <= OldPostTypeListConverter.ModelCount() - 1; I++)
				{
					PostListModelConverter = (MvAuditStepModelsUnit.TPostMd)(OldPostTypeListConverter.GetModel(I));
					if(PostListModelConverter != null)
						ConvertAuditStepListOfCurrentGuid(AppStorageUnit, PostListModelConverter.Id);
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces the children of the "p1" node under the storage's post type list with twelve
		/// fixed entries: d1 to d6 marked [R] and d7 to d12 marked [B].
		/// </summary>
		internal bool UpdatePostTypeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode PostTypeListModel = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeList(FAppStorageUnit, 1);
			// FindModel writes its result back into PostTypeListModel through the ref argument;
			// the null check that follows ends the method when no node is left to fill.
			if(PostTypeListModel != null)
				PostTypeListModel.FindModel("p1", ref PostTypeListModel, false);
			if(PostTypeListModel == null)
				return false;

			// Deletes index 0 repeatedly until nothing is left, so the fixed entries below are the
			// only children.
			while(PostTypeListModel.ModelCount() > 0)
				PostTypeListModel.DeleteModel(0, true);

			// These ids match the targets of PostTypeRefConvertVer100ToVer101: d1 to d6 for the
			// [R] side and d7 to d12 for the [B] side.
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d1", "[R] Forekomst", "Fo"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d2", "[R] Fuldstændighed", "Fu"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d3", "[R] Nøjagtighed", "Nø"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d4", "[R] Periodeafgrænsning", "Fe"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d5", "[R] Klassifikation", "Kl"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d6", "[R] Præsentation", "Pr"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d7", "[B] Tilstedeværelse", "Ti"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d8", "[B] Rettigheder/forpligtelser", "RF"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d9", "[B] Fuldstændighed", "Fu"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d10", "[B] Værdiansættelse/fordeling", "VF"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d11", "[B] Klassifikation", "Kl"), true);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("d12", "[B] Præsentation", "Pr"), true);
			return false;
		}

		/// <summary>
		/// Appends a "w3" entry to the storage's when-list. Each call adds one more entry.
		/// </summary>
		internal bool UpdateWhenlist(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode PostTypeListModel = MvAuditStepModelsUnit.TAuditStepHandler.FindWhenList(FAuditStorageUnit, 1);
			PostTypeListModel.AddModel(new MvAuditStepModelsUnit.TShortStrMd("w3", "Test af kontroller", ""), true);
			return false;
		}

		/// <summary>
		/// Runs the risk conversion over the sorted form lists of the company descriptions and then
		/// of the routine descriptions.
		/// </summary>
		internal bool ConvertAllRisks(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			RiskFrameUnit.TRisk_Frame.ConvertRisks(AppStorageUnit, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit));
			RiskFrameUnit.TRisk_Frame.ConvertRisks(AppStorageUnit, MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetGroupSortedFormList(AppStorageUnit));
			return false;
		}

		/// <summary>
		/// For every process in the storage's step template, rewrites each WCGW's account claim
		/// refs to the 1.0.1 ids, placing the [R] mapping first and then the [B] mapping.
		/// </summary>
		internal bool ConvertProcesses(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvModelUnit.ModelNode TemplateAdress = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(AppStorageUnit);
			if(TemplateAdress != null)
			{
				MvModelUnit.ModelNode ProcessList = TemplateAdress.FindModel("audit-process-list", false);
				if(ProcessList != null)
				{
					for(int I = 0; I <= ProcessList.ModelCount() - 1; I++)
					{
						MvAuditStepModelsUnit.TProcessMd MdPle = (MvAuditStepModelsUnit.TProcessMd)(ProcessList.GetModel(I));
						Elrevia.Vcl.TStringList WcgList = new Elrevia.Vcl.TStringList();
						try
						{
							for(int J = 0; J <= MdPle.WcgwCount - 1; J++)
							{
								// The TStringList parses the comma text; an empty string gives
								// Count 0 and leaves that WCGW untouched.
								WcgList.CommaText = MdPle.get_Wcgws(J).AccountClaimRefs;
								if(WcgList.Count > 0)
								{
									// Example: "d1,d5" maps on the R side to "d1,d3" and on the B
									// side to "d7,d10", which are stored as "d1,d3,d7,d10".
									string TempString = PostTypeRefConvertVer100ToVer101(PostTypeConverter.Instance, AppStorageUnit, WcgList.CommaText, "", TForceRRBR.foasRR);
									TempString = TempString + "," + PostTypeRefConvertVer100ToVer101(PostTypeConverter.Instance, AppStorageUnit, WcgList.CommaText, "", TForceRRBR.foasBR);
									MdPle.get_Wcgws(J).AccountClaimRefs = TempString;
								}
							}
						}
						finally
						{
							WcgList.Free();
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the account claim list of every post in the storage's audit post list with the
		/// static overload below.
		/// </summary>
		internal bool ConvertAccountClaimListOnPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvAuditStepModelsUnit.TPostMd PostListMd;
			MvModelUnit.ModelNode AuditPostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
			if(AuditPostList != null)
			{
				for(int I = 0; I <= AuditPostList.ModelCount() - 1; I++)
				{
					PostListMd = (MvAuditStepModelsUnit.TPostMd)(AuditPostList.GetModel(I));
					if(PostListMd != null)
						ConvertAccountClaimListOnPost(AppStorageUnit, PostListMd);
				}
			}
			return false;
		}

		/// <summary>
		/// Maps a comma list of 1.0.0 post type refs to 1.0.1 ids. ForceAsRR picks the R side (d1
		/// to d5) or the B side (d7 to d11), or, with foasPost, uses R only when the post's account
		/// type is income. Duplicates are dropped and the input order of checks fixes the output
		/// order.
		/// </summary>
		public static string PostTypeRefConvertVer100ToVer101(PostTypeConverter Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostTypeRefList, string Post, TForceRRBR ForceAsRR = TForceRRBR.foasPost)
		{
			PostTypeRefResult Result = default(PostTypeRefResult);
			string __result = "";
			Elrevia.Vcl.TStringList PostTypeRefs = new Elrevia.Vcl.TStringList();
			PostTypeRefs.CommaText = PostTypeRefList;
			Result.ResultList = new Elrevia.Vcl.TStringList();
			try
			{
				// With foasPost the account type of Post decides; with foasRR or foasBR the post
				// is never looked up, which is how ConvertProcesses calls this with an empty post.
				bool IsRR;
				if(ForceAsRR == TForceRRBR.foasRR)
					IsRR = true;
				else if(ForceAsRR == TForceRRBR.foasBR)
					IsRR = false;
				else
					IsRR = AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, AppStorageUnit, Post) == ReTypes.TPostAccountType.pacIncome;

				// Example with IsRR false: "d1,d3,d4" gives d7, d7 again (dropped), then d9, so
				// the result is "d7,d9". With IsRR true the same input gives "d1,d2". Refs other
				// than d1 to d7 and d9 add nothing.
				if(PostTypeRefs.Count > 0)
				{
					if(PostTypeRefs.IndexOf("d1") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d1");
						else
							CheckIfExistThenAdd(ref Result, "d7");
					}

					if(PostTypeRefs.IndexOf("d2") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d1");
						else
							CheckIfExistThenAdd(ref Result, "d8");
					}

					if(PostTypeRefs.IndexOf("d3") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d1");
						else
							CheckIfExistThenAdd(ref Result, "d7");
					}

					if(PostTypeRefs.IndexOf("d4") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d2");
						else
							CheckIfExistThenAdd(ref Result, "d9");
					}

					if(PostTypeRefs.IndexOf("d5") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d3");
						else
							CheckIfExistThenAdd(ref Result, "d10");
					}

					if(PostTypeRefs.IndexOf("d6") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d3");
						else
							CheckIfExistThenAdd(ref Result, "d10");
					}

					if(PostTypeRefs.IndexOf("d7") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d5");
						else
							CheckIfExistThenAdd(ref Result, "d11");
					}

					if(PostTypeRefs.IndexOf("d9") != -1)
					{
						if(IsRR)
							CheckIfExistThenAdd(ref Result, "d4");
						else
							CheckIfExistThenAdd(ref Result, "d10");
					}
					// An empty input leaves __result as "", and an input with no mapped refs also
					// yields "" because the result list stays empty.
					__result = Result.ResultList.CommaText;
				}
			}
			finally
			{
				PostTypeRefs.Free();
				Result.ResultList.Free();
			}
			return __result;
		}

		/// <summary>
		/// Adds aRef only when it is not already in the list, which keeps the output free of
		/// duplicates when several old refs map to one new id.
		/// </summary>
		private static void CheckIfExistThenAdd(ref PostTypeRefResult Result, string aRef)
		{
			if(Result.ResultList.IndexOf(aRef) == -1)
				Result.ResultList.Add(aRef);
		}

		/// <summary>
		/// Empties the post's account claims and adds six fresh ones, d1 to d6 for an income post
		/// and d7 to d12 otherwise, each with default risks and the date set to 0.
		/// </summary>
		private static bool ConvertAccountClaimListOnPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvAuditStepModelsUnit.TPostMd PostListMd)
		{
			while(PostListMd.AccountClaimList.Count > 0)
				PostListMd.AccountClaimList.Delete(0);

			// The same income test that PostTypeRefConvertVer100ToVer101 uses with foasPost, so a
			// post's claims and its steps' refs end up on the same side.
			if(AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, AppStorageUnit, PostListMd.Id) == ReTypes.TPostAccountType.pacIncome)
			{
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d1", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d2", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d3", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d4", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d5", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d6", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
			}
			else
			{
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d7", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d8", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d9", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d10", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d11", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
				PostListMd.AccountClaimList.Add(new MvAuditStepModelsUnit.TAccountClaim(PostListMd, "d12", false, default(MvAuditStepModelsUnit.TInherentRisk), default(MvAuditStepModelsUnit.TControlRisk), ""));
			}
			// Runs after all six claims exist and sets the date of every claim to the zero
			// TDateTime.
			for(int I = 0; I <= PostListMd.AccountClaimList.Count - 1; I++)
			{
				PostListMd.AccountClaimList[I].Date = (Elrevia.Delphi.TDateTime)0;
			}
			return false;
		}

		/// <summary>
		/// Converts the post type refs of every step under Post, deciding R or B from the post's
		/// account type; nothing happens unless both the step list and the post model are found.
		/// </summary>
		private static bool ConvertAuditStepListOfCurrentGuid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
		{
			MvAuditStepModelsUnit.TStepMd StepMd;
			MvModelUnit.ModelNode StepMdList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1);
			MvAuditStepModelsUnit.TPostMd PostListMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1);
			if((PostListMd != null) && (StepMdList != null))
			{
				for(int i = 0; i <= StepMdList.ModelCount() - 1; i++)
				{
					StepMd = StepMdList.GetModel(i) as MvAuditStepModelsUnit.TStepMd;
					// The converted list replaces the old refs completely, so a step whose refs
					// have no mapping ends up with an empty string.
					string PostRef = PostTypeRefConvertVer100ToVer101(PostTypeConverter.Instance, AppStorageUnit, StepMd.PostTypeRefs, Post, TForceRRBR.foasPost);
					StepMd.PostTypeRefs = "";
					StepMd.PostTypeRefs = PostRef;
				}
			}
			return false;
		}

		/// <summary>
		/// Fills LoadState with the template's node for CurrPost and then its audit-step-list. When
		/// the template or the post is missing, the fields keep their earlier values, which are
		/// null for a freshly defaulted LoadState.
		/// </summary>
		private static void FindLoadedTemplateStepList(ref TemplateLoadState LoadState, TUpdateAuditForm Self)
		{
			if(Self.AuditProgrammeListModel_LoadedTemplate != null)
				LoadState.CurrentPostModel_LoadedTemplate = Self.AuditProgrammeListModel_LoadedTemplate.GetModelWithAddress(Self.CurrPost);
			if(LoadState.CurrentPostModel_LoadedTemplate != null)
				LoadState.AuditStepListCurrentPostModel_LoadedTemplate = LoadState.CurrentPostModel_LoadedTemplate.GetModelWithAddress("audit-step-list");
		}

		/// <summary>
		/// First rebuilds the view, then removes listed post ids from the storage's audit post list
		/// at positions 44 and above, and finally removes repeated step Guids inside each post's
		/// step list.
		/// </summary>
		public void RemoveDblButtonClick(object Sender)
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{0C5FB989-5E4C-4B58-828B-D97FD3533040}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.RemoveDblButtonClick START");
			ProgrammeComboBoxChange(null);
			MvModelUnit.ModelNode OldPostTypeList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAuditStorageUnit, 1);
			if(OldPostTypeList != null)
			{
				// Walks backwards so that a deletion never shifts an entry that has not been
				// visited yet; positions below 44 are never examined.
				for(int I = OldPostTypeList.ModelCount() - 1; I >= 44; I--)
				{
					MvAuditStepModelsUnit.TPostMd PostMd = (MvAuditStepModelsUnit.TPostMd)(OldPostTypeList.GetModel(I));
					if(String.CompareOrdinal(PostMd.Id, "20") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "22A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "22B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "22C") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "23A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "23B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "24A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "24B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "25A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "25B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "27A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "27B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "28") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "30A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "30B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "40A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "40B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "50") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "60A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "70") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "80") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "81") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "82A") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "82B") == 0)
						OldPostTypeList.DeleteModel(I, true);
					else if(String.CompareOrdinal(PostMd.Id, "90") == 0)
						OldPostTypeList.DeleteModel(I, true);
				}
			}
			// GuidList holds Guids seen in the current post, RemoveGuids holds Guids seen more
			// than once together with the model to keep; both are sorted so that Find works.
			MvModelUnit.ModelNode AuditProgramList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAuditStorageUnit, 1);
			MvModelUnit.ModelNode AuditStepListUnderPostModel;
			string MdGuid;
			int Index = 0;
			Elrevia.Vcl.TStringList GuidList = new Elrevia.Vcl.TStringList();
			GuidList.Sorted = true;
			Elrevia.Vcl.TStringList RemoveGuids = new Elrevia.Vcl.TStringList();
			RemoveGuids.Sorted = true;
			if(AuditProgramList != null)
			{
				for(int I = AuditProgramList.ModelCount() - 1; I >= 0; I--)
				{
					string Post = AuditProgramList.GetModel(I).Id;
					AuditStepListUnderPostModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, Post, 1);
					// Example for steps A(0), B(1), A(2): scanning back adds A and B to GuidList,
					// and at index 0 A is found again and index 0 is stored as the keeper. The
					// second pass deletes A(2) and keeps A(0) and B.
					for(int J = AuditStepListUnderPostModel.ModelCount() - 1; J >= 0; J--)
					{
						MdGuid = ((MvAuditStepModelsUnit.TStepMd)(AuditStepListUnderPostModel.GetModel(J))).Guid;
						if(GuidList.Find(MdGuid, out Index))
						{
							if(!RemoveGuids.Find(MdGuid, out Index))
								Index = RemoveGuids.Add(MdGuid);
							RemoveGuids.set_Objects(Index, AuditStepListUnderPostModel.GetModel(J)); // the copy met last, the first in the list, stays
						}
						else
						{
							GuidList.Add(MdGuid);
						}
					}
					// Deletes every copy of a repeated Guid except the stored keeper, walking
					// backwards so that indices still to be visited stay valid.
					for(int J = AuditStepListUnderPostModel.ModelCount() - 1; J >= 0; J--)
					{
						MdGuid = ((MvAuditStepModelsUnit.TStepMd)(AuditStepListUnderPostModel.GetModel(J))).Guid;
						if(RemoveGuids.Find(MdGuid, out Index) && (RemoveGuids.get_Objects(Index) != AuditStepListUnderPostModel.GetModel(J)))
						{
							AuditStepListUnderPostModel.DeleteModel(J, true);
						}
					}
					// Both lists are cleared after each post, so only repeats inside one post are
					// removed here.
					if(RemoveGuids != null)
						RemoveGuids.Clear();

					if(GuidList != null)
						GuidList.Clear();
				}
			}
			RemoveGuids.Free();
			GuidList.Free();
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{CA1B136E-3EB1-4F05-8532-6FD53BB6DC03}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.RemoveDblButtonClick END");
		}

		/// <summary>
		/// Returns true when any step Guid occurs more than once. GuidList is not cleared between
		/// posts, so the same Guid under two posts also counts.
		/// </summary>
		private static bool CheckIfListHasDuplicates(ref ShowDlgArgs Args)
		{
			int Index = 0;
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)(object)Args.AppStorageUnit;
			MvModelUnit.ModelNode AuditProgramList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditStorage, 1);
			Elrevia.Vcl.TStringList GuidList = new Elrevia.Vcl.TStringList();
			GuidList.Sorted = true;
			Elrevia.Vcl.TStringList DoubleGuids = new Elrevia.Vcl.TStringList();
			DoubleGuids.Sorted = true;
			for(int I = 0; I <= AuditProgramList.ModelCount() - 1; I++)
			{
				string Post = AuditProgramList.GetModel(I).Id;
				MvModelUnit.ModelNode AuditStepListUnderPostModel = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(AuditStorage, Post, 1);
				for(int J = 0; J <= AuditStepListUnderPostModel.ModelCount() - 1; J++)
				{
					string MdGuid = ((MvAuditStepModelsUnit.TStepMd)(AuditStepListUnderPostModel.GetModel(J))).Guid;
					if(GuidList.Find(MdGuid, out Index))
					{
						if(!DoubleGuids.Find(MdGuid, out Index))
							DoubleGuids.Add(MdGuid);
					}
					else
						GuidList.Add(MdGuid);
				}
			}
			return DoubleGuids.Count > 0;
		}

		/// <summary>
		/// Asks for confirmation, saves the storage, then shows the form modally and afterwards
		/// runs the 1.0.1 conversions if a template needed them. The form is freed in the finally
		/// block, and that block sets the result to true, so the result is true whenever the first
		/// question is answered OK.
		/// </summary>
		public static bool ShowDlg(PostTypeConverter Self, CYVEVIAModelUnit.TMEPModel CyveviaModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string cPost)
		{
			ShowDlgArgs Args = default(ShowDlgArgs);
			Args.AppStorageUnit = AppStorageUnit;
			TUpdateAuditForm UpdateAuditForm;
			bool __result = false;
			if(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(4971, "Din revisionsfil gemmes automatisk før du kan opdatere handlingsbanken.\r\n\r\nVil du gemme og fortsætte, vælg OK. Ellers skal du vælge annuller.\r\n\r\nOBS! Når du er begyndt at opdatere handlingsbanken gemmes ændringerne direkte i revisionsfilen og kan ikke fortrydes.\r\nHvis du efterfølgende vil fortryde dine færdige opdateringer til handlingsbanken, skal du lukke revisionsfilen uden at gemme den.", CYVEVIAMessagesUnit.TAskMsgBtn.abOKCancel) == CYVEVIAMessagesUnit.TAskMsgResult.arOk)
			{
				UpdateAuditForm = new TUpdateAuditForm(null);
				try
				{
					UpdateAuditForm.FAppStorageUnit = Args.AppStorageUnit;
					UpdateAuditForm.FAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(object)Args.AppStorageUnit;
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{9D891355-53FC-4E2E-835D-F033BF70CA09}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.ShowDlg START");
					bool BureauOrLocal;
					// Local is chosen only when the file is not a bureau file and the bureau is
					// connected; every other case passes true to WriteAll.
					if(!UpdateAuditForm.FAuditStorageUnit.IsBureauFile && AuditAppUnit.Units.AuditAppUnit.AuditApp.BurauIsConnected)
						BureauOrLocal = false;
					else
						BureauOrLocal = true;

					bool PUB = BureauOrLocal;
					// Nothing is shown unless the save succeeds, because the dialog writes to the
					// storage directly.
					if(AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, UpdateAuditForm.FAppStorageUnit, PUB))
					{
						UpdateAuditForm.Init(true);
						AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("UpdateAuditstepTemplate", "", "", "");
						UpdateAuditForm.CurrPost = cPost;
						UpdateAuditForm.TemplateSelectionComboBox.Enabled = true;
						UpdateAuditForm.ConvertAuditstepTemplateDone = false;
						UpdateAuditForm.UpdateHeaderBitBtn.Enabled = false;
						UpdateAuditForm.SelectCheckBox.Checked = false;
						UpdateAuditForm.FModel = CyveviaModel;
						// The duplicate check enables RemoveDblButton before showing; it runs
						// again after the dialog closes.
						UpdateAuditForm.RemoveDblButton.Enabled = CheckIfListHasDuplicates(ref Args);
						// Everything from FormShow onward happens inside this modal call; the
						// fields read below are the state the user left behind.
						__result = UpdateAuditForm.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk;
						UpdateAuditForm.RemoveDblButton.Enabled = CheckIfListHasDuplicates(ref Args);
						// The conversions run in this order after the dialog and before the
						// version is set to 1.0.1, so a later check of the version sees the
						// converted data.
						if(UpdateAuditForm.FConvertToVer101)
						{
							UpdateAuditForm.UpdateWhenlist(UpdateAuditForm.FAuditStorageUnit);
							UpdateAuditForm.ConvertAllRisks(UpdateAuditForm.FAuditStorageUnit);
							UpdateAuditForm.ConvertAccountClaimListOnPost(UpdateAuditForm.FAuditStorageUnit);
							UpdateAuditForm.ConvertProcesses(UpdateAuditForm.FAuditStorageUnit);
							MvAuditStepModelsUnit.TAuditStepHandler.SetAuditStepVersion(UpdateAuditForm.FAuditStorageUnit, ReTypes.TAuditStepTempVersion.astvVer101);
						}
						// Also runs when the storage was already at 1.0.1 before the dialog, and
						// resets the post type list to its twelve fixed entries each time.
						if(MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(UpdateAuditForm.FAuditStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer101)
							UpdateAuditForm.UpdatePostTypeList(UpdateAuditForm.FAuditStorageUnit);
					}
				}
				finally
				{
					UpdateAuditForm.Free();
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{EE4C2563-6B04-4ACD-B72A-74B616D6AF39}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.ShowDlg END");
					__result = true;
				}
			}
			return __result;
		}

		/// <summary>
		/// Returns the version number of the first template row with TestGuid, or "" when no
		/// template row has it.
		/// </summary>
		internal string FindStepModelCommonVersNr(string TestGuid)
		{
			for(int I = 0; I <= MainListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd StepCommon = ((TRowCommon)(FListCommon[I])).StepModelCommon;
				if(String.CompareOrdinal(TestGuid, StepCommon.Guid) == 0)
				{
					return StepCommon.VersNr;
				}
			}
			return "";
		}

		/// <summary>
		/// Lists the templates found in the program folder and the own template files, selects the
		/// one named in the storage metadata, else the standard template, and loads its model.
		/// WKFileName_Using ends up pointing at the file to load.
		/// </summary>
		internal bool FillTemplateSelectionComboBox(string TemplateFileName)
		{
			this.TemplateSelectionComboBox.Clear();

			TemplatesUnit.TTemplateFile TF;
			TTemplate BT;
			int I;
			bool __result = false, DoIt;
			Elrevia.Vcl.TSearchRec SearchRec = default(Elrevia.Vcl.TSearchRec);
			string AppPath;
			string FileName;

			AppPath = Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName));

			// Matches "StdAuditTemplate*.dat" beside the executable; files whose metadata cannot
			// be read are skipped.
			DoIt = Elrevia.Vcl.Units.SysUtils.FindFirst(AppPath + "StdAuditTemplate" + "*.dat", Elrevia.Vcl.Units.SysUtils.faArchive, ref SearchRec) == 0;
			TemplatesUnit.TTemplateMetaDataRec MetaRec = default(TemplatesUnit.TTemplateMetaDataRec);
			try
			{
				while(DoIt)
				{
					FileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(AppPath) + SearchRec.Name;
					if(TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(FileName, ref MetaRec))
					{
						BT = new TTemplate(MetaRec.Name, FileName, false);
						TemplateSelectionComboBox.AddItem(MetaRec.Name, BT);

						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "No " + Elrevia.Vcl.Units.SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + " FileName in TemplateSelectionComboBox : " + FileName + " TUpdateAuditForm.FillTemplateSelectionComboBox");
					}
					DoIt = Elrevia.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
				}
			}
			finally
			{
				Elrevia.Vcl.Units.SysUtils.FindClose(ref SearchRec);
			}
			// Own template files come from the template handler for the law that applies to the
			// storage.
			Elrevia.Vcl.TObjectList FilesList = TemplatesUnit.TTemplateHandler.GetTemplateList(TemplatesUnit.TTemplate.tpAuditStepTemplate, TemplatesUnit.TTemplateHandler.GetLawOfTemplate(FAuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate));
			for(int K = 0; K <= FilesList.Count - 1; K++)
			{
				TF = FilesList[K] as TemplatesUnit.TTemplateFile;
				FileName = TF.FileName;
				BT = new TTemplate(TF.TemplateMetaDataRec.Name, FileName, false);
				TemplateSelectionComboBox.AddItem(TF.TemplateMetaDataRec.Name, BT);

				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "No " + Elrevia.Vcl.Units.SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + " FileName in TemplateSelectionComboBox (OWN Template) : " + FileName + " TUpdateAuditForm.FillTemplateSelectionComboBox");
			}

			// The match is on the file name alone, without the folder, against the name stored in
			// the storage metadata.
			if(!string.IsNullOrEmpty(TemplateFileName))
			{
				for(I = 0; I <= TemplateSelectionComboBox.Items.Count - 1; I++)
				{
					if(String.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.ExtractFileName((TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile), TemplateFileName) == 0)
					{
						WKFileName_Using = (TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile;
						TemplateSelectionComboBox.ItemIndex = I;
						break;
					}
				}
			}
			// Used only when the metadata gave no match: the full path of the standard template is
			// compared with each item.
			if(TemplateSelectionComboBox.ItemIndex < 0)
			{
				for(I = 0; I <= TemplateSelectionComboBox.Items.Count - 1; I++)
				{
					if(String.CompareOrdinal((TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile, TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate)) == 0)
					{
						WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
						TemplateSelectionComboBox.ItemIndex = I;
						break;
					}
				}
			}
			// When neither search matched, the standard template file is used even though no combo
			// item is selected.
			if(string.IsNullOrEmpty(WKFileName_Using))
			{
				WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{14B66850-85C6-4220-A5BA-5D09C4DD9966}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Template file was not found!  WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox");
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox");
			// The template model is always loaded here, whether or not an item was selected; the
			// boolean only decides the log line.
			if(LoadTemplateDataModel())
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{10AF26CE-D0BA-4F29-9400-5FF4A8A82093}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LoadTemplateDataModel = TRUE TUpdateAuditForm.FillTemplateSelectionComboBox");
			return __result;
		}

		/// <summary>
		/// Loads the newly chosen template and rebuilds everything in all-posts mode. An own
		/// template leaves WKFileName_Using empty, so LoadTemplateDataModel is given an empty file
		/// name.
		/// </summary>
		public void TemplateSelectionComboBoxChange(object Sender)
		{
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
			WKFileName_Using = "";
			this.ProgrammeComboBox.Enabled = true;
			this.SelectionMainComboBox.Enabled = true;
			// The item's object is the TTemplate created in FillTemplateSelectionComboBox;
			// ItemIndex must be valid here.
			if(!(TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).FOwnTemplate)
			{
				WKFileName_Using = (TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).FTemplateFile;
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{784E9F23-921A-4192-ACE0-49C044C9F594}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TemplateSelectionComboBox.ItemIndex: " + Elrevia.Vcl.Units.SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + "  TUpdateAuditForm.TemplateSelectionComboBoxChange");
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{03D733AC-FDC3-487F-8F6A-6376F284126D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "WKFileName_Using: " + WKFileName_Using + "  TUpdateAuditForm.TemplateSelectionComboBoxChange");
			if(LoadTemplateDataModel())
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{EDF26FFF-E2ED-4678-A68D-B828F512C3A1}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LoadTemplateDataModel = TRUE:   TUpdateAuditForm.TemplateSelectionComboBoxChange");

			// Setting index 0 before BaseUpdateLists makes the later InitPost call start from all
			// posts.
			ProgrammeComboBox.ItemIndex = 0;
			BaseUpdateLists();
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
		}

		/// <summary>
		/// Refills the post combo box, applies filter 4 (fromAllDiffer), then InitPost with
		/// SetToAll selects all posts. ProgrammeComboBoxChange sets the filter to 0 first and then
		/// to 4 while it loops over the posts, so index 4 is set again after the change handler.
		/// </summary>
		internal void BaseUpdateLists()
		{
			UpdateProgrammeList(FAuditStorageUnit);
			SelectionMainComboBox.ItemIndex = 4;
			SelectionMainComboBoxChange(this);
			SelectionMainComboBox.ItemIndex = 4;
			InitPost(false, true);
			ResetCheckBoxes();
		}

		/// <summary>
		/// Only switches the timer off, so each enable elsewhere gives at most one tick.
		/// </summary>
		public void SearchTimerTimer(object Sender)
		{
			SearchTimer.Enabled = false;
		}

		/// <summary>
		/// Sets up the form each time it is shown: converts the drawing margins from millimetres to
		/// pixels, loads the template, creates the row lists, fills both combo boxes and then
		/// selects the post through InitPost.
		/// </summary>
		public void FormShow(object Sender)
		{
			MultipleDeleteProcess = false;
			// Pixels = PixelsPerInch / 25.4 * millimetres, rounded. At 96 dpi this gives 2 for 0.5
			// mm, 19 for 5 mm, 30 for 8 mm, 15 for 4 mm, 26 for 7 mm, 38 for 10 mm, 4 for 1 mm and
			// 8 for 2 mm.
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 0.5));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalLeftMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 5.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalRightMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 8.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cAtgNrTabPos = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 4.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 7.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextRightMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 10.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cBottomAtgMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 1.0));
			UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cMarkRightMargin = (int)(System.Math.Round(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch / 25.4 * 2.0));
			// The label is left as designed when the storage holds no template name.
			if(!string.IsNullOrEmpty(FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName)))
				ChoosenATG_Label.Caption = "Nuværende handlinger: " + FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName);

			// Must run before UpdateProgrammeList and the filter handlers, because those read
			// AuditProgrammeListModel_LoadedTemplate through FindLoadedTemplateStepList.
			this.FillTemplateSelectionComboBox(FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName));
			SelectionMainComboBox.Clear();
			new Elrevia.Vcl.TFont(this).Color = Elrevia.Vcl.Units.Graphics.clBlack;
			// The lists are created before the first handler that fills them; FormDestroy frees
			// FList and FListCommon.
			FPostList = new Elrevia.Vcl.TStringList();
			FList = new Elrevia.Vcl.TObjectList();
			FListCommon = new Elrevia.Vcl.TObjectList();
			UpdateProgrammeList(FAuditStorageUnit);
			// The order of these five items fixes the filter indices used in
			// SelectionMainComboBoxChange: 0 fromFormShow, 1 fromDeleted, 2 fromChanged, 3
			// fromAdded, 4 fromAllDiffer.
			SelectionMainComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SelectionMainToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSelectionMain.sAll, false));
			SelectionMainComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SelectionMainToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSelectionMain.sNew, false));
			SelectionMainComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SelectionMainToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSelectionMain.sChanged, false));
			SelectionMainComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SelectionMainToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSelectionMain.sRemoved, false));
			SelectionMainComboBox.Items.Add(MvAuditStepModelsUnit.TPostMd.SelectionMainToStr(MvAuditStepModelsUnit.TPostMd.PostMdClassInfo.Instance, MvAuditStepModelsUnit.TSelectionMain.sNCR, false));
			// At this point ProgrammeComboBox was just refilled, and case 0 of the handler treats
			// index -1 like a single post.
			SelectionMainComboBox.ItemIndex = 0;
			SelectionMainComboBoxChange(this);
			InitPost(false, false);
			ResetCheckBoxes();
		}

		/// <summary>
		/// Switches between one post and all posts. A single post shows all of its steps through
		/// fromFormShow; all posts shows only differences through fromAllDiffer. Checks are cleared
		/// and the update button is disabled afterwards.
		/// </summary>
		public void ProgrammeComboBoxChange(object Sender)
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{D79C2C5F-C7CA-42EC-BA4A-3A5248C7DFCE}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.ProgrammeComboBoxChange START");
			// Resetting the filter to 0 means that a post change always starts from the full view.
			SelectionMainComboBox.ItemIndex = 0;
			AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked = false;
			// Example: combo item 3 selects FPostList[2], because item 0 is the all-posts entry.
			if(ProgrammeComboBox.ItemIndex != 0)
			{
				Post = FPostList[ProgrammeComboBox.ItemIndex - 1];
				CurrPost = Post;
				AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked = false;
				ProgrammeComboBox.Enabled = true;
				SelectionMainComboBox.Enabled = true;
			}
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;

			// The lists are cleared once, then each post's rows are appended; UpdateLists does not
			// clear in this mode because the combo index is 0.
			if(ProgrammeComboBox.ItemIndex == 0)
			{
				MainListBox.Clear();
				StepsListBox.Clear();
				FList.Clear();
				FListCommon.Clear();
				Elrevia.Vcl.TTimer tempTimer = new Elrevia.Vcl.TTimer(null);
				tempTimer.Enabled = true;
				for(int I = 0; I <= FPostList.Count - 1; I++)
				{
					Post = FPostList[I];
					CurrPost = Post;
					SelectionMainComboBox.ItemIndex = 4;
					UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
				}
				tempTimer.Free();
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
			}
			else
			{
				UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{282115D7-0F22-4D9F-BDF7-FDB6BEDC6C4A}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "CurrPost: " + CurrPost + "  TUpdateAuditForm.ProgrammeComboBoxChange");
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
			ResetCheckBoxes();
			UpdateHeaderBitBtn.Enabled = false;
			SelectCheckBox.Checked = false;
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{971BD3EF-7D3E-477F-9C98-C402AED7C040}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.ProgrammeComboBoxChange END");
		}

		/// <summary>
		/// Raises the selected storage step's version to the template version with the same Guid
		/// when the stored one is lower, then moves the selection to the nearest row with a step,
		/// looking backwards first.
		/// </summary>
		public void VersionNrButtonClick(object Sender)
		{
			int OriginalIndex = StepsListBox.ItemIndex;
			if(OriginalIndex >= 0)
			{
				int TempInt;
				MvAuditStepModelsUnit.TStepMd StepModelCommon = ((TRow)(FList[StepsListBox.ItemIndex])).StepModel;
				// An empty string is returned when the template has no step with that Guid.
				string CommonAtgNr = FindStepModelCommonVersNr(StepModelCommon.Guid);
				VersionUnit.TBuildVersion StepVersNr = default(VersionUnit.TBuildVersion);
				StepVersNr.ParseVersion(StepModelCommon.VersNr);
				// The storage value is parsed and compared; an equal or higher storage version is
				// left as it is.
				if(StepVersNr.LessThan(CommonAtgNr))
					StepModelCommon.VersNr = CommonAtgNr;

				// FindNextStep starts at the original index itself, so with no step row above the
				// selection it returns that same row.
				TempInt = FindPrevStep(OriginalIndex);
				if(TempInt == -1)
					TempInt = FindNextStep(OriginalIndex);

				if(TempInt != -1)
					StepsListBox.ItemIndex = TempInt;
			}
		}

		/// <summary>
		/// Selecting a template row selects its storage twin through UpdateLists with fromMain.
		/// </summary>
		public void MainListBoxClick(object Sender)
		{
			if(MainListBox.ItemIndex >= 0)
			{
				MainListBox.ShowHint = true;
				StepsListBox.ShowHint = true;
				UpdateSelectedStepsViewData();
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
				UpdateLists(FAuditStorageUnit, TSelection.fromMain);
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
				MainListBox.ShowHint = true;
				StepsListBox.ShowHint = true;
			}
		}

		/// <summary>
		/// Rebuilds the lists for the filter now chosen, for one post or for every post, then
		/// clears all checks and disables the update button. Case numbers follow the item order set
		/// in FormShow.
		/// </summary>
		public void SelectionMainComboBoxChange(object Sender)
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{863530B6-9416-466F-A0DE-660A184EBFF5}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.SelectionMainComboBoxChange START");
			// Only FList is cleared here. In single-post mode UpdateLists clears both lists
			// itself, and in all-posts mode each case clears them before its loop.
			FList.Clear();
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B2B98B4E-1618-4D5F-B58B-CECD39ABF5DD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SelectionMainComboBox.ItemIndex: " + Elrevia.Vcl.Units.SysUtils.IntToStr(SelectionMainComboBox.ItemIndex) + "  TUpdateAuditForm.SelectionMainComboBoxChange");
			switch(SelectionMainComboBox.ItemIndex)
			{
				case 0:
					// Index -1 occurs right after UpdateProgrammeList refilled the combo box, and
					// it is handled like a single post here.
					if((ProgrammeComboBox.ItemIndex > 0) || (ProgrammeComboBox.ItemIndex == -1))
					{
						UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
					}
					else
					{
						MainListBox.Clear();
						StepsListBox.Clear();
						FList.Clear();
						FListCommon.Clear();
						for(int I = 0; I <= FPostList.Count - 1; I++)
						{
							Post = FPostList[I];
							CurrPost = Post;
							UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
						}
					}
					break;
				case 1:
					if(ProgrammeComboBox.ItemIndex > 0)
					{
						UpdateLists(FAuditStorageUnit, TSelection.fromDeleted);
					}
					else
					{
						MainListBox.Clear();
						StepsListBox.Clear();
						FList.Clear();
						FListCommon.Clear();
						for(int I = 0; I <= FPostList.Count - 1; I++)
						{
							Post = FPostList[I];
							CurrPost = Post;
							UpdateLists(FAuditStorageUnit, TSelection.fromDeleted);
						}
					}
					break;
				case 2:
					if(ProgrammeComboBox.ItemIndex > 0)
					{
						UpdateLists(FAuditStorageUnit, TSelection.fromChanged);
					}
					else
					{
						MainListBox.Clear();
						StepsListBox.Clear();
						FList.Clear();
						FListCommon.Clear();
						for(int I = 0; I <= FPostList.Count - 1; I++)
						{
							Post = FPostList[I];
							CurrPost = Post;
							UpdateLists(FAuditStorageUnit, TSelection.fromChanged);
						}
					}
					break;
				case 3:
					if(ProgrammeComboBox.ItemIndex > 0)
					{
						UpdateLists(FAuditStorageUnit, TSelection.fromAdded);
					}
					else
					{
						MainListBox.Clear();
						StepsListBox.Clear();
						FList.Clear();
						FListCommon.Clear();
						for(int I = 0; I <= FPostList.Count - 1; I++)
						{
							Post = FPostList[I];
							CurrPost = Post;
							UpdateLists(FAuditStorageUnit, TSelection.fromAdded);
						}
					}
					break;
				// Filter 4 is the combination of changed, template-only and storage-only steps.
				case 4:
					if(ProgrammeComboBox.ItemIndex > 0)
					{
						UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
					}
					else
					{
						SearchTimer.Enabled = false;
						SearchTimer.Enabled = true;
						MainListBox.Clear();
						StepsListBox.Clear();
						FList.Clear();
						FListCommon.Clear();
						for(int I = 0; I <= FPostList.Count - 1; I++)
						{
							Post = FPostList[I];
							CurrPost = Post;
							UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
						}
					}
					break;
			}
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
			ResetCheckBoxes();
			UpdateHeaderBitBtn.Enabled = false;
			SelectCheckBox.Checked = false;
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{08CD03F7-191B-4580-AD98-1952F3C1BD57}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TUpdateAuditForm.SelectionMainComboBoxChange END");
		}

		/// <summary>
		/// Resets the remembered selections so that the next show does not start from stale
		/// indices.
		/// </summary>
		public void FormClose(object Sender, ref Elrevia.Vcl.TCloseAction Action)
		{
			CurrentIndex = 0;
			CurrentIndexMain = 0;
		}

		/// <summary>
		/// Clears the Update flag on every step model in both lists and repaints so that the icons
		/// change. The flags are on the step models themselves, so the cleared state stays with the
		/// models.
		/// </summary>
		internal void ResetCheckBoxes()
		{
			for(int I = 0; I <= MainListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd StepCommon = ((TRowCommon)(FListCommon[I])).StepModelCommon;
				StepCommon.Update = MvAuditStepModelsUnit.TUpdateStages.asNone;
			}
			MainListBox.Invalidate();
			for(int I = 0; I <= StepsListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[I])).StepModel;
				Step.Update = MvAuditStepModelsUnit.TUpdateStages.asNone;
			}
			StepsListBox.Invalidate();
			UpdateHeaderBitBtn.Enabled = false;
		}

		/// <summary>
		/// Sets every step in both lists to asOn and repaints; enabling the update button is left
		/// to SelectCheckBoxClick.
		/// </summary>
		internal void FillCheckBoxes()
		{
			for(int I = 0; I <= MainListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd StepCommon = ((TRowCommon)(FListCommon[I])).StepModelCommon;
				StepCommon.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
			}
			MainListBox.Invalidate();
			for(int I = 0; I <= StepsListBox.Count - 1; I++)
			{
				MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[I])).StepModel;
				Step.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
			}
			StepsListBox.Invalidate();
		}

		/// <summary>
		/// Flips the check of the selected storage step, with asOf or asNone becoming asOn and asOn
		/// becoming asOf, and copies the new state to every template row with the same Guid. The
		/// update button is enabled only while any row on either side is checked.
		/// </summary>
		internal void ToggleActiveOnSelectedStep(bool JumpToNext, bool FromSelectCheck)
		{
			if(StepsListBox.ItemIndex >= 0)
			{
				MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[StepsListBox.ItemIndex])).StepModel;
				if(Step != null)
				{
					if((Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOf) || (Step.Update == MvAuditStepModelsUnit.TUpdateStages.asNone))
						Step.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
					else if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
						Step.Update = MvAuditStepModelsUnit.TUpdateStages.asOf;
				}

				StepsListBox.Invalidate();
				string Guid = Step.Guid;
				for(int I = 0; I <= MainListBox.Count - 1; I++)
				{
					MvAuditStepModelsUnit.TStepMd WorkCopyStep = ((TRowCommon)(FListCommon[I])).StepModelCommon;
					if(String.CompareOrdinal(Guid, WorkCopyStep.Guid) == 0)
					{
						if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOf)
							WorkCopyStep.Update = MvAuditStepModelsUnit.TUpdateStages.asOf;
						else if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
							WorkCopyStep.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
					}
				}
			}
			// Unless called from the select check box, both boxes get SelectAll and focus, the
			// storage box last, so it keeps the focus.
			if(!FromSelectCheck)
			{
				MainListBox.SelectAll();
				MainListBox.SetFocus();
				StepsListBox.SelectAll();
				StepsListBox.SetFocus();
			}
			UpdateHeaderBitBtn.Enabled = IsAnyFListCommon_Checked() || IsAnyFList_Checked();
		}

		/// <summary>
		/// Same toggle as ToggleActiveOnSelectedStep, starting from the selected template row and
		/// copying the state to every storage row with the same Guid.
		/// </summary>
		internal void ToggleActiveOnSelectedStepCommon(bool JumpToNext, bool FromSelectCheck)
		{
			if(MainListBox.ItemIndex >= 0)
			{
				MvAuditStepModelsUnit.TStepMd StepCommon = ((TRowCommon)(FListCommon[MainListBox.ItemIndex])).StepModelCommon;
				if(StepCommon != null)
				{
					if((StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOf) || (StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asNone))
						StepCommon.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
					else if(StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
						StepCommon.Update = MvAuditStepModelsUnit.TUpdateStages.asOf;
				}
				MainListBox.Invalidate();
				string Guid = StepCommon.Guid;
				for(int I = 0; I <= StepsListBox.Count - 1; I++)
				{
					MvAuditStepModelsUnit.TStepMd Step = ((TRow)(FList[I])).StepModel;
					if(String.CompareOrdinal(Guid, Step.Guid) == 0)
					{
						if(StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOf)
							Step.Update = MvAuditStepModelsUnit.TUpdateStages.asOf;
						else if(StepCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
							Step.Update = MvAuditStepModelsUnit.TUpdateStages.asOn;
					}
				}
			}
			if(!FromSelectCheck)
			{
				MainListBox.SelectAll();
				MainListBox.SetFocus();
				StepsListBox.SelectAll();
				StepsListBox.SetFocus();
			}
			UpdateHeaderBitBtn.Enabled = IsAnyFListCommon_Checked() || IsAnyFList_Checked();
		}

		/// <summary>
		/// Checks or clears every row at once, and the update button follows the box state.
		/// </summary>
		public void SelectCheckBoxClick(object Sender)
		{
			if(SelectCheckBox.Checked)
				FillCheckBoxes();
			else
				ResetCheckBoxes();
			UpdateHeaderBitBtn.Enabled = SelectCheckBox.Checked;
		}

		/// <summary>
		/// Calc mode of the shared routine: returns the row height without drawing, for
		/// variable-height owner-drawn items.
		/// </summary>
		public void MainListBoxMeasureItem(System.Windows.Forms.Control Control, int Index, ref int Height)
		{
			Height = PrintOrCalcHeightCommon(Control, true, Index, Elrevia.Vcl.Units.Types.Rect(0, 0, 0, 0), default(Elrevia.Vcl.TOwnerDrawState));
		}

		public void StepsListBoxMeasureItem(System.Windows.Forms.Control Control, int Index, ref int Height)
		{
			Height = PrintOrCalcHeight(Control, true, Index, Elrevia.Vcl.Units.Types.Rect(0, 0, 0, 0), default(Elrevia.Vcl.TOwnerDrawState));
		}

		/// <summary>
		/// Draws the row with the same routine that measured it, so drawn content and measured
		/// height agree.
		/// </summary>
		public void StepsListBoxDrawItem(System.Windows.Forms.Control Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
		{
			PrintOrCalcHeight(Control, false, Index, Rect, State);
			MainListBox.ShowHint = true;
			StepsListBox.ShowHint = true;
		}

		public void MainListBoxDrawItem(System.Windows.Forms.Control Control, int Index, Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TOwnerDrawState State)
		{
			PrintOrCalcHeightCommon(Control, false, Index, Rect, State);
			MainListBox.ShowHint = true;
			StepsListBox.ShowHint = true;
		}

		/// <summary>
		/// Measures or draws one storage row. A row without a step is a header drawn bold at size
		/// 10 on button-face colour; a step row draws a bold header line, the check icon and the
		/// word-wrapped text. The returned height is capped at 255.
		/// </summary>
		internal int PrintOrCalcHeight(System.Windows.Forms.Control Control, bool Calc, int RowIndex, Elrevia.Vcl.TRect R, Elrevia.Vcl.TOwnerDrawState State)
		{
			TRow hitRow;
			int __result = 0;
			// While a delete is running the row lists may not match the storage, so nothing is
			// touched and 0 is returned.
			if(!MultipleDeleteProcess)
			{
				Elrevia.Vcl.TRect TempRect;
				Elrevia.Vcl.TCanvas Canvas;
				Elrevia.Vcl.TBitmap Bitmap;
				bool TooMuchData;
				ushort DrawOption;
				// Rows drawn taller than 254 pixels are treated as clipped, and a "..." marker is
				// drawn at the bottom.
				TooMuchData = ((R.Bottom - R.Top) > 254);
				hitRow = FList[RowIndex] as TRow;
				Canvas = (Control as Elrevia.Vcl.TListBox).Canvas;
				if(!Calc)
					Canvas.FillRect(R);
				Canvas.Font.Name = "Arial";
				new Elrevia.Vcl.TFont(Label3).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				new Elrevia.Vcl.TFont(Label2).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				new Elrevia.Vcl.TFont(SelectionMainComboBox).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				new Elrevia.Vcl.TFont(ProgrammeComboBox).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				new Elrevia.Vcl.TFont(TemplateSelectionComboBox).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				new Elrevia.Vcl.TFont(UpdateHeaderBitBtn).Color = Elrevia.Vcl.Units.Graphics.clBlack;
				// Selected rows keep the canvas font colour; unselected rows take the row's
				// colour, such as black, red or blue as set in UpdateLists.
				if(((int)State & OwnerDrawSelected) != 0)
				{
					MainListBox.ShowHint = true;
					StepsListBox.ShowHint = true;
				}
				else
					Canvas.Font.Color = hitRow.TestColor;

				// Header height is the text height plus twice the vertical margin; at 96 dpi with
				// a 16-pixel text this is 16 + 2 * 2 = 20.
				if(hitRow.StepModel == null)
				{
					Canvas.Font.Style = Canvas.Font.Style | BoldFontStyle;
					Canvas.Font.Size = 10;
					__result = Canvas.TextHeight(hitRow.Header);
					__result = __result + 2 * UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin;
					if(!Calc)
					{
						if(((int)State & OwnerDrawSelected) == 0)
						{
							Elrevia.Vcl.TColor TempColor = Canvas.Brush.Color;
							Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
							Canvas.FillRect(R);
							Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalLeftMargin, R.Top + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin, hitRow.Header);
							Canvas.Brush.Color = TempColor;
						}
						else
							Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalLeftMargin, R.Top + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin, hitRow.Header);
					}
					Canvas.Font.Style = Canvas.Font.Style & ~BoldFontStyle;
					Canvas.Font.Size = 8;
				}
				else
				{
					Canvas.Font.Size = 8;
					Canvas.Font.Style = Canvas.Font.Style | BoldFontStyle;
					// The step header line sets the starting height, and the wrapped text is
					// measured or drawn below it.
					__result = Canvas.TextHeight(hitRow.StepModel.Header);
					if(!Calc)
					{
						Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, R.Top, hitRow.StepModel.Header);
						// In all-posts mode the post type text and the post id are right-aligned
						// on the header line, so rows from different posts can be told apart.
						if(ProgrammeComboBox.ItemIndex == 0)
						{
							string Temp = MvAuditStepModelsUnit.TAuditStepHandler.GetPostTypeListText(FAuditStorageUnit, hitRow.Post, hitRow.StepModel);
							Canvas.TextOut(R.Right - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin - Canvas.TextWidth(Temp), R.Top, Temp + " " + hitRow.Post);
						}
						Bitmap = new Elrevia.Vcl.TBitmap();
						try
						{
							// Icon 2 marks a checked step and icon 1 an unchecked one. It is drawn
							// at Left+1, Top+1, which is the area StepsListBoxMouseDown tests for
							// clicks.
							ImageList.GetBitmap(StepImageIndex(hitRow.StepModel), Bitmap);
							Bitmap.Transparent = false;
							Bitmap.TransparentColor = Elrevia.Vcl.Units.Graphics.clWhite;
							Bitmap.TransparentMode = Elrevia.Vcl.TTransparentMode.tmFixed;
							Canvas.Draw(R.Left + 1, R.Top + 1, Bitmap);
						}
						finally
						{
							Bitmap.Free();
						}
						// When drawing, the text box lies below the header inside the row. When
						// measuring, it spans the list's client width minus the scroll bar and the
						// right margin, so that the wrapping matches a row drawn with a visible
						// scroll bar.
						TempRect = Elrevia.Vcl.Units.Types.Rect(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, R.Top + __result, R.Right - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextRightMargin, R.Bottom);
					}
					else
						TempRect = Elrevia.Vcl.Units.Types.Rect(UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, 0, Control.ClientSize.Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXVSCROLL) - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextRightMargin, 0);
					Canvas.Font.Style = Canvas.Font.Style & ~BoldFontStyle;
					DrawOption = 0;
					// DT_CALCRECT makes DrawText measure only; the other flags wrap at word
					// breaks, add external leading and print "&" literally.
					if(Calc)
						DrawOption = (ushort)Elrevia.Vcl.Units.Windows.DT_CALCRECT;

					DrawOption = (ushort)(DrawOption + (Elrevia.Vcl.Units.Windows.DT_WORDBREAK + Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING + Elrevia.Vcl.Units.Windows.DT_NOPREFIX));
					// The text box is shortened by 20 pixels so that the "..." marker fits under
					// the text.
					if(!Calc && TooMuchData)
					{
						TempRect.Bottom = TempRect.Bottom - 20;
						Canvas.TextOut(TempRect.Left, TempRect.Bottom, "...");
					}

					// DrawText returns the height of the text; adding it and the bottom margin
					// gives the full row height.
					__result = __result + Elrevia.Vcl.Units.Windows.DrawText((Control as Elrevia.Vcl.TListBox).Canvas.Handle, hitRow.StepModel.Text, -1, ref TempRect, DrawOption);
					__result = __result + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cBottomAtgMargin;
					// Heights above 255 are capped at 255.
					if(__result > 255)
						__result = 255;
				}
			}
			return __result;
		}

		/// <summary>
		/// Template-side version of PrintOrCalcHeight. It has no delete guard, keeps the canvas
		/// font colour for every row, and in all-posts mode shows "[konv...]" instead of the post
		/// type text while a 1.0.1 conversion is pending.
		/// </summary>
		internal int PrintOrCalcHeightCommon(System.Windows.Forms.Control Control, bool Calc, int RowIndex, Elrevia.Vcl.TRect R, Elrevia.Vcl.TOwnerDrawState State)
		{
			TRowCommon RowCommon;
			Elrevia.Vcl.TCanvas Canvas;
			int __result;
			Elrevia.Vcl.TRect TempRect;
			Elrevia.Vcl.TBitmap Bitmap;
			ushort DrawOption;
			bool TooMuchData;
			TooMuchData = ((R.Bottom - R.Top) > 254);
			RowCommon = FListCommon[RowIndex] as TRowCommon;
			Canvas = (Control as Elrevia.Vcl.TListBox).Canvas;
			if(!Calc)
				Canvas.FillRect(R);
			Canvas.Font.Name = "Arial";

			if(RowCommon.StepModelCommon == null)
			{
				Canvas.Font.Style = Canvas.Font.Style | BoldFontStyle;
				Canvas.Font.Size = 10;

				__result = Canvas.TextHeight(RowCommon.HeaderCommon);
				__result = __result + 2 * UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin;

				if(!Calc)
				{
					if(((int)State & OwnerDrawSelected) == 0)
					{
						Elrevia.Vcl.TColor TempColor = Canvas.Brush.Color;
						Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
						Canvas.FillRect(R);
						Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalLeftMargin, R.Top + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin, RowCommon.HeaderCommon);
						Canvas.Brush.Color = TempColor;
					}
					else
						Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalLeftMargin, R.Top + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cRevMalVerticalMargin, RowCommon.HeaderCommon);
				}
				Canvas.Font.Style = Canvas.Font.Style & ~BoldFontStyle;
				Canvas.Font.Size = 8;
			}
			else
			{
				Canvas.Font.Size = 8;
				Canvas.Font.Style = Canvas.Font.Style | BoldFontStyle;
				__result = Canvas.TextHeight(RowCommon.StepModelCommon.Header);
				if(!Calc)
				{
					Canvas.TextOut(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, R.Top, RowCommon.StepModelCommon.Header);
					if(ProgrammeComboBox.ItemIndex == 0)
					{
						string Temp;
						// The post type text is looked up for this row's post only when no
						// conversion is pending.
						if(!FConvertToVer101)
							Temp = MvAuditStepModelsUnit.TAuditStepHandler.GetPostTypeListText(FAuditStorageUnit, RowCommon.Post, RowCommon.StepModelCommon);
						else
							Temp = "[konv...]";
						Canvas.TextOut(R.Right - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin - Canvas.TextWidth(Temp), R.Top, Temp + " " + RowCommon.Post);
					}
					Bitmap = new Elrevia.Vcl.TBitmap();
					try
					{
						ImageList.GetBitmap(StepCommonImageIndex(RowCommon.StepModelCommon), Bitmap);
						Bitmap.Transparent = false;
						Bitmap.TransparentColor = Elrevia.Vcl.Units.Graphics.clWhite;
						Bitmap.TransparentMode = Elrevia.Vcl.TTransparentMode.tmFixed;
						Canvas.Draw(R.Left + 1, R.Top + 1, Bitmap);
					}
					finally
					{
						Bitmap.Free();
					}
					TempRect = Elrevia.Vcl.Units.Types.Rect(R.Left + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, R.Top + __result, R.Right - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextRightMargin, R.Bottom);
				}
				else
					TempRect = Elrevia.Vcl.Units.Types.Rect(UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextLeftMargin, 0, Control.ClientSize.Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXVSCROLL) - UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cTextRightMargin, 0);
				Canvas.Font.Style = Canvas.Font.Style & ~BoldFontStyle;
				DrawOption = 0;
				if(Calc)
					DrawOption = (ushort)Elrevia.Vcl.Units.Windows.DT_CALCRECT;

				DrawOption = (ushort)(DrawOption + (Elrevia.Vcl.Units.Windows.DT_WORDBREAK + Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING + Elrevia.Vcl.Units.Windows.DT_NOPREFIX));
				if(!Calc && TooMuchData)
				{
					TempRect.Bottom = TempRect.Bottom - 20;
					Canvas.TextOut(TempRect.Left, TempRect.Bottom, "...");
				}

				__result = __result + Elrevia.Vcl.Units.Windows.DrawText((Control as Elrevia.Vcl.TListBox).Canvas.Handle, RowCommon.StepModelCommon.Text, -1, ref TempRect, DrawOption);
				__result = __result + UpdateAuditFormUnit.Units.UpdateAuditFormUnit.cBottomAtgMargin;
				if(__result > 255)
					__result = 255;
			}
			return __result;
		}

		/// <summary>
		/// Image index 2 for a checked step, 1 for every other Update state.
		/// </summary>
		private static int StepImageIndex(MvAuditStepModelsUnit.TStepMd Step)
		{
			if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
				return 2;
			return 1;
		}

		private static int StepCommonImageIndex(MvAuditStepModelsUnit.TStepMd Step)
		{
			if(Step.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
				return 2;
			return 1;
		}

		/// <summary>
		/// Opens the memo dialog with the text of the selected template step; header rows without a
		/// step are ignored.
		/// </summary>
		public void MainListBoxDblClick(object Sender)
		{
			MvAuditStepModelsUnit.TStepMd StepModel;
			string Str;
			if(MainListBox.ItemIndex >= 0)
			{
				StepModel = ((TRowCommon)(FListCommon[MainListBox.ItemIndex])).StepModelCommon;
				if(StepModel != null)
				{
					Str = StepModel.Text;
					MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard, true, ref Str);
				}
			}
		}

		/// <summary>
		/// Opens the memo dialog with the text of the selected storage step; header rows without a
		/// step are ignored.
		/// </summary>
		public void StepsListBoxDblClick(object Sender)
		{
			MvAuditStepModelsUnit.TStepMd StepModel;
			string Str;
			if(StepsListBox.ItemIndex >= 0)
			{
				StepModel = ((TRow)(FList[StepsListBox.ItemIndex])).StepModel;
				if(StepModel != null)
				{
					Str = StepModel.Text;
					MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard, true, ref Str);
				}
			}
		}

		/// <summary>
		/// Frees the row lists that FormShow created.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			FList.Free();
			FListCommon.Free();
		}

		/// <summary>
		/// Toggles the template row only when the click falls in the icon box at Left+1, Top+1 of
		/// the size of ImageList, which is where the drawing routine puts the icon.
		/// </summary>
		public void MainListBoxMouseDown(object Sender, Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			int Result = MainListBox.ItemAtPos(Elrevia.Vcl.Units.Types.Point(X, Y), true);
			Elrevia.Vcl.TRect RowRect = MainListBox.ItemRect(Result);
			if((Y > RowRect.Top + 1) && (Y < RowRect.Top + 1 + ImageList.Height) && (X > RowRect.Left + 1) && (X < RowRect.Left + 1 + ImageList.Width))
				ToggleActiveOnSelectedStepCommon(false, false);
		}

		/// <summary>
		/// Same icon hit test as MainListBoxMouseDown, applied to the storage list.
		/// </summary>
		public void StepsListBoxMouseDown(object Sender, Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			int Result = StepsListBox.ItemAtPos(Elrevia.Vcl.Units.Types.Point(X, Y), true);
			Elrevia.Vcl.TRect RowRect = StepsListBox.ItemRect(Result);
			if((Y > RowRect.Top + 1) && (Y < RowRect.Top + 1 + ImageList.Height) && (X > RowRect.Left + 1) && (X < RowRect.Left + 1 + ImageList.Width))
				ToggleActiveOnSelectedStep(false, false);
		}

		/// <summary>
		/// Selecting a storage row selects its template twin through UpdateLists with fromClient.
		/// </summary>
		public void StepsListBoxClick(object Sender)
		{
			if(StepsListBox.ItemIndex >= 0)
			{
				UpdateSelectedStepsViewData();
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crHourGlass;
				UpdateLists(FAuditStorageUnit, TSelection.fromClient);
				Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.Units.Controls.crDefault;
				MainListBox.ShowHint = true;
				StepsListBox.ShowHint = true;
			}
		}

		/// <summary>
		/// Creates a storage step from the template step, keeping its Guid so that it pairs with
		/// the template next time, and adds it under the post of FListCommon[J]. The version string
		/// is left empty.
		/// </summary>
		internal void MakeNewAuditStepOfCurrentGuidCommon(MvAuditStepModelsUnit.TStepMd StepModelCommon, int J, string aPost)
		{
			MvModelUnit.ModelNode PostModelList;
			MvAuditStepModelsUnit.TStepMd StepModel;
			TRowCommon RowCommonAktive = (TRowCommon)(FListCommon[J]);
			string Post = RowCommonAktive.Post;
			PostModelList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, Post, 1);
			if(PostModelList != null)
			{
				StepModel = new MvAuditStepModelsUnit.TStepMd(StepModelCommon.Guid, StepModelCommon.GuidRef, StepModelCommon.Header, StepModelCommon.Text, StepModelCommon.Active, StepModelCommon.PostTypeRefs, "", MvAuditStepModelsUnit.TStepMd.ReviewTypeToStr(MvAuditStepModelsUnit.TStepMd.GuidListKind.Default, StepModelCommon.ReviewType), false, false, false);
				// Copies only the when-reference of the template step's first when entry, so the
				// template step must have at least one.
				StepModel.AddWhen(new MvAuditStepModelsUnit.TWhen(StepModel, StepModelCommon[0].WhenRef, "", "", "", default(ReTypes.TWhenStatusSet), "", false));
				MvUtilsUnit.TMvUtil.AddModel(FAuditStorageUnit, PostModelList, StepModel);
			}
		}

		/// <summary>
		/// Returns the first when entry of the step whose reference equals Ref, or null if none
		/// does.
		/// </summary>
		private static MvAuditStepModelsUnit.TWhen FindWhenOfCurrentStep(MvAuditStepModelsUnit.TStepMd StepModel, string Ref)
		{
			MvAuditStepModelsUnit.TWhen WhenResult = null;
			for(int I = 0; I <= StepModel.WhenListCount() - 1; I++)
			{
				if(String.CompareOrdinal(StepModel[I].WhenRef, Ref) == 0)
				{
					WhenResult = StepModel[I];
					break;
				}
			}
			return WhenResult;
		}

		/// <summary>
		/// Linear Guid search over the step children of TestModel; TestModel must not be null.
		/// </summary>
		internal bool TestIfGuidPair(string GuidOne, MvModelUnit.ModelNode TestModel)
		{
			bool __result = false;
			for(int I = 0; I <= TestModel.ModelCount() - 1; I++)
			{
				string Guid = ((MvAuditStepModelsUnit.TStepMd)(TestModel.GetModel(I))).Guid;
				if(String.CompareOrdinal(GuidOne, Guid) == 0)
				{
					__result = true;
					break;
				}
			}
			return __result;
		}

		/// <summary>
		/// Loads the template file named by WKFileName_Using and stores its audit-programme-list
		/// node. Returns true only when that node exists. FConvertToVer101 is reset whenever a
		/// model loads.
		/// </summary>
		internal bool LoadTemplateDataModel()
		{
			Elrevia.Vcl.TStream DM;
			MvModelUnit.TModelManager ModelManager;
			MvModelUnit.ModelNode aModel;
			bool DoIt = false;
			string T = "";
			DM = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(WKFileName_Using);
			if(DM != null)
			{
				ModelManager = new MvModelUnit.TModelManager(null);
				try
				{
					// The stream is read twice, so it is rewound to position 0 before LoadModel
					// reads it again from the start.
					ModelManager.LoadFromStream("", DM);
					DM.Position = 0;
					aModel = ModelManager.LoadModel("", DM, ref T);
					if(aModel != null)
					{
						FConvertToVer101 = false;
						if(aModel != null)
						{
							MvModelUnit.ModelNode ModelResult = aModel.GetModelWithAddress("metadata");
							if(ModelResult != null)
							{
								MvModelUnit.ModelNode FileVersionModel = ModelResult.FindModel("file-version", false);
								FTemplateVersion = ((MvModelUnit.TStrMd)(object)FileVersionModel).Value;
								// Both conditions must hold: the storage at 1.0.0 and a template
								// file-version of exactly "1.0.1".
								if(MvAuditStepModelsUnit.TAuditStepHandler.GetAuditStepVersion(FAuditStorageUnit) == ReTypes.TAuditStepTempVersion.astvVer100 && String.CompareOrdinal("1.0.1", FTemplateVersion) == 0)
									FConvertToVer101 = true;
							}
						}
						AuditProgrammeListModel_LoadedTemplate = aModel.GetModelWithAddress("audit-programme-list");
						if(AuditProgrammeListModel_LoadedTemplate != null)
							DoIt = true;
					}
				}
				finally
				{
					ModelManager.Free();
				}
			}
			return DoIt;
		}

		/// <summary>
		/// Chooses the post combo index and then runs ProgrammeComboBoxChange to build the lists.
		/// FromAPost first takes the post from FModel; SetToAll selects all posts.
		/// </summary>
		internal void InitPost(bool FromAPost, bool SetToAll = false)
		{
			if(FromAPost)
				FPost = ((object)FModel as MvAuditStepUnit.TMvAuditStepModel).Post;

			// Without SetToAll the index is the post's position plus one. A post missing from
			// FPostList gives -1 + 1 = 0, so all posts are shown.
			if((ProgrammeComboBox.Items.Count > -1) & SetToAll)
				ProgrammeComboBox.ItemIndex = 0;
			else
				ProgrammeComboBox.ItemIndex = FPostList.IndexOf(Post) + 1;

			// Guards an index still below 0 while items exist by falling back to item 0 and the
			// first post.
			if((ProgrammeComboBox.ItemIndex < 0) && (ProgrammeComboBox.Items.Count > 0))
			{
				ProgrammeComboBox.ItemIndex = 0;
				Post = FPostList[0];
			}
			ProgrammeComboBoxChange(null);
		}

		/// <summary>
		/// True when any template row's step is checked; false for an empty list.
		/// </summary>
		internal bool IsAnyFListCommon_Checked()
		{
			int I;
			bool __result = false;
			if(FListCommon.Count > 0)
			{
				for(I = 0; I <= FListCommon.Count - 1; I++)
				{
					if(((TRowCommon)(FListCommon[I])).StepModelCommon.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
					{
						__result = true;
						break;
					}
				}
			}
			return __result;
		}

		/// <summary>
		/// True when any storage row's step is checked; false for an empty list.
		/// </summary>
		internal bool IsAnyFList_Checked()
		{
			int I;
			bool __result = false;
			if(FList.Count > 0)
			{
				for(I = 0; I <= FList.Count - 1; I++)
				{
					if(((TRow)(FList[I])).StepModel.Update == MvAuditStepModelsUnit.TUpdateStages.asOn)
					{
						__result = true;
						break;
					}
				}
			}
			return __result;
		}

		/// <summary>
		/// Raises MultipleDeleteProcess for the duration of the storage delete so that repaints in
		/// between skip drawing; a null step only resets the flag.
		/// </summary>
		internal void DeleteAuditStep(MvAuditStepModelsUnit.TStepMd StepModel)
		{
			if(StepModel != null)
			{
				MultipleDeleteProcess = true;
				MvUtilsUnit.TMvUtil.DeleteModel(FAuditStorageUnit, StepModel.GetAddress());
			}
			MultipleDeleteProcess = false;
		}

		internal int FindPrevStep(int I)
		{
			int __result = -1;
			for(int J = I - 1; J >= 0; J--)
			{
				MvAuditStepModelsUnit.TStepMd StepModel = ((TRow)(FList[J])).StepModel;
				if(StepModel != null)
				{
					__result = J;
					break;
				}
			}
			return __result;
		}

		internal int FindNextStep(int I)
		{
			int __result = -1;
			for(int J = I; J <= FList.Count - 1; J++)
			{
				MvAuditStepModelsUnit.TStepMd StepModel = ((TRow)(FList[J])).StepModel;
				if(StepModel != null)
				{
					__result = J;
					break;
				}
			}
			return __result;
		}
	}
}
