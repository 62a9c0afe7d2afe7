/*
 * Hosts the planning screen for evaluating internal control, with a top panel frame and memos
 * bound to one planning model view. InitGui stores the storage unit and form data, roots the view
 * at the planning model's address and fits the top panel to the height its frame asks for.
 * Double-clicking the evaluation memo opens a modal editor and writes the edited text back only if
 * the editor confirms. GetHelpId asks the country-specific settings for a help id and falls back
 * to a fixed one.
 */
using System.Drawing;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace MvPlanning_EvaluationOfInternalControlViewUnit
{
  [TUnitName("MvPlanning_EvaluationOfInternalControlViewUnit")]
  public partial class TMvPlanning_EvaluationOfInternalControlFrame : TFrame, AuditMvViewUnit.IAuditViewGui
  {
    public TScrollBox BottomScrollBox;
    public TPanel BottomPanel;
    public TScrollBox ScrollBox1;
    public TLabel Label1;
    public TLabel Label2;
    public TShape Shape1;
    public TShape Shape2;
    public TLabel Label4;
    public TShape Shape4;
    public MvModelViewControlsUnit.TMvLinkLabel MvLinkLabel1;
    public MvModelViewControlsUnit.TMvMemo MvMemo1;
    public MvModelViewControlsUnit.TMvMemo InternalControlTextMvMemo;
    public TMemo EvalOfInternalControlMemo;
    public TPanel MainTopPanel;
    public MvViewUnit.TView PlanningModelView;
    public TShape Shape3;
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal MvPlanningUnit.TMvEvalOfInternalControlPlanningModel FFormData;
    internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
    internal void FetchConclusionFromInternalControlButtonClick(object Sender)
    {
    }

    /// <summary>
    /// The handler works on the memo that raised the event, so it must only be wired to a TMemo.
    /// </summary>
    internal void EvalOfInternalControlMemoDblClick(object Sender)
    {
      TMemo Sender_ = (TMemo) Sender;
      string text = Sender_.Text;
      MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode formType = MvMemoEditFormUnit.TMvMemoEditForm.MemoEditMode.MemoEditStandard;
      int allowOverrideDataInModel;
      if (!Sender_.ReadOnly && Sender_.Enabled)
        allowOverrideDataInModel = 0;
      else
        allowOverrideDataInModel = 1;
      // CreateModal edits a local copy of the text through ref, and the memo takes the new text
      // only when CreateModal returns true.
      if (MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(formType, allowOverrideDataInModel != 0, ref text))
        Sender_.Text = text;
    }

    public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
    {
      this.FAppStorageUnit = AppStorageUnit;
      this.FFormData = (MvPlanningUnit.TMvEvalOfInternalControlPlanningModel) AuditFormMd;
      this.PlanningModelView.ModelManager = (this.FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
      // The view is rooted at the planning model's address rather than at the form data itself.
      this.PlanningModelView.BaseAddress = this.FFormData.GetPlanningModel().GetAddress().GetAsString();
      this.TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this.MainTopPanel);
      // The evaluation memo is shown in the default scheme's disabled colour.
      this.EvalOfInternalControlMemo.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      // ModelManager and BaseAddress are set first because GetModel needs both. The height
      // returned by the top panel frame's Init sizes the host panel.
      this.MainTopPanel.Height = this.TopPanel_Frame.Init(this.FAppStorageUnit, this.PlanningModelView.GetModel(""), true);
      this.TopPanel_Frame.Align = TAlign.alClient;
      this.SelectFirst();
    }

    public void DoneGui()
    {
    }

    /// <summary>
    /// Uses the help id found for this form data and frame class when the lookup succeeds;
    /// otherwise it returns the fixed default.
    /// </summary>
    public string GetHelpId()
    {
      string HelpId;
      if (((AuditStorageUnit.TAuditStorageUnit) this.FAppStorageUnit).CountrySpecific.GetFormHelpId(this.FFormData, TControl.ClassName((TControl.MetaTControl)(object)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvPlanning_EvaluationOfInternalControlFrame.EvalFrameClassMarker)), 0, out HelpId))
        return HelpId;
      else
        return "EvalOfInternalControlPlanning_MONITOR";
    }

    public TMvPlanning_EvaluationOfInternalControlFrame(Component AOwner)
      : base(AOwner)
    {
      CreateControls();
    }
  }
}
