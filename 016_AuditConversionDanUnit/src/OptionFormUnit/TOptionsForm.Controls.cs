// The controls of TOptionsForm (its form resource, not in the tree): the option pages (general, paths, internet, year
// conversion) of a page control, OK, Cancel and Help, made in code with the names and handlers the form's code uses.
// Captions are Danish words chosen from the control names; the layout is plain.
using System.Windows.Forms;
using Elrevia.Vcl;
using LabeledLine;

namespace OptionFormUnit
{
  public partial class TOptionsForm
  {
    protected override void CreateComponents()
    {
      Text = "Indstillinger";
      ClientWidth = 560;
      ClientHeight = 520;
      KeyPreview = true;
      OptionPageControl = new TPageControl(this) { Left = 8, Top = 8, Width = 544, Height = 466, Parent = this };
      CommonTabSheet = Sheet("Generelt");
      PathsTabSheet = Sheet("Stier");
      InternetTabSheet = Sheet("Internet");
      ConvertTabSheet = Sheet("Årsskifte");
      OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 310, Top = 484, Parent = this };
      CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 390, Top = 484, Parent = this };
      HelpButton = new TButton(this) { Caption = "Hjælp", Left = 470, Top = 484, Parent = this };
      AcceptButton = OKButton;
      ((Form)this).CancelButton = CancelButton;

      // General
      TTabSheet P = CommonTabSheet;
      CommonOptionsLabeledLine = Line(P, "Generelt", 8);
      ShowLatestFilesCheckBox = Check(P, "Vis seneste", 30, 16, 110);
      NumberOfLatestFilesEdit = new TEdit(this) { Left = 130, Top = 28, Width = 40, Parent = P };
      NumberOfLatestFilesUpDown = new TUpDown(this) { Left = 172, Top = 28, Width = 40, Max = 20, Parent = P };
      ShowLatestFilesLabel = Label(P, "filer i menuen", 218, 32);
      MakeAutoSaveCheckBox = Check(P, "Gem automatisk", 56, 16, 110);
      MakeAutoSaveTimeEdit = new TEdit(this) { Left = 130, Top = 54, Width = 40, Parent = P };
      MakeAutoSaveTimeUpDown = new TUpDown(this) { Left = 172, Top = 54, Width = 40, Max = 120, Parent = P };
      MakeAutoSaveLabel = Label(P, "minutter", 218, 58);
      ChangeFontCheckBox = Check(P, "Skift skrifttype", 82);
      Color_CheckBox = Check(P, "Brug farver", 104);
      ShowLargeToolbarCheckBox = Check(P, "Store ikoner i værktøjslinjen", 126);
      ActivateRevContCheckBox1 = Check(P, "Aktivér revisionskontrol", 148);
      RubbishLabel = Label(P, "", 16, 170);
      SaveLabeledLine = Line(P, "Gem", 184);
      MakeBackupAtSaveCheckBox = Check(P, "Lav sikkerhedskopi ved gem", 206);
      LabeledLine1 = Line(P, "Opdatering", 232);
      Label1 = Label(P, "Opdatér hvert", 16, 258);
      UpdateTimerEdit = new TEdit(this) { Left = 130, Top = 254, Width = 40, Parent = P };
      UpdateTimerUpDown = new TUpDown(this) { Left = 172, Top = 254, Width = 40, Max = 3600, Parent = P };
      Label2 = Label(P, "sekund", 218, 258);
      LabeledLine3 = Line(P, "Programopdatering", 282);
      CheckForUpdatesAtStartupCheckBox = Check(P, "Søg efter opdateringer ved start", 304);
      AskBeforeCheckForUpdatesAtStartupCheckBox = Check(P, "Spørg før søgning", 326, 32);
      LabeledLine5 = Line(P, "Udskrift", 352);
      HelpPrintCheckBox = Check(P, "Udskriv hjælpetekst", 374, 16, 240);
      PrintGraphsCheckBox = Check(P, "Udskriv grafer", 396, 16, 240);
      PrintPageBreakCheckBox = Check(P, "Sideskift", 418, 16, 240);
      PrintAccountSpecCheckBox = Check(P, "Udskriv kontospecifikation", 374, 270, 240);
      IncludeHelpTextWorkpaper_CheckBox = Check(P, "Hjælpetekst på arbejdspapirer", 396, 270, 240);
      PrintFooterCheckBox = Check(P, "Udskriv sidefod", 418, 270, 240);
      LabeledLine6 = Line(P, "Rækkefølge", 444);
      Panel2 = new TPanel(this) { Left = 16, Top = 464, Width = 490, Height = 24, Parent = P };
      SequennceRadioButton1 = new TRadioButton(this) { Caption = "Nummer først", Left = 0, Top = 2, Width = 200, Parent = Panel2 };
      SequennceRadioButton2 = new TRadioButton(this) { Caption = "Navn først", Left = 220, Top = 2, Width = 200, Parent = Panel2 };
      LabeledLine2 = Line(P, "Filnavne", 496);
      Label10 = Label(P, "Filnavn", 16, 520);
      FileNameComposerComboBox = new TComboBox(this) { Left = 130, Top = 516, Width = 250, Parent = P };
      LabeledLine8 = Line(P, "Netværk", 548);
      AllowNetworkCheckBox = Check(P, "Tillad netværk", 570);
      Label11 = Label(P, "", 16, 592);
      ClientPanel = new TPanel(this) { Left = 8, Top = 610, Width = 500, Height = 150, Parent = P };
      WayOfWorkingLabeledLine = Line(ClientPanel, "Arbejdsform", 0);
      NormalFileHandlingRadioButton = new TRadioButton(this) { Caption = "Normal filhåndtering", Left = 8, Top = 22, Width = 300, Parent = ClientPanel };
      UseClientDBRadioButton = new TRadioButton(this) { Caption = "Brug ClientView", Left = 8, Top = 44, Width = 300, Parent = ClientPanel };
      Panel1 = new TPanel(this) { Left = 24, Top = 66, Width = 460, Height = 22, Parent = ClientPanel };
      ClientNetRadioButton = new TRadioButton(this) { Caption = "På netværk", Left = 0, Top = 0, Width = 200, Parent = Panel1 };
      ClientLocalRadioButton = new TRadioButton(this) { Caption = "Lokalt", Left = 220, Top = 0, Width = 200, Parent = Panel1 };
      UseNetworkChechOutRadioButton = new TRadioButton(this) { Caption = "Brug udtjekning", Left = 8, Top = 90, Width = 300, Parent = ClientPanel };
      Panel3 = new TPanel(this) { Left = 24, Top = 112, Width = 460, Height = 36, Parent = ClientPanel };
      NetworkCheckOutRadioButton = new TRadioButton(this) { Caption = "Netværk", Left = 0, Top = 0, Width = 100, Parent = Panel3 };
      LocalCheckOutRadioButton = new TRadioButton(this) { Caption = "Lokalt", Left = 110, Top = 0, Width = 100, Parent = Panel3 };
      SimpleCheckoutUserNameLabel = Label(Panel3, "Brugernavn", 220, 4);
      SimpleCheckoutUserNameEdit = new TEdit(this) { Left = 300, Top = 0, Width = 150, Parent = Panel3 };
      TransferPanel = new TPanel(this) { Left = 8, Top = 764, Width = 500, Height = 50, Parent = P };
      LabeledLine4 = Line(TransferPanel, "Overførsel", 0);
      MultYearTransferCheckBox = Check(TransferPanel, "Overfør flere år", 22, 8);

