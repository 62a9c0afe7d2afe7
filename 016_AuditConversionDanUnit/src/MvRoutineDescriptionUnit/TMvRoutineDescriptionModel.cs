/*
 * Serves as the routine description form model and as a set of static queries over all routine
 * description forms in an audit storage unit. GetGroupSortedFormList gathers those forms from the
 * navigation tree group located by FindGroupMenu. The observation, wcgw and conclusion queries
 * each walk that list and collect caption and memo pairs, optionally filtered to forms whose
 * process posts include a given post. Post lists come from the income statement and balance sheet
 * row managers through GetPostsConnectedToProcess. Other helpers build the top panel, look forms
 * up by address, total period-end sums per post and stamp approval data across all forms of a
 * year.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using MvRoutineDescriptionUnit.Units;

namespace MvRoutineDescriptionUnit
{
	[TUnitName("MvRoutineDescriptionUnit")]
	public partial class TMvRoutineDescriptionModel : AuditFormMdUnit.TAuditFormMd
	{
		internal bool GetHasWorkpaperConnection() => true;

		/// <summary>
		/// Takes the comma-joined post list of the given model and asks ExistInList whether
		/// aWorkPaperId is in it. The model is cast with as, so it has to be a routine description
		/// model.
		/// </summary>
		[TMethod(4U)]
		public static bool IsObservationConnected(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, MvModelUnit.ModelNode aRoutineDescriptionModel, string aWorkPaperId) => MvAuditStepModelsUnit.TAuditStepHandler.ExistInList(MvAuditStepModelsUnit.TAuditStepHandler.AuditStepHandlerFactory.Instance, aWorkPaperId, ((object) aRoutineDescriptionModel as TMvRoutineDescriptionModel).GetPostsConnectedToProcess());
		
		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			string aWcgwText;
			// A positive guide text number selects a customer message as the panel text, and zero
			// or less leaves it empty.
			if (ItemMd.GuideTextNumber > 0)
				aWcgwText = CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber);
			else
				aWcgwText = "";
			TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, aWcgwText);
			// The approval and signature panels start with empty names and a zero date.
			TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime) 0.0);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime) 0.0, false);
			TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime) 0.0, false);
		}

		/// <summary>
		/// The comparison ignores case, so "it-process" also matches. ShowPostConnections is its
		/// exact negation.
		/// </summary>
		public bool IsItProcess() => Elrevia.Vcl.Units.SysUtils.AnsiSameText(this.Id, "IT-PROCESS");

		/// <summary>
		/// A form counts as a process only when an audit process model exists with the same Id.
		/// </summary>
		public bool IsProcess() => MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), this.Id, 1) != null;

		public bool ShowPostConnections() => !Elrevia.Vcl.Units.SysUtils.AnsiSameText(this.Id, "IT-PROCESS");
	
		public TMvRoutineDescriptionModel GetRoutineDescriptionModel() => this;
		
		/// <summary>
		/// No separator is inserted between aYear and "routine-description", so aYear has to end
		/// with its own separator. The whole address is lowercased before lookup.
		/// </summary>
		[TMethod(4U)]
		public static TMvRoutineDescriptionModel GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string aFormId) => (TMvRoutineDescriptionModel) MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + "routine-description" + "/" + aFormId));

		[TMethod(4U)]
		public static TMvRoutineDescriptionModel GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd) => TMvRoutineDescriptionModel.GetRoutineDescriptionModel(Self, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);

		/// <summary>
		/// Returns an empty list when no group menu is found. If the group item is itself an active
		/// form, its model is added first. After that, each direct child that is a form item adds
		/// its model, but only when that model is a routine description. Non-form children and
		/// missing models are skipped.
		/// </summary>
		public static PostConnectionUnit.ISortedFormMdGroupList GetGroupSortedFormList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvNavigationTreeUnit.TItemMd FormItemMd;
			MvModelUnit.ModelNode Model;
			int J1;
			int l;
			MvNavigationTreeUnit.TMvFormItemMd Iterator;
			PostConnectionUnit.TSortedFormMdGroupList Result = new PostConnectionUnit.TSortedFormMdGroupList();
			FormItemMd = TMvRoutineDescriptionModel.FindGroupMenu(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, AppStorageUnit);
			if (FormItemMd != null)
			{
				if (FormItemMd.ItemType == MvNavigationTreeUnit.TItemType.itActiveForms)
				{
					// The storage unit is cast to the audit storage type to reach its model
					// manager, so callers must pass one.
					Model = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress((FormItemMd as MvNavigationTreeUnit.TMvFormItemMd).GetMvAddress());
					if (Model != null)
					{
						if (Model is TMvRoutineDescriptionModel)
							Result.Add(Model as TMvRoutineDescriptionModel);
					}
				}
				if (FormItemMd.ModelCount() > 0)
				{
					J1 = 0;
					l = FormItemMd.ModelCount() - 1;
					int J = J1;
					if (l >= J)
					{
						l++;
						do
						{
							if (FormItemMd.GetModel(J) is MvNavigationTreeUnit.TMvFormItemMd)
							{
								Iterator = FormItemMd.GetModel(J) as MvNavigationTreeUnit.TMvFormItemMd;
								Model = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress(Iterator.GetMvAddress());
								if (Model != null)
								{
									if (Model is TMvRoutineDescriptionModel)
										Result.Add(Model as TMvRoutineDescriptionModel);
								}
							}
							++J;
						}
						while (!(J == l));
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Collects a pair of caption and trimmed "observations" text for each process form in the
		/// group. Forms whose observations are empty or only whitespace are left out.
		/// </summary>
		[TMethod(4U)]
		public static PostConnectionUnit.IFormMemoList GetRoutineDescriptionObservations(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] [DefaultParameterValue("")] string Post)
		{
			AuditFormMdUnit.TAuditFormMd SortedFormList_Item;
			int J1;
			int J;
			MvModelUnit.ModelNode Observations;
			PostConnectionUnit.TFormMemoList Result;
			PostConnectionUnit.ISortedFormMdGroupList SortedFormList = TMvRoutineDescriptionModel.GetGroupSortedFormList(AppStorageUnit);
			Result = new PostConnectionUnit.TFormMemoList();
			J1 = 0;
			J = SortedFormList.FormCount - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					SortedFormList_Item = SortedFormList[J2];
					if (SortedFormList_Item is TMvRoutineDescriptionModel)
					{
						if ((SortedFormList_Item as TMvRoutineDescriptionModel).IsProcess())
						{
							// An empty Post means no filtering; otherwise the form's connected
							// posts must contain Post.
							if (Elrevia.Delphi.Units.System.WStrCmp(Post, "") == 0 || TMvRoutineDescriptionModel.IsObservationConnected(Self, SortedFormList_Item, Post))
							{
								Observations = SortedFormList_Item.GetModelWithAddress("observations");
								if (Observations != null)
								{
									if (Observations is MvModelUnit.TStrMd)
									{
										string Caption;
										string Memo = Elrevia.Vcl.Units.SysUtils.Trim((Observations as MvModelUnit.TStrMd).Value);
										if (Elrevia.Delphi.Units.System.WStrCmp(Memo, "") != 0)
										{
											// The caption-label child is cast directly and read
											// without a null check.
											Caption = ((MvModelUnit.TStrMd) (object) SortedFormList_Item.GetModelWithAddress("caption-label")).Value;
											Result.Add(Caption, Memo);
										}
									}
								}
							}
						}
					}
					++J2;
				}
				while (!(J2 == J));
			}
			return Result;
		}
		
		[TMethod(4U)]
		public static PostConnectionUnit.IFormMemoList GetRoutineDescriptionWCGW(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref bool UseWcgw, [In] [DefaultParameterValue("")] string Post)
		{
			AuditFormMdUnit.TAuditFormMd SortedFormList_Item;
			int J1;
			int J;
			MvModelUnit.ModelNode Rafwcgw;
			PostConnectionUnit.TFormMemoList Result;
			PostConnectionUnit.ISortedFormMdGroupList SortedFormList = TMvRoutineDescriptionModel.GetGroupSortedFormList(AppStorageUnit);
			Result = new PostConnectionUnit.TFormMemoList();
			// UseWcgw starts false and, once set, is never reset. From the first process form
			// whose "wcgw-use-action-list" flag is true, that form and every later one add
			// nothing, while memos added earlier stay in the list. Example: A has text and a false
			// flag, B has a true flag, C has text. Only A is added, and UseWcgw ends true.
			UseWcgw = false;
			J1 = 0;
			J = SortedFormList.FormCount - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					SortedFormList_Item = SortedFormList[J2];
					if (SortedFormList_Item is TMvRoutineDescriptionModel)
					{
						if ((SortedFormList_Item as TMvRoutineDescriptionModel).IsProcess())
						{
							if (Elrevia.Delphi.Units.System.WStrCmp(Post, "") == 0 || TMvRoutineDescriptionModel.IsObservationConnected(Self, SortedFormList_Item, Post))
							{
								Rafwcgw = SortedFormList_Item.GetModelWithAddress("wcgw-text");
								if (Rafwcgw != null)
								{
									if (Rafwcgw is MvModelUnit.TStrMd)
									{
										string Caption;
										string Memo = Elrevia.Vcl.Units.SysUtils.Trim((Rafwcgw as MvModelUnit.TStrMd).Value);
										// The flag is looked up at a fixed first-year address
										// built from the form Id; a missing flag leaves UseWcgw
										// unchanged.
										MvModelUnit.TBoolMd boolModel = (MvModelUnit.TBoolMd) (object) ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/routine-description/" + SortedFormList_Item.Id + "/" + "wcgw-use-action-list");
										if (boolModel != null && !UseWcgw)
										{
											UseWcgw = boolModel?.Value == true;
										}
										if (Elrevia.Delphi.Units.System.WStrCmp(Memo, "") != 0 && !UseWcgw)
										{
											Caption = ((MvModelUnit.TStrMd) (object) SortedFormList_Item.GetModelWithAddress("caption-label")).Value;
											Result.Add(Caption, Memo);
										}
									}
								}
							}
						}
					}
					++J2;
				}
				while (!(J2 == J));
			}
			return Result;
		}

		/// <summary>
		/// Unlike the two methods above, this one applies no process check, so every form in the
		/// group is considered. Trimmed "conclusion-of-tests" and "observations" texts are joined
		/// with CRLF; for example, "A " and " B" give "A\r\nB". A pair is added only when the memo
		/// is non-empty and the form has a non-empty caption.
		/// </summary>
		[TMethod(4U)]
		public static PostConnectionUnit.IFormMemoList GetRoutineDescriptionConclusionOfTestsAndObservations(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] [DefaultParameterValue("")] string Post)
		{
			MvModelUnit.ModelNode Model;
			AuditFormMdUnit.TAuditFormMd SortedFormList_Item;
			int J1;
			int J;
			PostConnectionUnit.TFormMemoList Result;
			PostConnectionUnit.ISortedFormMdGroupList SortedFormList = TMvRoutineDescriptionModel.GetGroupSortedFormList(AppStorageUnit);
			Result = new PostConnectionUnit.TFormMemoList();
			J1 = 0;
			J = SortedFormList.FormCount - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					string Memo, Caption;
					Memo = "";
					SortedFormList_Item = SortedFormList[J2];
					Model = SortedFormList_Item.GetModelWithAddress("conclusion-of-tests");
					if (Model != null)
					{
						if (Model is MvModelUnit.TStrMd)
							Memo = Elrevia.Vcl.Units.SysUtils.Trim((Model as MvModelUnit.TStrMd).Value);
					}
					Model = SortedFormList_Item.GetModelWithAddress("observations");
					if (Model != null)
					{
						if (Model is MvModelUnit.TStrMd)
						{
							// Emptiness is tested on the untrimmed value, while the trimmed value
							// is the one appended.
							if (Elrevia.Delphi.Units.System.WStrCmp((Model as MvModelUnit.TStrMd).Value, "") != 0)
							{
								if (Elrevia.Delphi.Units.System.WStrCmp(Memo, "") != 0)
									Memo = Memo + "\r\n";
								Memo = Memo + Elrevia.Vcl.Units.SysUtils.Trim((Model as MvModelUnit.TStrMd).Value);
							}
						}
					}
					if (Elrevia.Delphi.Units.System.WStrCmp(Memo, "") != 0)
					{
						Model = SortedFormList_Item.GetModelWithAddress("caption-label");
						if (Model != null)
						{
							if (Model is MvModelUnit.TStrMd)
							{
								Caption = (Model as MvModelUnit.TStrMd).Value;
								if (Elrevia.Delphi.Units.System.WStrCmp(Caption, "") != 0)
									Result.Add(Caption, Memo);
							}
						}
					}
					++J2;
				}
				while (!(J2 == J));
			}
			return Result;
		}
		
		[TMethod(4U)]
		public static string GetConclusionText(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string HardKodedAddr)
		{
			MvModelUnit.ModelNode Model;
			string Result = "";
			// The address is lowercased. A missing form gives "", while a present form must have a
			// "conclusion-memo" string child.
			Model = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/routine-description/" + HardKodedAddr));
			if (Model != null)
				Result = ((MvModelUnit.TStrMd) (object) Model.GetModelWithAddress("conclusion-memo")).Value;
			return Result;
		}
		
		/// <summary>
		/// Clears List and then adds one TPostSum per post in the storage unit's post account list.
		/// Each entry holds the post, the text "post name" and the period-end sum read from a
		/// temporary account grid model built for that post.
		/// </summary>
		public void FillListWithAllPostSums(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Elrevia.Vcl.TObjectList List)
		{
			RoutineDescriptionState State;
			State.AppStorageUnit = AppStorageUnit;
			List.Clear();
			int J1;
			int J;
			double Sum;
			AccountUnit.IPostAccountList PostAccountList = ((AuditStorageUnit.TAuditStorageUnit) (object) State.AppStorageUnit).PostAccountList;
			J1 = 0;
			J = PostAccountList.GetPostCount() - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					AccountUnit.IAccountList AccountList = PostAccountList.GetAccountList(J2);
					MvModelUnit.ModelNode AccoutRowGridModel = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, State.AppStorageUnit, TMvRoutineDescriptionModel.GetPostAccountTypeSet(ref State, AccountList.GetPost()), AccountList.GetPost());
					try
					{
						// The grid model is freed in the finally block even when reading the sum
						// or adding to the list raises.
						Sum = (double) ((MvModelUnit.TFloatMd) (object) AccoutRowGridModel.GetModelWithAddress("periodendsum-floatedit")).Value;
						List.Add(new TPostSum(AccountList.GetPost(), AccountList.GetPost() + " " + CompDataUnit.TAccountConnections.GetPostNameFromPost(State.AppStorageUnit, AccountList.GetPost()), Sum));
					}
					finally
					{
						// FreeAndNil takes an object by reference, so the typed variable is passed
						// through an object local and assigned back.
						object Local1 = AccoutRowGridModel;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Local1);
						AccoutRowGridModel = Local1 as MvModelUnit.ModelNode;
					}
					++J2;
				}
				while (!(J2 == J));
			}
		}

		/// <summary>
		/// A balance post maps to pacBalance and an income post to pacIncome; any other type gives
		/// the empty set 0. The account type may be fetched twice.
		/// </summary>
		private static ReTypes.TPostAccountTypeSet GetPostAccountTypeSet([In] ref RoutineDescriptionState State, string PostId)
		{
			ReTypes.TPostAccountTypeSet Result = 0;
			if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, State.AppStorageUnit, PostId) == ReTypes.TPostAccountType.pacBalance)
				Result = ReTypes.TPostAccountTypeSet.pacBalance;
			else if (AccountUnit.TAccountManager.GetPostAccountType(AccountUnit.TAccountManager.AccountManagerFactory.Standard, State.AppStorageUnit, PostId) == ReTypes.TPostAccountType.pacIncome)
				Result = ReTypes.TPostAccountTypeSet.pacIncome;
			return Result;
		}
		
		/// <summary>
		/// Income statement posts come first, then balance sheet posts, joined by a comma only when
		/// both are non-empty. For example, "3000,3100" and "1500" give "3000,3100,1500", and ""
		/// and "1500" give "1500".
		/// </summary>
		public string GetPostsConnectedToProcess()
		{
			AuditStorageUnit.TAuditStorageUnit AuditAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) (object) MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			string incomeStatementPosts = ProcessRowAttributeUnit.TProcessRowAttribute.GetPosts(ProcessRowAttributeUnit.TProcessRowAttribute.ProcessAccountKind.Default, AuditAppStorageUnit.IncomeStatementVisualRowManager, this.Id);
			string balanceSheetPosts = ProcessRowAttributeUnit.TProcessRowAttribute.GetPosts(ProcessRowAttributeUnit.TProcessRowAttribute.ProcessAccountKind.Default, AuditAppStorageUnit.BalanceSheetVisualRowManager, this.Id);
			if (Elrevia.Delphi.Units.System.WStrCmp(balanceSheetPosts, "") != 0)
			{
				if (Elrevia.Delphi.Units.System.WStrCmp(incomeStatementPosts, "") != 0)
					incomeStatementPosts = incomeStatementPosts + ",";
				incomeStatementPosts = incomeStatementPosts + balanceSheetPosts;
			}
			return incomeStatementPosts;
		}

		public IApplicationProcessList GetApplicationProcessList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => new TApplicationManager(AppStorageUnit, this.Id, this.IsItProcess());
		
		/// <summary>
		/// Finds the navigation form item for the routine description model class in the tree and
		/// returns its owner as the group item. It returns null when the form is absent or its
		/// owner is not an item model.
		/// </summary>
		[TMethod(4U)]
		public static MvNavigationTreeUnit.TItemMd FindGroupMenu(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			MvNavigationTreeUnit.TMvFormItemMd FormItemMd;
			MvNavigationTreeUnit.TItemMd Result = null;
			FormItemMd = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm_FromModelClass(((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).GetTreeModel(true), MvModelUnit.ModelNode.ClassName(TMvRoutineDescription_Model.MvRoutineDescriptionModelFactory.Instance));
			if (FormItemMd != null)
			{
				if (FormItemMd.Owner != null)
				{
					if (FormItemMd.Owner is MvNavigationTreeUnit.TItemMd)
						Result = FormItemMd.Owner as MvNavigationTreeUnit.TItemMd;
				}
			}
			return Result;
		}
		
		[TMethod(4U)]
		public static MvModelUnit.ModelNode GetBaseModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year) => MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(Year) + TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress.GroupString());

		/// <summary>
		/// Every direct child of the year's routine-description node that already has approved-by
		/// data gets the new signature, position and date. Children without it, or a missing node,
		/// are left unchanged.
		/// </summary>
		[TMethod(4U)]
		public static void SetSignAndDate(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear, string aSign, string aPosition, TDateTime aDate)
		{
			int J1;
			int J;
			MvModelUnit.ModelNode Iterator;
			MvModelUnit.ModelNode Routinedescription = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + "routine-description"));
			if (Routinedescription != null)
			{
				J1 = 0;
				J = Routinedescription.ModelCount() - 1;
				int Local1 = J1;
				if (J >= Local1)
				{
					J++;
					do
					{
						Iterator = Routinedescription.GetModel(Local1);
						if (SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(Iterator))
							SignatureFrameUnit.TSignatureFrame.UpdateApprovedBy(Iterator, aSign, aPosition, aDate);
						++Local1;
					}
					while (!(Local1 == J));
				}
			}
		}

		[Browsable(false)]
		public bool HasWorkpaperConnection => this.GetHasWorkpaperConnection();

		public TMvRoutineDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
		{}
		
		static TMvRoutineDescriptionModel()
		{
			// Forces the unit's class constructor to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (MvRoutineDescriptionUnit.Units.MvRoutineDescriptionUnit).TypeHandle);
		}

		[TIdentifier("CreateXml")]
		public TMvRoutineDescriptionModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(MvModelUnit.ModelNode.OptionalModelFlag.mCopyFull)] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) : base(ModelElement, FileVersion, ModelFlag)
		{}
	}
}
