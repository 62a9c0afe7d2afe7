/*
 * Hosts the key-ratio summary review screen, which has a top panel frame and a key-ratio frame
 * bound to one model view. InitGui stores the storage unit and form data and creates both child
 * frames inside their host controls. It then calls Init to bind the view and size the panels, and
 * applies the default colour scheme last. GetHelpId asks the country-specific settings for a help
 * id and falls back to a fixed one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace MvKeyRatioSummaryReviewViewUnit
{
  [TUnitName("MvKeyRatioSummaryReviewViewUnit")]
  public partial class TMvKeyRatioSummaryReviewFrame : TFrame, AuditMvViewUnit.IAuditViewGui
  {
    public TScrollBox BottomScrollBox;
    public MvViewUnit.TView KeyRatioSummaryReviewModelView;
    public TPanel MainTopPanel;
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel FFormData;
    internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
    internal KeyRatioFrameUnit.TKeyRatio_Frame KeyRatioPanelFrame;
    /// <summary>
    /// Must run after InitGui has set FAppStorageUnit and FFormData and created TopPanel_Frame and
    /// KeyRatioPanelFrame, because every step here uses them.
    /// </summary>
    internal void Init()
    {
      KeyRatioSummaryReviewModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
      // The view is rooted at the address of the key-ratio summary model, and both child frames
      // read through this view.
      KeyRatioSummaryReviewModelView.BaseAddress = FFormData.GetKeyRatioSummaryModel().GetAddress().GetAsString();
      // The top panel frame's Init returns the height it needs, and that height sizes the host
      // panel.
      this.MainTopPanel.Height = this.TopPanel_Frame.Init(this.FAppStorageUnit, this.KeyRatioSummaryReviewModelView.GetModel(""), true);
      this.TopPanel_Frame.Align = TAlign.alClient;
      this.KeyRatioPanelFrame.Parent = this.BottomScrollBox;
      this.KeyRatioPanelFrame.Init(this.FAppStorageUnit, this.KeyRatioSummaryReviewModelView, true);
      // The scroll range is set to the key-ratio frame's height so the scroll box can reach all of
      // that frame.
      this.BottomScrollBox.VertScrollBar.Range = this.KeyRatioPanelFrame.Height;
    }

    public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
    {
      this.FAppStorageUnit = AppStorageUnit;
      this.FFormData = (MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel) AuditFormMd;
      this.TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this.MainTopPanel);
      this.KeyRatioPanelFrame = new KeyRatioFrameUnit.TKeyRatio_Frame(this.BottomScrollBox);
      this.Init();
      this.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      this.MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
      this.BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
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
      if (((AuditStorageUnit.TAuditStorageUnit) this.FAppStorageUnit).CountrySpecific.GetFormHelpId(this.FFormData, TControl.ClassName((TControl.MetaTControl)(object)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvKeyRatioSummaryReviewFrame.KeyRatioFrameClassMarker)), 0, out HelpId))
        return HelpId;
      else
        return "ErrorNotationSummary_MONITOR";
    }

    public TMvKeyRatioSummaryReviewFrame(Component AOwner)
      : base(AOwner)
    {
      CreateControls();
    }
  }
}
