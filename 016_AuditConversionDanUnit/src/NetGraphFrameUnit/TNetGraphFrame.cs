/*
 * Renders a graph from a data carrier into GraphImage. Assigning DataCarrier immediately restyles
 * the carrier, draws it with a GraphModule to a temporary PNG, loads that file into the image and
 * deletes it. The ShowButtons and ShowAdvancedButton properties toggle the button panel and the
 * advanced-dialog action. The single-subscriber OnClose event stores one handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditBasicUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphModuleBaseUnit;
using CyveviaSystemUtils;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace NetGraphFrameUnit
{
  // Implementation of frame TNetGraphFrame implemented in unit NetGraphFrameUnit
  [TUnitName("NetGraphFrameUnit")]
  public partial class TNetGraphFrame: TFrame
  {
    public TPanel ButtonPanel;
    public TBevel Bevel2;
    public TButton OKButton;
    public TButton HelpButton;
    public TButton SaveButton;
    public TButton AdvancedButton;
    public TButton CopyButton;
    public TActionList ActionList;
    public TAction AdvancedDlgAction;
    public TAction CopyAction;
    public TAction SaveAction;
    public TAction CloseAction;
    public TAction HelpAction;
    public TPopupMenu PopupMenu;
    public TMenuItem CopyAction1;
    public TMenuItem Save1;
    public TMenuItem N1;
    public TMenuItem Advanced1;
    public TSavePictureDialog SavePictureDialog;
    public TImage GraphImage;
    internal TDataCarrierForGraph FDataCarrier;
    internal TNotifyEvent FOnClose;
    internal string FHelpTopicId;
    internal void SetDataCarrier([In] TDataCarrierForGraph Value)
    {
      // Every assignment redraws the image at once, so the frame's controls must already exist.
      FDataCarrier = Value;
      FillTheChartWithDataFromCarrier();
    }
    internal void FillTheChartWithDataFromCarrier()
    {
      string TempFileName1 = null;
      GraphModule TempGraphModule;
      // A null carrier is stored but leaves the current picture untouched.
      if (FDataCarrier != null) {
        TempGraphModule = new GraphModule();
        TempGraphModule.Init();
        // Converts the image size to 96-DPI units. A 300-pixel-wide image at 144 pixels per inch
        // gives 300 / 144 * 96 = 200.
        DataCarrier.GraphWidth = (int) Math.Round((double) GraphImage.Width / Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch * 96);
        DataCarrier.GraphHeight = (int) Math.Round((double) GraphImage.Height / Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch * 96);
        // These settings change the caller's carrier object itself, so the caller sees the legend
        // off, black titles and the 12-point font afterwards.
        DataCarrier.ShowLegend = false;
        DataCarrier.TitleColor = System.Drawing.Color.Black;
        DataCarrier.TitleColorTo = System.Drawing.Color.Black;
        DataCarrier.GraphTitleFont = new Font("Times New Roman", 12);
        TempGraphModule.SetDataCarrier(DataCarrier, true);
        try {
          // A GUID file name in the temp folder keeps concurrent renders from overwriting each
          // other's PNG.
          TempFileName1 = SysUtils.IncludeTrailingBackslash(TFileUtils.GetTempPath()) + TAuditBasic.CreateGUID(true) + ".png";
          TempGraphModule.GetGraphAsFile(TempFileName1);
          GraphImage.Picture.LoadFromFile(TempFileName1);
        }
        finally {
          // Runs even when rendering or loading fails, so the temporary file is removed in both
          // cases.
          SysUtils.DeleteFile(TempFileName1);
        }
      }
    }
    public string GetHelpTopicId() => FHelpTopicId;
    public bool GetShowAdvancedButton()
    {
      bool result = false;
      // Reports true only when both the action and the whole button panel are visible. The setter
      // changes only the action, so after hiding the panel this reads false regardless.
      result = AdvancedDlgAction.Visible && ButtonPanel.Visible;
      return result;
    }
    public bool GetShowButtons() => ButtonPanel.Visible;
    public void SetHelpTopicId([In] string Value) => FHelpTopicId = Value;
    public void SetShowAdvancedButton([In] bool Value) => AdvancedDlgAction.Visible = Value;
    public void SetShowButtons([In] bool Value) => ButtonPanel.Visible = Value;
    [Browsable(false)]
    public TDataCarrierForGraph DataCarrier {
      get => FDataCarrier;
      [param: In]
      set => SetDataCarrier(value);
    }
    [Browsable(false)]
    public bool ShowButtons {
      get => GetShowButtons();
      [param: In]
      set => SetShowButtons(value);
    }
    [Browsable(false)]
    public bool ShowAdvancedButton {
      get => GetShowAdvancedButton();
      [param: In]
      set => SetShowAdvancedButton(value);
    }
    [Browsable(false)]
    public string HelpTopicId {
      get => GetHelpTopicId();
      [param: In]
      set => SetHelpTopicId(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClose() => FOnClose;
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClose(TNotifyEvent Value) => FOnClose = Value;
    [Browsable(false)]
    public event TNotifyEvent OnClose {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        // Only one handler is kept: adding replaces any previous handler.
        set_OnClose(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        // Removing clears the handler whatever delegate is passed in.
        set_OnClose(null);
      }
    }
    static TNetGraphFrame() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NetGraphFrameUnit).TypeHandle);
    public TNetGraphFrame(Component AOwner): base(AOwner)
    {
      // Creates the child controls before any property, such as DataCarrier, touches GraphImage or
      // ButtonPanel.
      CreateControls();
    }
  }
}
