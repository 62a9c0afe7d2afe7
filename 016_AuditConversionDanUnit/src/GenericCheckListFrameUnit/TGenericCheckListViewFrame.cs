// The view of a generic checklist page (TGenericCheckListModel; the view unit is not in the tree, the help id
// cGenericCheckListViewFrame_HelpId names it): the page's top panel and, below it, the checklist frame of the tree
// (TGenericCheckListFrame.Init on the page's view: the checklist, its note and conclusion).
using Elrevia.Delphi;
using Elrevia.Vcl;
using ColorStyleUnit;

namespace GenericCheckListFrameUnit
{
	[TUnitName("GenericCheckListFrameUnit")]
	public partial class TGenericCheckListViewFrame : TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public TPanel MainTopPanel;
		public TScrollBox BottomScrollBox;
		public MvViewUnit.TView CheckListView;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal GenericCheckListDocumentUnit.TGenericCheckListModel FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal TGenericCheckListFrame CheckListFrame;

		public TGenericCheckListViewFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

		/// <summary>The view's model manager and base address are set before the top panel and the checklist frame read
		/// the page's models through it.</summary>
		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			FFormData = (GenericCheckListDocumentUnit.TGenericCheckListModel)AuditFormMd;
			CheckListView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
			CheckListView.BaseAddress = FFormData.GetAddress().GetAsString();
			MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BottomScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, CheckListView.GetModel(""), true);
			CheckListFrame.Init(FAppStorageUnit, CheckListView, false, "", false, FFormData.Id);
		}

		public void DoneGui()
		{
		}

		/// <summary>The country's help id for the page when it has one, else the view's own.</summary>
		public string GetHelpId()
		{
			string Result;
			if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out Result))
				return Result;
			return global::AuditStrings.Units.AuditStrings.cGenericCheckListViewFrame_HelpId;
		}
	}
}
