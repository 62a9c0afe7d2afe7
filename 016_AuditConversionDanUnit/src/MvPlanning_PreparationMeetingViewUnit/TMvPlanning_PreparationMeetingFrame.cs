/*
 * A planning page frame that shows a top panel, a significant-events area and a conclusion area,
 * each with a memo and include checkboxes, all bound to the planning model through
 * PlanningModelView. InitGui must run first: it stores the storage unit and the page model,
 * connects the view, and sets up the top panel and checkbox captions. It then rewires the
 * significant area when the page has its own text, hides checkboxes whose model node is missing,
 * and calls Init. Init builds the checklist frame only when the page has a checklist node, and
 * UseSignificantCheckListMvCheckBoxClick then chooses between memo and checklist and sizes the
 * panel.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using MvCommentAcUnit;
using MvModelViewControlsUnit;
using MvModelViewUnit;
using MvModelUnit;
using MvMvcUnit;
using MvMvcViewUnit;
using MvPlanningUnit;
using MvPlanning_PreparationMeetingViewUnit.Units;
using MvViewUnit;
using BaseAppStorageUnit;
using AuditMvViewUnit;
using ControlUtilsUnit;
using ColorStyleUnit;
using CompDataUnit;
using AuditStorageUnit;
using TopPanelFrameUnit;
using CalcDataUnit;
using GenericCheckListFrameUnit;
using GenericCheckListRowUnit;
using EmailUnit;
using InnerControlsUnit;
using MvViewBasicUnit;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using static ControlUtilsUnit.TCtrlUtils;

namespace MvPlanning_PreparationMeetingViewUnit
{
    [TUnitName("MvPlanning_PreparationMeetingViewUnit")]
    public partial class TMvPlanning_PreparationMeetingFrame : TFrame, AuditMvViewUnit.IAuditViewGui
    {
        public Elrevia.Vcl.TScrollBox BottomScrollBox;
        public Elrevia.Vcl.TPanel BottomPanel;
        public Elrevia.Vcl.TScrollBox ScrollBox1;
        public Elrevia.Vcl.TPanel SignificantPanel;
        public Elrevia.Vcl.TShape Shape1;
        public Elrevia.Vcl.TLabel SignificantLabel;
        public TMvMemo SignificantMvMemo;
        public TMvCheckBox Print_to_PM_Significant_MvCheckBox;
        public TMvCheckBox AddToLetter_Significant_MvCheckBox;
        public Elrevia.Vcl.TPanel ConclusionPanel;
        public Elrevia.Vcl.TShape Shape2;
        public Elrevia.Vcl.TLabel ConclusionLabel;
        public TMvMemo ConclusionMvMemo;
        public TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public TMvCheckBox AddToLetter_Conclusion_MvCheckBox;
        public Elrevia.Vcl.TPanel MainTopPanel;
        public TView PlanningModelView;
        public Elrevia.Vcl.TPanel Panel7;
        public TMvCheckBox UseSignificantCheckListMvCheckBox;
        public TMvCheckBox AddToModified_Significant_MvCheckBox;
        public TMvCheckBox AddToMidified_Conclusion_MvCheckBox;
        /// <summary>
        /// Last scale factor set by ChangeScale; InitGui resets it to 1.
        /// </summary>
        internal double FScaleRatio;
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        /// <summary>
        /// The page model given to InitGui; Init and the checkbox hiding look up nodes in it.
        /// </summary>
        internal MvPlanningUnit.TMvPlanningModel FFormData;
        internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
        /// <summary>
        /// Null until Init finds a checklist node; the click handler treats null as no checklist.
        /// </summary>
        internal GenericCheckListFrameUnit.TGenericCheckListFrame FSignificantCheckList;
        /// <summary>
        /// Shows either the free-text memo or the checklist, never both (the memo only on a page with no checklist).
        /// </summary>
        public void UseSignificantCheckListMvCheckBoxClick(Object Sender)
        {
            // When the memo is hidden the checklist exists, so the height line below never reads a
            // null checklist.
            SignificantMvMemo.Visible = !(UseSignificantCheckListMvCheckBox.Checked) || ReferenceEquals(FSignificantCheckList, null);
            if (!(ReferenceEquals(FSignificantCheckList, null)))
                FSignificantCheckList.Visible = UseSignificantCheckListMvCheckBox.Checked;
            // The panel gets memo height plus 55 for the label and checkboxes, or the checklist
            // height.
            SignificantPanel.Height = SignificantMvMemo.Visible ? SignificantMvMemo.Height + 55 : FSignificantCheckList.Height;
        }

        protected internal override void ChangeScale(int M, int D)
        {
            // For example, M = 144 and D = 96 gives 1.5, while D = 0 gives infinity or NaN and
            // raises OverflowException before anything is scaled.
            double ratio = (double)M / D;
            if (double.IsNaN(ratio) || double.IsInfinity(ratio))
                throw new OverflowException();
            FScaleRatio = ratio;
            base.ChangeScale(M, D);
            // The checklist's endless control width is set from the memo width, read after the
            // base call.
            if (!(ReferenceEquals(FSignificantCheckList, null)))
                TCtrlUtils.UpdateEndlessControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, FSignificantCheckList.ChecklistMvEndless, SignificantMvMemo.Width, 0);
        }

        public void Init()
        {
            // A page with no checklist (the events and observations pages) shows only the memo.
            if (FFormData.FindModel("significant-checklist", false) == null)
            {
                // With no checklist the memo stays visible and the panel takes the memo height
                // plus 55.
                UseSignificantCheckListMvCheckBoxClick(null);
                return;
            }
            object checkList = FSignificantCheckList;
            // Any checklist from an earlier Init is freed first, so calling Init again replaces it
            // rather than adding a second one.
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref checkList);
            FSignificantCheckList = checkList as TGenericCheckListFrame;
            FSignificantCheckList = new TGenericCheckListFrame(this);
            FSignificantCheckList.Align = TAlign.alTop;
            FSignificantCheckList.Name = "SignificantCheckListFrame";
            FSignificantCheckList.Parent = SignificantPanel;
            FSignificantCheckList.Top = SignificantMvMemo.Top;
            FSignificantCheckList.Left = SignificantMvMemo.Left + 10;
            // The checklist starts 50 taller than the memo, a different margin from the 55 the
            // click handler adds for the memo.
            FSignificantCheckList.Height = SignificantMvMemo.Height + 50;
            FSignificantCheckList.Width = 850;
            TCtrlUtils.UpdateEndlessControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, FSignificantCheckList.ChecklistMvEndless, SignificantMvMemo.Width, 0);
            // The checklist binds to the "significant-checklist" node through the same view as the
            // memos.
            FSignificantCheckList.Init(FAppStorageUnit, PlanningModelView, false, "significant-checklist", false, "");
            // Runs after the checklist is built, so its visibility and the panel height match the
            // current checkbox state.
            UseSignificantCheckListMvCheckBoxClick(null);
        }

        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            // Starts from an unscaled state with no checklist; Init builds the checklist later if
            // the node exists.
            FScaleRatio = 1D;
            FSignificantCheckList = null;
            FAppStorageUnit = AppStorageUnit;
            // The caller must pass a planning page: the preparation meeting or an events and observations page.
            FFormData = (MvPlanningUnit.TMvPlanningModel)(object)AuditFormMd;
            // The view takes its model manager from the storage unit, used as an audit storage
            // unit, and its base address from the page model's address.
            PlanningModelView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
            PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
            // The top panel's Init returns the height it needs, and that height sizes
            // MainTopPanel.
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
            TopPanel_Frame.Align = TAlign.alClient;
            SelectFirst();
            BottomPanel.ParentBackground = false;
            BottomPanel.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            TCompData.SetCbCaption(Print_to_PM_Significant_MvCheckBox, AddToLetter_Significant_MvCheckBox, AddToModified_Significant_MvCheckBox);
            // The third checkbox in each area shows only when
            // TCompData.GetShowThirdCBAddToModified returns true.
            AddToModified_Significant_MvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
            TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToMidified_Conclusion_MvCheckBox);
            AddToMidified_Conclusion_MvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
            // The events and observations pages (TAuditConversionDan.Conversion2013_1To2016_1 turned their significant events text into
            // "own-text" and added "editnotes", whether their printout prints the own text or last year's texts)
            // show their own text and its flag where the significant events are, and only the add-to flags they have.
            if (FFormData.FindModel("own-text", false) != null)
            {
                SignificantLabel.Caption = "Egen tekst";
                SignificantMvMemo.Address = "own-text";
                SignificantMvMemo.ReconnectToView(PlanningModelView);
                UseSignificantCheckListMvCheckBox.Caption = "Udskriv egen tekst";
                UseSignificantCheckListMvCheckBox.Address = "editnotes";
                UseSignificantCheckListMvCheckBox.ReconnectToView(PlanningModelView);
            }
            // A checkbox stays visible only if it was already visible and its address resolves in
            // the page model. A third checkbox hidden above therefore stays hidden, and pages that
            // lack some flags hide those boxes.
            foreach (TMvCheckBox CheckBox in new[] { Print_to_PM_Significant_MvCheckBox, AddToLetter_Significant_MvCheckBox, AddToModified_Significant_MvCheckBox, Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToMidified_Conclusion_MvCheckBox })
                CheckBox.Visible = CheckBox.Visible && (FFormData.FindModel(CheckBox.Address, false) != null);
            // Init runs last because it needs FFormData, the connected view and the rewired memo.
            Init();
        }

        public void DoneGui()
        {
        }

        public String GetHelpId()
        {
            string fvResult;
            // The help id is looked up by the page model and this frame's class name; when the
            // lookup returns false, a fixed id is used.
            if (((AuditStorageUnit.TAuditStorageUnit)(object)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, TControl.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FrameClassRef), 0, out fvResult))
                return fvResult;
            else
                return "Planeringsm\u00f6te";
        }
        static TMvPlanning_PreparationMeetingFrame()
        {
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanning_PreparationMeetingViewUnit.Units.MvPlanning_PreparationMeetingViewUnit).TypeHandle);
            }
        }
        public TMvPlanning_PreparationMeetingFrame(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // Creates the child controls, so the label captions can be read right after
            // construction, which the report methods rely on.
            CreateControls();
        }
    }
}