      // Paths
      PathsListView = new TListView(this) { Left = 8, Top = 8, Width = 520, Height = 380, ViewStyle = TViewStyle.vsReport, RowSelect = true, ReadOnly = true, Parent = PathsTabSheet };
      TListColumn Column = PathsListView.Columns.Add();
      Column.Caption = "Mappe";
      Column.Width = 200;
      Column = PathsListView.Columns.Add();
      Column.Caption = "Sti";
      Column.Width = 300;
      EditPathButton = new TButton(this) { Caption = "Ret sti...", Left = 8, Top = 396, Width = 100, Parent = PathsTabSheet };
      MakeDialogWiderButton = new TButton(this) { Caption = "Bredere", Left = 116, Top = 396, Width = 100, Parent = PathsTabSheet };
      GiveDialogNormalWidthButton = new TButton(this) { Caption = "Normal bredde", Left = 224, Top = 396, Width = 100, Parent = PathsTabSheet };

      // Internet
      InternetConnectionPanel = new TPanel(this) { Left = 8, Top = 8, Width = 520, Height = 200, Parent = InternetTabSheet };
      InternetSettingsFrame = new InternetSettingsFrameUnit.TInternetSettingsFrame(this) { Left = 0, Top = 0, Width = 520, Height = 200, Parent = InternetConnectionPanel };

