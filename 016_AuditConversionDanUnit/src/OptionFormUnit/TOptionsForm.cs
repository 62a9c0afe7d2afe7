/*
 * Shows a modal options dialog that copies settings from the options singleton and several global
 * managers into its controls, lets the user edit them, and writes them back only when the dialog
 * closes with modal result 1. The static Execute builds the form and fills the controls through
 * SetKlientCheckboxes, Fill_FileNameComposerComboBox and the path list. It then shows the form,
 * and on acceptance it calls GetInfoFrom_FileNameComposerComboBox, SetKlientEnvironment and the
 * option setters before freeing it. The event handlers keep dependent controls enabled in step
 * with their checkboxes and limit resizing to sizes captured in FormShow. They also undo
 * working-mode choices while audit storage units are open. Two guard flags, FReadingTigerOptions
 * and FUpdatingAllowNetwork, stop handlers from reacting to changes the code makes itself.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using EditPathDlgUnit;
using FileNameComposerUnit;
using HelpSystemUnit;
using LabeledLine;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using CyveviaSystemTypes;
using OptionsUnit;
using SimpleCheckoutTypesUnit;
using tiTigerConnectionUnit;
using tiTigerUtilsUnit;
using YearConvTaskDialog;
using static AuditAppUnit.Units.AuditAppUnit;
using static Elrevia.Vcl.Units.Forms;
using static tiTigerConnectionUnit.Units.tiTigerConnectionUnit;



namespace OptionFormUnit
{
  [TUnitNameAttribute("OptionFormUnit")]
  
  public partial class TOptionsForm : TForm
  {
    public TButton CancelButton;
    public TButton OKButton;
    public TButton HelpButton;
    public TPageControl OptionPageControl;
    public TTabSheet CommonTabSheet;
    public TLabel ShowLatestFilesLabel;
    public TLabel MakeAutoSaveLabel;
    public TCheckBox MakeAutoSaveCheckBox;
    public TCheckBox ShowLatestFilesCheckBox;
    public TCheckBox MakeBackupAtSaveCheckBox;
    public TEdit MakeAutoSaveTimeEdit;
    public TUpDown MakeAutoSaveTimeUpDown;
    public TEdit NumberOfLatestFilesEdit;
    public TUpDown NumberOfLatestFilesUpDown;
    public TTabSheet PathsTabSheet;
    public TListView PathsListView;
    public TButton EditPathButton;
    public TButton MakeDialogWiderButton;
    public TButton GiveDialogNormalWidthButton;
    public TRadioButton SequennceRadioButton1;
    public TRadioButton SequennceRadioButton2;
    public TCheckBox ChangeFontCheckBox;
    public TLabeledLine CommonOptionsLabeledLine;
    public TLabeledLine SaveLabeledLine;
    public TLabeledLine LabeledLine2;
    public TLabel Label10;
    public TLabel Label11;
    public TLabeledLine LabeledLine6;
    public TCheckBox Color_CheckBox;
    public TLabel RubbishLabel;
    public TCheckBox ActivateRevContCheckBox1;
    public TLabeledLine LabeledLine1;
    public TEdit UpdateTimerEdit;
    public TUpDown UpdateTimerUpDown;
    public TLabel Label1;
    public TLabel Label2;
    public TPanel InternetConnectionPanel;
    public InternetSettingsFrameUnit.TInternetSettingsFrame InternetSettingsFrame;
    public TTabSheet InternetTabSheet;
    public TLabeledLine LabeledLine3;
    public TCheckBox CheckForUpdatesAtStartupCheckBox;
    public TCheckBox AskBeforeCheckForUpdatesAtStartupCheckBox;
    public TCheckBox ShowLargeToolbarCheckBox;
    public TLabeledLine LabeledLine5;
    public TCheckBox HelpPrintCheckBox;
    public TCheckBox PrintGraphsCheckBox;
    public TCheckBox PrintPageBreakCheckBox;
    public TCheckBox PrintAccountSpecCheckBox;
    public TCheckBox IncludeHelpTextWorkpaper_CheckBox;
    public TPanel ClientPanel;
    public TLabeledLine WayOfWorkingLabeledLine;
    public TPanel Panel1;
    public TRadioButton ClientNetRadioButton;
    public TRadioButton ClientLocalRadioButton;
    public TRadioButton NormalFileHandlingRadioButton;
    public TRadioButton UseClientDBRadioButton;
    public TRadioButton UseNetworkChechOutRadioButton;
    public TPanel Panel3;
    public TLabel SimpleCheckoutUserNameLabel;
    public TRadioButton NetworkCheckOutRadioButton;
    public TRadioButton LocalCheckOutRadioButton;
    public TEdit SimpleCheckoutUserNameEdit;
    public TStatusBar ResizeSymbolStatusBar;
    public TPanel ResizeSymbolPanel;
    public TPanel ResizeSymbolPanel2;
    public TCheckBox AllowNetworkCheckBox;
    public TTabSheet ConvertTabSheet;
    public TPanel ConvertPanel;
    public TLabeledLine LabeledLine7;
    public TCheckBox LongFilenameCheckBox;
    public TCheckBox BackupCheckBox;
    public TLabel Label3;
    public TPanel Panel2;
    public TCheckBox PrintFooterCheckBox;
    public TComboBox FileNameComposerComboBox;
    public TCheckListBox YearConv_CheckListBox;
    public TMemo Explanation_Memo;
    public TLabeledLine LabeledLine4;
    public TPanel TransferPanel;
    public TCheckBox MultYearTransferCheckBox;
    public TLabeledLine LabeledLine8;

    /// <summary>
    /// True while SetKlientCheckboxes sets the mode radio buttons from the current state, so the
    /// radio click handlers skip their checks and enabling logic during that time.
    /// </summary>
    internal bool FReadingTigerOptions;
    /// <summary>
    /// Height captured in FormShow minus 150 pixels; FormConstrainedResize uses it as both minimum
    /// and maximum height, so the dialog can only be resized horizontally.
    /// </summary>
    internal int FMaxAndMinHeight;
    /// <summary>
    /// Width captured in FormShow; it is the minimum width, the maximum width on every page except
    /// the paths page, and the width restored by the normal-width button and on page changes.
    /// </summary>
    internal int FMinWidth;
    /// <summary>
    /// Caption of the path row last reported by the list view's select event; EditPathButtonClick
    /// compares it against the client folder name.
    /// </summary>
    internal string FPathsListViewsSelectedItemsCaption;
    /// <summary>
    /// Set while code, not the user, changes AllowNetworkCheckBox, so AllowNetworkCheckBoxClick
    /// neither writes the settings file nor flips the box again.
    /// </summary>
    internal bool FUpdatingAllowNetwork;
    /// <summary>
    /// Set by Execute from the active storage unit's IsBureauFile, or from IsBureauUsed when no
    /// unit is active; together with IsBureauUsed it forces and locks the backup-at-save checkbox.
    /// </summary>
    internal Boolean Flag;

    public bool UseAccessLevelCheckBoxRecursive;

    public TOptionsForm(Component AOwner) : base(AOwner)
    {
    }

    [TIdentifierAttribute("CreateNew")]
    public TOptionsForm(Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = 0) : base(AOwner, Dummy, CreateOption)
    {
    }

    #region Event handlers

    /// <summary>
    /// The dialog always opens on the common page, whatever page was active at design time.
    /// </summary>
    public void FormCreate(object Sender)
    {
      OptionPageControl.ActivePage = CommonTabSheet;
    }

    public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
    {
      // F1 with no modifier keys gives the same page-dependent help as the help button.
      if (Key == Elrevia.Vcl.Units.Windows.VK_F1 && Shift == default(TShiftState))
        HelpButtonClick(Sender);
    }

    public void FormShow(object Sender)
    {
      // The simple checkout controls are shown only when the application uses simple checkout;
      // their enabled state is set separately by SetKlientCheckboxes and
      // NormalFileHandlingRadioButtonClick.
      UseNetworkChechOutRadioButton.Visible = AuditApp.GetUseSimpleCheckOut();
      NetworkCheckOutRadioButton.Visible = AuditApp.GetUseSimpleCheckOut();
      LocalCheckOutRadioButton.Visible = AuditApp.GetUseSimpleCheckOut();
      SimpleCheckoutUserNameLabel.Visible = AuditApp.GetUseSimpleCheckOut();
      SimpleCheckoutUserNameEdit.Visible = AuditApp.GetUseSimpleCheckOut();
      // Execute has already loaded the checkbox values, and the click handlers only react to later
      // user clicks, so the dependent controls are synced here once.
      AskBeforeCheckForUpdatesAtStartupCheckBox.Enabled = CheckForUpdatesAtStartupCheckBox.Checked;

      NumberOfLatestFilesEdit.Enabled = ShowLatestFilesCheckBox.Checked;
      NumberOfLatestFilesUpDown.Enabled = NumberOfLatestFilesEdit.Enabled;

      MakeAutoSaveTimeEdit.Enabled = MakeAutoSaveCheckBox.Checked;
      MakeAutoSaveTimeUpDown.Enabled = MakeAutoSaveTimeEdit.Enabled;

      // In demo mode both update options are locked, overriding the enable set just above.
      if (TMEPGlobal.GetInstance().CustomerInfo.DemoActive)
      {
        CheckForUpdatesAtStartupCheckBox.Enabled = false;
        AskBeforeCheckForUpdatesAtStartupCheckBox.Enabled = false;
      }

      // On Vista or later the paths list grows by 30 pixels and the three buttons below it move
      // down by the same amount, staying on one row with EditPathButton.
      if (IsWindowsVistaOrLater())
      {
        int deltaHeight = 30;
        PathsListView.Height = PathsListView.Height + deltaHeight;
        EditPathButton.Top = EditPathButton.Top + deltaHeight;
        MakeDialogWiderButton.Top = EditPathButton.Top;
        GiveDialogNormalWidthButton.Top = EditPathButton.Top;
      }

      // With master settings in use, the edit button is disabled.
      if (TMEPSettings.GetInstance().UseMasterSettings)
      {
        EditPathButton.Enabled = false;
      }

      // Pins the resize-grip status bar and the two grip panels to the bottom-right of the client
      // area; the 12-pixel offsets place each panel beside the status bar rather than over it.
      ResizeSymbolStatusBar.Left = ClientWidth - ResizeSymbolStatusBar.Width;
      ResizeSymbolStatusBar.Top = ClientHeight - ResizeSymbolStatusBar.Height;

      ResizeSymbolPanel.Left = ClientWidth - ResizeSymbolPanel.Width;
      ResizeSymbolPanel.Top = ClientHeight - ResizeSymbolPanel.Height - 12;

      ResizeSymbolPanel2.Left = ClientWidth - ResizeSymbolPanel2.Width - 12;
      ResizeSymbolPanel2.Top = ClientHeight - ResizeSymbolPanel2.Height;

      // Taken after the Vista adjustment so the limits match the shown layout; a form 500 pixels
      // high gives 350 for both height limits.
      FMaxAndMinHeight = Height;
      FMaxAndMinHeight = FMaxAndMinHeight - 150;
      FMinWidth = Width;

      double delta;
      // Only above 96 DPI are the checkbox widths recomputed from their caption text, and the
      // edits, up-downs and labels after them repositioned so nothing overlaps.
      if (Screen.PixelsPerInch > 96)
      {
        // A 5-pixel gap at 96 DPI, scaled by screen DPI; at 144 DPI each gap is Math.Round(5 / 96
        // * 144) = Math.Round(7.5) = 8, since banker's rounding goes to the even neighbour.
        delta = 5;
        TControlCanvas canvas;
        // A temporary canvas bound to each checkbox in turn measures its caption with that
        // control's font; the finally block frees it even if a layout step throws.
        canvas = new TControlCanvas();
        try
        {
          canvas.Control = ShowLatestFilesCheckBox;
          // Width is the system check glyph width scaled from 96 DPI to the screen DPI, plus a
          // small DPI-scaled margin, plus the measured width of the caption text.
          ShowLatestFilesCheckBox.Width = (int)(Math.Round(Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXMENUCHECK) / 96.0 * Screen.PixelsPerInch) + Math.Round(0.041666666666666664 * Screen.PixelsPerInch) + canvas.TextWidth(ShowLatestFilesCheckBox.Caption));

          // Each row is chained left to right: edit after the checkbox plus a gap, up-down flush
          // against the edit, label after the up-down plus a gap.
          NumberOfLatestFilesEdit.Left = (int)(ShowLatestFilesCheckBox.Left + ShowLatestFilesCheckBox.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));
          NumberOfLatestFilesUpDown.Left = NumberOfLatestFilesEdit.Left + NumberOfLatestFilesEdit.Width;
          ShowLatestFilesLabel.Left = (int)(NumberOfLatestFilesUpDown.Left + NumberOfLatestFilesUpDown.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));

          // The timer row is chained from Label1's right edge instead of from a resized checkbox.
          UpdateTimerEdit.Left = (int)(Label1.Left + Label1.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));
          UpdateTimerUpDown.Left = UpdateTimerEdit.Left + UpdateTimerEdit.Width;
          Label2.Left = (int)(UpdateTimerUpDown.Left + UpdateTimerUpDown.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));

          // Rebinding the canvas makes TextWidth measure with MakeAutoSaveCheckBox's font.
          canvas.Control = MakeAutoSaveCheckBox;
          MakeAutoSaveCheckBox.Width = (int)(Math.Round(Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CXMENUCHECK) / 96.0 * Screen.PixelsPerInch) + Math.Round(0.041666666666666664 * Screen.PixelsPerInch) + canvas.TextWidth(MakeAutoSaveCheckBox.Caption));

          MakeAutoSaveTimeEdit.Left = (int)(MakeAutoSaveCheckBox.Left + MakeAutoSaveCheckBox.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));
          MakeAutoSaveTimeUpDown.Left = MakeAutoSaveTimeEdit.Left + MakeAutoSaveTimeEdit.Width;
          MakeAutoSaveLabel.Left = (int)(MakeAutoSaveTimeUpDown.Left + MakeAutoSaveTimeUpDown.Width + Math.Round(delta / 96.0 * Screen.PixelsPerInch));
        }
        finally
        {
          canvas.Free();
        }
      }
    }

    public void FormConstrainedResize(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
    {
      // Height is pinned to FMaxAndMinHeight; width may grow up to 1200 pixels only while the
      // paths page is active and is otherwise fixed at FMinWidth.
      MinWidth = FMinWidth;
      MinHeight = FMaxAndMinHeight;
      MaxWidth = Elrevia.Vcl.Units.Math.IfThen(Equals(OptionPageControl.ActivePage, PathsTabSheet), 1200, FMinWidth);
      MaxHeight = FMaxAndMinHeight;
    }

    public void FormResize(object Sender)
    {
      // The widen button stays enabled only below the 850-pixel target of
      // MakeDialogWiderButtonClick; the normal-width button only while the width differs from
      // FMinWidth.
      MakeDialogWiderButton.Enabled = Width < 850;
      GiveDialogNormalWidthButton.Enabled = !(Width == FMinWidth);
    }

    public void OptionPageControlChanging(object Sender, ref bool AllowChange)
    {
      // Restores the normal width before the page switches, so a width gained on the paths page is
      // not kept on a page whose constraints allow only FMinWidth.
      if (Width != FMinWidth)
        Width = FMinWidth;
    }

    public void PrintAccountSpecCheckBoxClick(object Sender)
    {
    }

    public void PrintPageBreakCheckBoxClick(object Sender)
    {
    }

    public void PrintGraphsCheckBoxClick(object Sender)
    {
    }

    public void HelpPrintCheckBoxClick(object Sender)
    {
    }

    public void MakeAutoSaveCheckBoxClick(object Sender)
    {
      // The time controls follow the checkbox; a zero position becomes 15 because Execute saves
      // the position when autosave is checked, and 0 would be stored as autosave off.
      MakeAutoSaveTimeEdit.Enabled = MakeAutoSaveCheckBox.Checked;
      MakeAutoSaveTimeUpDown.Enabled = MakeAutoSaveTimeEdit.Enabled;
      if (MakeAutoSaveTimeUpDown.Position == 0)
        MakeAutoSaveTimeUpDown.Position = 15;
    }

    public void ShowLatestFilesCheckBoxClick(object Sender)
    {
      // Same pattern as autosave: a zero count becomes 5, since a saved count of 0 reads back as
      // the feature being off.
      NumberOfLatestFilesEdit.Enabled = ShowLatestFilesCheckBox.Checked;
      NumberOfLatestFilesUpDown.Enabled = NumberOfLatestFilesEdit.Enabled;
      if (NumberOfLatestFilesUpDown.Position == 0)
        NumberOfLatestFilesUpDown.Position = 5;
    }

    public void HelpButtonClick(object Sender)
    {
      // Only the common and paths pages have help topics; on any other page nothing is shown.
      if (Equals(OptionPageControl.ActivePage, CommonTabSheet))
        THelpSystem.ShowHelp("OptionsCommon");
      else if (Equals(OptionPageControl.ActivePage, PathsTabSheet))
        THelpSystem.ShowHelp("OptionsPaths");
    }

    public void PathsListViewDblClick(object Sender)
    {
      // Double-clicking a row edits it exactly as the edit button does.
      EditPathButtonClick(Sender);
    }

    public void PathsListViewSelectItem(object Sender, TListItem Item, bool Selected)
    {
      // Stores the caption on every select event, whether Selected is true or false.
      FPathsListViewsSelectedItemsCaption = Item.Caption;
    }

    public void EditPathButtonClick(object Sender)
    {
      // With no row selected the click does nothing.
      if (PathsListView.Selected != null)
      {
        var caption = FPathsListViewsSelectedItemsCaption;
        var clientPath = "Klienter";

        // The client folder row cannot be changed while the server state is lssClient; the check
        // compares against the plain folder name "Klienter".
        if (TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == TServerState.lssClient && caption == clientPath)
        {
          TMEPMessages.ErrMsg(TErrMsgKind.meStop, 856, "Du kan ikke ændre stien når du arbejder lokalt med ClientView.\r\n\r\nNår du arbejder lokalt med ClientView så anvend mappen \"Udtjekkede filer\" på skrivebordet.", "", "");
        }
        else
        {
          // The trailing delimiter is removed before editing; the new path is written back only
          // when TChangePathForm.Execute returns true, and focus returns to the list either way.
          var path = Elrevia.Vcl.Units.SysUtils.ExcludeTrailingPathDelimiter(PathsListView.Selected.SubItems.get_Strings(0));
          if (TChangePathForm.Execute(ref path, this, false, null))
            PathsListView.Selected.SubItems.set_Strings(0, path);
          PathsListView.SetFocus();
        }
      }
    }

    public void MakeDialogWiderButtonClick(object Sender)
    {
      // Widens to 850 pixels or the work-area width if that is smaller, then shifts left if the
      // right edge passes the work area; with a 1024-pixel work area and Left 300, 300 + 850 >
      // 1024, so Left becomes 174.
      Width = Elrevia.Vcl.Units.Math.IfThen(Screen.WorkAreaWidth < 850, Screen.WorkAreaWidth, 850);
      if (Left + Width > Screen.WorkAreaWidth)
        Left = Screen.WorkAreaWidth - Width;
    }

    public void GiveDialogNormalWidthButtonClick(object Sender)
    {
      // Returns to the width captured in FormShow.
      Width = FMinWidth;
    }

    public void KlientRadioButtonClick(object Sender)
    {
    }

    public void CheckForUpdatesAtStartupCheckBoxClick(object Sender)
    {
      // The ask-before option only applies when update checking is on.
      AskBeforeCheckForUpdatesAtStartupCheckBox.Enabled = CheckForUpdatesAtStartupCheckBox.Checked;
    }

    public void NormalFileHandlingRadioButtonClick(object Sender)
    {
      // Skipped while SetKlientCheckboxes is setting the radios. With storage units open, the user
      // is warned and SetKlientCheckboxes restores the radios from the live state; the enabling
      // lines below then reflect that restored choice.
      if (!FReadingTigerOptions)
      {
        if (AuditApp.AuditStorageUnitList.Count > 0)
        {
          TMEPMessages.ErrMsg(TErrMsgKind.meStop, 849, "Du kan ikke have en Revision åben, når du skifter mellem at arbejde lokalt eller på netværk.", "", "");
          SetKlientCheckboxes();
        }

        ClientNetRadioButton.Enabled = UseClientDBRadioButton.Checked;
        ClientLocalRadioButton.Enabled = UseClientDBRadioButton.Checked;
        NetworkCheckOutRadioButton.Enabled = UseNetworkChechOutRadioButton.Checked;
        LocalCheckOutRadioButton.Enabled = UseNetworkChechOutRadioButton.Checked;
        SimpleCheckoutUserNameEdit.Enabled = UseNetworkChechOutRadioButton.Checked;
        // Choosing network checkout makes the network sub-option the default.
        if (UseNetworkChechOutRadioButton.Checked)
          NetworkCheckOutRadioButton.Checked = true;
      }
    }

    public void ClientRadioButtonClick(object Sender)
    {
      // Unlike NormalFileHandlingRadioButtonClick, this also requires the form to be visible, so
      // radios set before ShowModal raise no message.
      if (!FReadingTigerOptions && AuditApp.AuditStorageUnitList.Count > 0 && Visible)
      {
        TMEPMessages.ErrMsg(TErrMsgKind.meStop, 849, "Du kan ikke have en Revision åben, når du skifter mellem at arbejde lokalt eller på netværk.", "", "");
        SetKlientCheckboxes();
      }
    }

    public void SimpleCheckOutStateRadioButtonClick(object Sender)
    {
      if (!FReadingTigerOptions && AuditApp.AuditStorageUnitList.Count > 0 && Visible)
      {
        TMEPMessages.ErrMsg(TErrMsgKind.meStop, 849, "Du kan ikke have en Revision åben, når du skifter mellem at arbejde lokalt eller på netværk.", "", "");
        SetKlientCheckboxes();
      }
    }

    public void AllowNetworkCheckBoxClick(object Sender)
    {
      // UpdateAllowNetwork writes the change at once; if it fails the box is flipped back, and the
      // guard stops that flip from starting another write.
      if (!FUpdatingAllowNetwork)
      {
        FUpdatingAllowNetwork = true;
        try
        {
          if (!UpdateAllowNetwork())
            AllowNetworkCheckBox.Checked = !AllowNetworkCheckBox.Checked;
        }
        finally
        {
          FUpdatingAllowNetwork = false;
        }
      }
    }

    public void NameYearRadioButtonClick(object Sender)
    {
    }

    public void NumYearRadioButtonClick(object Sender)
    {
    }

    public void NameNumYearRadioButtonClick(object Sender)
    {
    }

    public void PrintFooterCheckBoxClick(object Sender)
    {
    }

    public void YearConv_CheckListBoxClickCheck(object Sender)
    {
      // Copies every item's checked state back into the TConvObj stored with it, so after any
      // check change all objects mirror the list.
      int i = 0;
      int cnt = (Sender as TCheckListBox).Count - 1;
      for (; i <= cnt; ++i)
        ((Sender as TCheckListBox).Items.get_Objects(i) as TConvObj).ConvChecked =
          (Sender as TCheckListBox).get_Checked(i);
    }

    public void YearConv_CheckListBoxClick(object Sender)
    {
      // Shows the help text held by the clicked item's TConvObj.
      Explanation_Memo.Clear();
      Explanation_Memo.Text =
        ((Sender as TCheckListBox).Items.get_Objects((Sender as TCheckListBox).ItemIndex) as TConvObj).ConvHelpText;
    }

    public void MultYearTransferCheckBoxClick(object Sender)
    {
    }

    #endregion

    public void OptionPageControlChange(object Sender)
    {
      // Entering the paths page widens the dialog automatically; OptionPageControlChanging has
      // already restored the normal width before the switch.
      if (Equals(OptionPageControl.ActivePage, PathsTabSheet))
        MakeDialogWiderButtonClick(Sender);
    }

    /// <summary>
    /// Writes IsNetworkActive as "1" or "0" in the "common" section of the master settings INI file
    /// and reports that the change applies after restart. Any exception, from opening, writing or
    /// flushing, shows the administrator message and returns false, so the caller flips the
    /// checkbox back.
    /// </summary>
    internal bool UpdateAllowNetwork()
    {
      bool result;
      try
      {
        var settingsFile = new TIniFile(TMEPSettings.GetInstance().MasterFileName);
        try
        {
          if (AllowNetworkCheckBox.Checked)
            settingsFile.WriteString("common", "IsNetworkActive", "1");
          else
            settingsFile.WriteString("common", "IsNetworkActive", "0");
          // UpdateFile flushes pending writes; an exception here also lands in the catch.
          settingsFile.UpdateFile();
          TMEPMessages.ErrMsg(TErrMsgKind.meStop, 1114, "Ændringer bliver gennemført når Revision genstartes.", "", "");
          result = true;
        }
        finally
        {
          settingsFile.Free();
        }
      }
      catch (Exception)
      {
        TMEPMessages.ErrMsg(TErrMsgKind.meStop, 1115, "Du må starte Revision som administrator for at ændre denne indstilling.", "", "");
        result = false;
      }

      return result;
    }


    /// <summary>
    /// Lists only the file-name formats whose bit is set in UsedFileNameComposers, walking the 8
    /// enum values in order, and selects the current format; if it is not listed, no item is
    /// selected.
    /// </summary>
    internal void Fill_FileNameComposerComboBox()
    {
      FileNameComposerComboBox.Clear();

      TFileNameFormat i;
      var currentmethod = OptionsUnit.TOptions.GetInstance().GetFileNameComposer();
      var composers = AuditApp.AppUtils.UsedFileNameComposers();
      for (i = TFileNameFormat.fnfName_Year; (byte)i < 8; i++)
      {
        // If bits 0 and 2 are set, the box holds formats 0 and 2 at indexes 0 and 1.
        if (((byte)composers & (1 << (byte)i)) != 0)
        {
          FileNameComposerComboBox.Items.Add(AuditApp.AppUtils.FileNameComposerVisualName(i));
          if (i == currentmethod)
            FileNameComposerComboBox.ItemIndex = FileNameComposerComboBox.Items.Count - 1;
        }
      }
    }

    /// <summary>
    /// Reverses Fill_FileNameComposerComboBox by walking the same bit set and counting only listed
    /// formats until the count equals ItemIndex; with bits 0 and 2 set and ItemIndex 1, format 0
    /// raises cnt to 1, then format 2 matches. No selection or no match stores the default format.
    /// </summary>
    internal void GetInfoFrom_FileNameComposerComboBox()
    {
      TFileNameFormat i;
      int cnt = 0;

      if (FileNameComposerComboBox.ItemIndex >= 0)
      {
        TFileNameFormats composers;
        composers = AuditApp.AppUtils.UsedFileNameComposers();
        for (i = TFileNameFormat.fnfName_Year; (byte)i < 8; i++)
        {
          if (((byte)composers & (1 << (byte)i)) != 0)
          {
            if (cnt == FileNameComposerComboBox.ItemIndex)
            {
              TOptions.GetInstance().SetFileNameComposer(i);
              return;
            }
            cnt++;
          }
        }
      }

      TOptions.GetInstance().SetFileNameComposer(AuditApp.AppUtils.DefaultFileNameComposer());
    }

    /// <summary>
    /// Adds one item for each of the 12 conversion types whose bit is set in ConversionIDs; each
    /// carries a TConvObj with label, help text and the checked state from Opt. j counts only added
    /// items, so it is the right index for set_Checked when types are skipped.
    /// </summary>
    internal void FillYearConv_CheckListBox(TOptions Opt)
    {
      TConvType i;
      TConvObj p;
      int j = 0;

      YearConv_CheckListBox.Clear();
      var types = AuditApp.AppUtils.ConversionIDs();
      for (i = TConvType.ctEmptSign; (byte)i < 12; i++)
      {
        if (((ushort)types & (1 << (byte)i)) != 0)
        {
          p = new TConvObj();
          p.ConvType = i;
          p.ConvLabel = AuditApp.AppUtils.ConversionIDVisualLabel(i);
          p.ConvHelpText = AuditApp.AppUtils.ConversionIDVisualHelpText(i);
          p.ConvChecked = Opt.GetYearConvTask(i);
          YearConv_CheckListBox.AddItem(AuditApp.AppUtils.ConversionIDVisualLabel(i), p);
          YearConv_CheckListBox.set_Checked(j, p.ConvChecked);

          j++;
        }
      }
    }

    public override void Destroy()
    {
      // Detaches the page-change handler before base destruction; Disposed_ makes a second call do
      // nothing.
      if (!Disposed_)
      {
        OptionPageControl.OnChanging = null;
        base.Destroy();
        Disposed_ = true;
      }
    }

    public void SetKlientCheckboxes()
    {
      // The client panel is enabled and shown only when IsBureauUsed is false.
      ClientPanel.Enabled = !IsBureauUsed();
      ClientPanel.Visible = ClientPanel.Enabled;

      // Keeps the radio click handlers triggered by the Checked assignments below from warning or
      // resetting; reset in finally even if reading the state throws.
      FReadingTigerOptions = true;
      try
      {
        // Local state with checkout off selects normal file handling; local state with any other
        // checkout state selects network checkout; any non-local server state selects the client
        // database.
        if (Tiger.ServerState == TServerState.lssLocal && AuditApp.SimpleCheckoutManager.State == TSimpleCheckoutState.scoOff)
          NormalFileHandlingRadioButton.Checked = true;
        else if (Tiger.ServerState == TServerState.lssLocal && AuditApp.SimpleCheckoutManager.State != TSimpleCheckoutState.scoOff)
          UseNetworkChechOutRadioButton.Checked = true;
        else if (Tiger.ServerState != TServerState.lssLocal)
          UseClientDBRadioButton.Checked = true;

        ClientNetRadioButton.Enabled = UseClientDBRadioButton.Checked;
        ClientLocalRadioButton.Enabled = UseClientDBRadioButton.Checked;
        // Only lssServer and lssClient pick a sub-option; other states leave both sub-radios
        // unchanged.
        switch (Tiger.ServerState)
        {
          case TServerState.lssServer:
            ClientNetRadioButton.Checked = true;
            break;
          case TServerState.lssClient:
            ClientLocalRadioButton.Checked = true;
            break;
        }

        // Each checkout sub-radio is checked only for its own manager state and enabled only under
        // network checkout; the user name always shows the manager's current value.
        NetworkCheckOutRadioButton.Checked = AuditApp.SimpleCheckoutManager.State == TSimpleCheckoutState.scoNetwork;
        NetworkCheckOutRadioButton.Enabled = UseNetworkChechOutRadioButton.Checked;
        LocalCheckOutRadioButton.Checked = AuditApp.SimpleCheckoutManager.State == TSimpleCheckoutState.scoLocal;
        LocalCheckOutRadioButton.Enabled = UseNetworkChechOutRadioButton.Checked;
        SimpleCheckoutUserNameEdit.Enabled = UseNetworkChechOutRadioButton.Checked;
        SimpleCheckoutUserNameEdit.Text = AuditApp.SimpleCheckoutManager.UserName;
      }
      finally
      {
        FReadingTigerOptions = false;
      }
    }

    /// <summary>
    /// Reverse of SetKlientCheckboxes: derives the target server state and checkout state from the
    /// radios, starting from lssLocal and scoOff so normal file handling needs no branch of its
    /// own.
    /// </summary>
    public void SetKlientEnvironment()
    {
      // If ClientView is not to be used the TigerSystems state should
      // be set to lssLocal, otherwise either lssServer or lssClient.

      TServerState tigState = TServerState.lssLocal;
      TSimpleCheckoutState simpleCheckoutState = TSimpleCheckoutState.scoOff;

      if (UseClientDBRadioButton.Checked)
      {
        if (ClientNetRadioButton.Checked)
          tigState = TServerState.lssServer;
        else if (ClientLocalRadioButton.Checked)
          tigState = TServerState.lssClient;
      }
      else if (UseNetworkChechOutRadioButton.Checked)
      {
        // Row 0, the save folder Execute adds first, is checked against the checkout manager; if
        // the paths overlap, a warning is shown and checkout stays off, yet the user name below is
        // still stored.
        if (AuditApp.SimpleCheckoutManager.CheckifNetworkAndLocalPathsPartOfEachOver(PathsListView.Items[0].SubItems.get_Strings(0)))
        {
          TMEPMessages.ErrMsg(TErrMsgKind.meWarning, 5408,
            SimpleCheckoutStringsUnit.Units.SimpleCheckoutStringsUnit.NetworkAndLocalPathsMayNotBePartOfEachOverMsg, "", "");
          simpleCheckoutState = TSimpleCheckoutState.scoOff;
        }
        else if (NetworkCheckOutRadioButton.Checked)
        {
          simpleCheckoutState = TSimpleCheckoutState.scoNetwork;
        }
        else if (LocalCheckOutRadioButton.Checked)
        {
          simpleCheckoutState = TSimpleCheckoutState.scoLocal;
        }

        AuditApp.SimpleCheckoutManager.UserName = SimpleCheckoutUserNameEdit.Text;
      }

      // The state is assigned and then read back, because the assignment may not take effect.
      Tiger.ServerState = tigState;
      AuditApp.SimpleCheckoutManager.State = simpleCheckoutState;

      AuditApp.SimpleCheckoutManager.WriteSettings();
      AuditApp.SimpleCheckoutManager.NeededToCreateLocalDir();

      // On mismatch the user is warned and the state is re-read with ReadServerState; otherwise
      // the new state is persisted with WriteServerState.
      if (Tiger.ServerState != tigState)
      {
        TMEPMessages.ErrMsg(TErrMsgKind.meWarning, 852,
          Elrevia.Vcl.Units.SysUtils.Format("Det var ikke muligt at afslutte ClientView.", new object[] { Tiger.BureauAppName }), "", "");
        Tiger.ServerState = TTigerUtils.ReadServerState();
      }
      else
        TTigerUtils.WriteServerState(Tiger.ServerState);
    }

    public void LoadInternetSettings()
    {
      // Execute loads the frame before the dialog is shown.
      InternetSettingsFrame.LoadFrameSettings();
    }

    public void SaveInternetSettings()
    {
      // Called by Execute only when the dialog is accepted.
      InternetSettingsFrame.SaveFrameSettings();
    }

    public static bool Execute()
    {
      // Creates the form, loads every control, shows it modally, saves only on result 1, then
      // frees it and returns whether it saved. The folder captions below also serve as keys when
      // writing the paths back, so each must be distinct.
      bool result;
      int i, cnt;
      string foldername;
      string path;
      // The save-folder caption gets a suffix when IsBureauUsed; the same string is matched when
      // saving.
      string savefolder = "Klienter" + GetLocalSaveSuffix();
      string sie = "SIE-import";
      string baksaldoimport = "Import fra Årsafslutning";
      string compactimport = "Import fra Compact";
      string templates = "Skabeloner";
      string exttemplates = "Eksterne skabelondokument";
      string revbackup = "Sikkerhedskopier af revisionsfiler";
      string backup = "Sikkerhedskopier af delte filer";
      string attachments = "Vedhæftede filer";

      var opt = TOptions.GetInstance();
      TOptionsForm form;
      form = new TOptionsForm(null);

      if (AuditApp.ActiveStorageUnit != null)
        form.Flag = AuditApp.ActiveStorageUnit.IsBureauFile;
      else
        form.Flag = IsBureauUsed();

      form.LoadInternetSettings();
      form.CheckForUpdatesAtStartupCheckBox.Checked = TOptions.GetInstance().GetCheckForUpdatesAtStartUp();

      // Sets the mode radios from the live server and checkout state before the dialog is shown.
      form.SetKlientCheckboxes();

      // The guard keeps this programmatic check from running UpdateAllowNetwork and rewriting the
      // INI file.
      form.FUpdatingAllowNetwork = true;
      try
      {
        form.AllowNetworkCheckBox.Checked = TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive;
      }
      finally
      {
        form.FUpdatingAllowNetwork = false;
      }

      form.ClientPanel.Visible = false;



      form.BackupCheckBox.Checked = opt.GetSaveBackupfileWithClient();

      // A stored count or interval of 0 means the feature is off, so the checkboxes derive from
      // non-zero values.
      form.ShowLatestFilesCheckBox.Checked = opt.GetNumberOfLastOpenFiles() != 0;
      form.MakeAutoSaveCheckBox.Checked = opt.GetAutoStoreMin() != 0;
      // When IsBureauUsed and Flag are both true, backup at save is forced on and locked.
      form.MakeBackupAtSaveCheckBox.Checked = (opt.GetUseBackupFile() || (IsBureauUsed() && form.Flag));
      form.MakeBackupAtSaveCheckBox.Enabled = !(IsBureauUsed() && form.Flag);
      form.MakeAutoSaveTimeUpDown.Position = (short)opt.GetAutoStoreMin();
      form.NumberOfLatestFilesUpDown.Position = opt.GetNumberOfLastOpenFiles();
      form.Fill_FileNameComposerComboBox();
      form.ChangeFontCheckBox.Checked = opt.GetChangeFont();
      form.HelpPrintCheckBox.Checked = opt.GetIfHelptext();
      form.PrintGraphsCheckBox.Checked = opt.GetIfGraphs();
      form.PrintAccountSpecCheckBox.Checked = opt.GetAccountSpec();
      form.PrintPageBreakCheckBox.Checked = opt.GetIfPageBreaks();
      form.PrintFooterCheckBox.Checked = opt.GetIfPrintFooter();
      form.IncludeHelpTextWorkpaper_CheckBox.Checked = opt.GetIncludeHelpTextWorkpaper();
      form.ShowLargeToolbarCheckBox.Checked = opt.GetUseLargeIkon();
      form.MultYearTransferCheckBox.Checked = opt.GetMultYearTransfer();

      // Reads the timer value from the settings store, default 0; Execute writes it back to the
      // same key on OK.
      form.UpdateTimerUpDown.Position = (short)TMEPSettings.GetInstance().ReadInteger("Citrix", "Timer", 0, false);

      form.ConvertTabSheet.TabVisible = false;

      // Stored sequence value 1 selects the second radio; any other value selects the first.
      if (opt.GetSekvens() == 1)
        form.SequennceRadioButton2.Checked = true;
      else
        form.SequennceRadioButton1.Checked = true;

      //Savepath

      TListItem item;
      // Rows are added in a fixed order; SetKlientEnvironment reads row 0 as the save folder.
      item = form.PathsListView.Items.Add();
      item.Caption = savefolder;
      item.SubItems.Add(opt.GetSavePath(true, true));


      item = form.PathsListView.Items.Add();
      item.Caption = sie;
      item.SubItems.Add(opt.GetSIEPath(true));



      item = form.PathsListView.Items.Add();
      item.Caption = baksaldoimport;
      item.SubItems.Add(opt.GetBokslutImportPath(true));


      item = form.PathsListView.Items.Add();
      item.Caption = templates;
      item.SubItems.Add(opt.GetTemplatesPath(true));

      item = form.PathsListView.Items.Add();
      item.Caption = exttemplates;
      item.SubItems.Add(opt.GetExternalTemplatePath(true));


      item = form.PathsListView.Items.Add();
      item.Caption = revbackup;
      item.SubItems.Add(opt.GetBackupPath(true));

      item = form.PathsListView.Items.Add();
      item.Caption = backup;
      item.SubItems.Add(opt.GetBackupPath2(true));

      item = form.PathsListView.Items.Add();
      item.Caption = attachments;
      item.SubItems.Add(opt.GetAttachmentPath(true));

      // Row 0 is preselected so the edit button has a target from the start.
      form.PathsListView.Items[0].Selected = true;

      // Modal result 1 is the VCL OK result; any other close discards every change.
      if (form.ShowModal() == 1)
      {
        opt.SetUseBackupFile(form.MakeBackupAtSaveCheckBox.Checked);


        form.GetInfoFrom_FileNameComposerComboBox();

        form.SaveInternetSettings();
        opt.SetCheckForUpdatesAtStartUp(form.CheckForUpdatesAtStartupCheckBox.Checked);

        // Applies the working mode from the radios, persisting the server state and checkout
        // settings.
        form.SetKlientEnvironment();
        // An unchecked box stores 0, which reads back as unchecked next time.
        if (form.MakeAutoSaveCheckBox.Checked)
          opt.SetAutoStoreMin((uint)form.MakeAutoSaveTimeUpDown.Position);
        else
          opt.SetAutoStoreMin(0);
        if (form.ShowLatestFilesCheckBox.Checked)
          opt.SetNumberOfLastOpenFiles((byte)form.NumberOfLatestFilesUpDown.Position);
        else
          opt.SetNumberOfLastOpenFiles(0);
        opt.SetChangeFont(form.ChangeFontCheckBox.Checked);
        opt.SetIfHelpText(form.HelpPrintCheckBox.Checked);
        opt.SetIfGraphs(form.PrintGraphsCheckBox.Checked);
        opt.SetAccountSpec(form.PrintAccountSpecCheckBox.Checked);
        opt.SetIfPageBreaks(form.PrintPageBreakCheckBox.Checked);
        opt.SetIfPrintFooter(form.PrintFooterCheckBox.Checked);
        opt.SetIncludeHelpTextWorkpaper(form.IncludeHelpTextWorkpaper_CheckBox.Checked);
        opt.SetUseLargeIkon(form.ShowLargeToolbarCheckBox.Checked);
        // The toolbar size applies to the main form at once as well as being stored.
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.SetLargeIkons(form.ShowLargeToolbarCheckBox.Checked);
        opt.SetMultYearTransfer(form.MultYearTransferCheckBox.Checked);
        opt.SetSaveBackupfileWithClient(form.BackupCheckBox.Checked);

        // The timer value is persisted and pushed to the main form in the same step.
        TMEPSettings.GetInstance().WriteInteger("Citrix", "Timer", form.UpdateTimerUpDown.Position, false);
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.TimerTick = form.UpdateTimerUpDown.Position;

        if (form.SequennceRadioButton2.Checked)
          opt.SetSekvens(1);
        else
          opt.SetSekvens(0);

        // Each row's path is written to the setter whose caption it matches; a row with an
        // unmatched caption is ignored.
        i = 0;
        cnt = form.PathsListView.Items.Count - 1;
        while (i <= cnt)
        {
          foldername = form.PathsListView.Items[i].Caption;
          path = form.PathsListView.Items[i].SubItems.get_Strings(0);
          if (foldername == savefolder)
            opt.SetSavePath(path);
          else if (foldername == sie)
            opt.SetSIEPath(path);
          else if (foldername == baksaldoimport)
            opt.SetBokslutImportPath(path);
          else if (foldername == templates)
            opt.SetTemplatesPath(path);
          else if (foldername == exttemplates)
            opt.SetExternalTemplatesPath(path);
          else if (foldername == revbackup)
            opt.SetBackupPath(path);
          else if (foldername == backup)
            opt.SetBackupPath2(path);
          else if (foldername == attachments)
            opt.SetAttachmentPath(path);
          ++i;
        }

        result = true;
      }
      else
        result = false;
      form.Free();
      return result;
    }

    #region Private methods

    private static string GetLocalSaveSuffix()
    {
      // Suffix added to the save-folder caption when IsBureauUsed.
      if (IsBureauUsed())
        return " (Gem lokal)";
      else
        return "";
    }

    private static unsafe bool IsWindowsVistaOrLater()
    {
      // Fills the structure after setting its size field, as GetVersionEx requires; platform id 2
      // with major version 6 or higher counts as Vista or later, and a failed call returns false.
      var osinfo = default(_OSVERSIONINFO);
      uint majVer;
      uint platformId;
      osinfo.dwOSVersionInfoSize = (uint)sizeof(_OSVERSIONINFO);
      if (Elrevia.Vcl.Units.Windows.GetVersionEx(ref osinfo) != (LongBool)0)
      {
        majVer = osinfo.dwMajorVersion;
        platformId = osinfo.dwPlatformId;
        return ((platformId == 2) && (majVer >= 6));
      }
      return false;
    }

    #endregion Private methods
  }
}
