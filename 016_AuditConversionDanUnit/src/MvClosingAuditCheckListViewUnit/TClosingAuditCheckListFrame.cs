/*
 * Shows a closing-audit checklist page as a frame that plugs into the audit view interface.
 * InitGui must run first: it stores the storage unit and the form model, binds the view to the
 * model manager at the model's address, and builds a top panel frame and a checklist frame inside
 * the design-time panels. GetHelpId depends on both stored fields. It first asks the
 * country-specific part of storage for a help id and otherwise picks a fixed id from the model's
 * runtime type.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using ColorStyleUnit;
using CheckListFrameUnit;


namespace MvClosingAuditCheckListViewUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("MvClosingAuditCheckListViewUnit")]
	public partial class TClosingAuditCheckListFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public Elrevia.Vcl.TScrollBox BottomScrollBox;
		public Elrevia.Vcl.TPanel CheckListPanel;
		public Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
		public Elrevia.Vcl.TMenuItem Restoreallquestions1;
		public MvViewUnit.TView ClosingAuditCheckListView;
		public Elrevia.Vcl.TPanel MainTopPanel;
		/// <summary>
		/// Set by InitGui. Later code casts it to TAuditStorageUnit, so it must hold that type or a
		/// subclass of it.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// The model passed to InitGui. GetHelpId reads both its runtime type and its Id.
		/// </summary>
		internal MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal CheckListFrameUnit.TCheckListFrame CheckListFrame;
		/// <summary>
		/// ParentGui is not read. The checklist frame is aligned to fill its panel before the top
		/// panel is sized, and it is initialised last, after the colours are set.
		/// </summary>
		public void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			// This is a hard cast. It throws InvalidCastException if AuditFormMd is not a
			// closing-audit checklist model, and AppStorageUnit gets the same kind of cast on the
			// next line.
			FFormData = (MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel) AuditFormMd;
			ClosingAuditCheckListView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).ModelManager;
			ClosingAuditCheckListView.BaseAddress = FFormData.GetAddress().GetAsString();
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
			CheckListFrame = new CheckListFrameUnit.TCheckListFrame(CheckListPanel);
			CheckListFrame.Align = Elrevia.Vcl.TAlign.alClient;
			// TopPanel_Frame.Init returns the height the top panel needs, and MainTopPanel takes
			// that height. The empty path asks for the view's own model at BaseAddress.
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, ClosingAuditCheckListView.GetModel(""), true);
			MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
			BottomScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			// The checklist shows only the Yes, No and N/A answer columns, and the empty string is
			// passed as the last argument.
			CheckListFrame.Init(FAppStorageUnit, ClosingAuditCheckListView, TCeckListColumnSet.clcYes | TCeckListColumnSet.clcNo | TCeckListColumnSet.clcNa, "");
		}

		public void DoneGui()
		{
		}

		/// <summary>
		/// The help id is resolved the first time one of the steps matches. If no step matches, the
		/// method returns null.
		/// </summary>
		public string GetHelpId()
		{
			string GetHelpId = default(string);
			string HelpId = default(string);
			// The country-specific lookup wins whenever it returns true. After that, the type
			// checks run in the order written, and the first one that matches decides the id. An
			// evaluation model whose Id is exactly "communication" (compared ordinally, so
			// case-sensitive) gets the communication help id rather than the evaluation one.
			if (((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, Elrevia.Vcl.TControl.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject((object) this) as TClosingAuditCheckListFrame.ClosingAuditCheckListFrameClassRef), 0, out HelpId))
				GetHelpId = HelpId;
			else if (FFormData is MvClosingAuditCheckListUnit.TMvBookkeepingCACheckListModel)
				GetHelpId = "BookkeepingCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvMoneyCACheckListModel)
				GetHelpId = "MoneyLaunderingCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvUsingCACheckListModel)
				GetHelpId = "UsingOthersWorkCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvEventCACheckListModel)
				GetHelpId = "EventAfterBalanceSheetDayWorkCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvEvaluationCACheckListModel)
				if (string.CompareOrdinal(FFormData.Id, "communication") == 0)
					GetHelpId = "CommunicationCACheckList_MONITOR";
				else
					GetHelpId = "EvaluationOfIrregularityCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvCommunicationCACheckListModel)
				GetHelpId = "CommunicationCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvRelatedCACheckListModel)
				GetHelpId = "RelatedPartyCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvServiceCACheckListModel)
				GetHelpId = "ServiceOrganisationCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvGoingCACheckListModel)
				GetHelpId = "GoingOnConcernCACheckList_MONITOR";
			else if (FFormData is MvClosingAuditCheckListUnit.TMvStatementCACheckListModel)
				GetHelpId = "StatementFromBoardCACheckList_MONITOR";
			// If the country lookup fails and none of the listed model types match, this is still
			// default(string), which is null.
			return GetHelpId;
		}

		static TClosingAuditCheckListFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvClosingAuditCheckListViewUnit.Units.MvClosingAuditCheckListViewUnit).TypeHandle);
		}

		public TClosingAuditCheckListFrame(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
	}
}