      // Year conversion
      ConvertPanel = new TPanel(this) { Left = 8, Top = 8, Width = 520, Height = 420, Parent = ConvertTabSheet };
      LabeledLine7 = Line(ConvertPanel, "Årsskifte", 0);
      LongFilenameCheckBox = Check(ConvertPanel, "Lange filnavne", 22, 8);
      BackupCheckBox = Check(ConvertPanel, "Gem sikkerhedskopi hos klienten", 44, 8);
      Label3 = Label(ConvertPanel, "Opgaver ved årsskifte", 8, 70);
      YearConv_CheckListBox = new TCheckListBox(this) { Left = 8, Top = 90, Width = 250, Height = 300, Parent = ConvertPanel };
      Explanation_Memo = new TMemo(this) { Left = 266, Top = 90, Width = 250, Height = 300, ReadOnly = true, Parent = ConvertPanel };

      ResizeSymbolStatusBar = new TStatusBar(this) { Width = 16, Height = 16, Dock = DockStyle.None, Parent = this };
      ResizeSymbolPanel = new TPanel(this) { Width = 4, Height = 4, Parent = this };
      ResizeSymbolPanel2 = new TPanel(this) { Width = 4, Height = 4, Parent = this };

      OnCreate = FormCreate;
      OnShow = FormShow;
      OnKeyDown = FormKeyDown;
      Resize += (s, e) => FormResize(this);
      OptionPageControl.OnChanging = OptionPageControlChanging;
      OptionPageControl.OnChange = OptionPageControlChange;
      HelpButton.OnClick = HelpButtonClick;
      ShowLatestFilesCheckBox.OnClick = ShowLatestFilesCheckBoxClick;
      MakeAutoSaveCheckBox.OnClick = MakeAutoSaveCheckBoxClick;
      CheckForUpdatesAtStartupCheckBox.OnClick = CheckForUpdatesAtStartupCheckBoxClick;
      HelpPrintCheckBox.OnClick = HelpPrintCheckBoxClick;
      PrintGraphsCheckBox.OnClick = PrintGraphsCheckBoxClick;
      PrintPageBreakCheckBox.OnClick = PrintPageBreakCheckBoxClick;
      PrintAccountSpecCheckBox.OnClick = PrintAccountSpecCheckBoxClick;
      PrintFooterCheckBox.OnClick = PrintFooterCheckBoxClick;
      MultYearTransferCheckBox.OnClick = MultYearTransferCheckBoxClick;
      AllowNetworkCheckBox.OnClick = AllowNetworkCheckBoxClick;
      NormalFileHandlingRadioButton.OnClick = NormalFileHandlingRadioButtonClick;
      UseClientDBRadioButton.OnClick = NormalFileHandlingRadioButtonClick;
      UseNetworkChechOutRadioButton.OnClick = NormalFileHandlingRadioButtonClick;
      ClientNetRadioButton.OnClick = ClientRadioButtonClick;
      ClientLocalRadioButton.OnClick = ClientRadioButtonClick;
      NetworkCheckOutRadioButton.OnClick = SimpleCheckOutStateRadioButtonClick;
      LocalCheckOutRadioButton.OnClick = SimpleCheckOutStateRadioButtonClick;
      PathsListView.OnDblClick = PathsListViewDblClick;
      PathsListView.OnSelectItem = PathsListViewSelectItem;
      EditPathButton.OnClick = EditPathButtonClick;
      MakeDialogWiderButton.OnClick = MakeDialogWiderButtonClick;
      GiveDialogNormalWidthButton.OnClick = GiveDialogNormalWidthButtonClick;
      YearConv_CheckListBox.ItemCheck += (s, e) => BeginInvoke((MethodInvoker)(() => YearConv_CheckListBoxClickCheck(YearConv_CheckListBox)));
      YearConv_CheckListBox.SelectedIndexChanged += (s, e) => { if (YearConv_CheckListBox.ItemIndex >= 0) YearConv_CheckListBoxClick(YearConv_CheckListBox); };
    }

    TTabSheet Sheet(string Caption)
    {
      return new TTabSheet(this) { Caption = Caption, AutoScroll = true, PageControl = OptionPageControl };
    }

    TLabeledLine Line(Control Parent, string Caption, int Top)
    {
      return new TLabeledLine(this) { Caption = Caption, Left = 8, Top = Top, Width = 496, Parent = Parent };
    }

    TCheckBox Check(Control Parent, string Caption, int Top, int Left = 16, int Width = 400)
    {
      return new TCheckBox(this) { Caption = Caption, Left = Left, Top = Top, Width = Width, Parent = Parent };
    }

    TLabel Label(Control Parent, string Caption, int Left, int Top)
    {
      return new TLabel(this) { Caption = Caption, Left = Left, Top = Top, AutoSize = true, Parent = Parent };
    }
  }
}
