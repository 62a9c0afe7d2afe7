// The controls of TFollowUpCheckListFrame (its form file is not in the tree): created, placed and wired in code. Top:
// the top panel; below, in the scroll box, the three follow-up lists the model's PageFactory makes (to the audit memo
// "followup-endless", to the management "followup-endless-managment", modifications "followup-endless-modified") with
// their update and cleared buttons and splitters, and the summation ("followup-summation") with its add-to flags. The
// bound controls are connected to FollowUpCheckListView, as the form file connected them; the grids' cell editors stand
// hidden beside their grid.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;

namespace MvFollowUpCheckListDocumentViewUnit
{
    public partial class TFollowUpCheckListFrame
    {
        private TButton Button(Control Parent, string Caption, int Left, int Width, TNotifyEvent Click)
        {
            TButton Result = At(new TButton(this) { Caption = Caption }, Parent, Left, 3, Width, 23);
            Result.OnClick = Click;
            return Result;
        }

        private TMvMemo Editor(Control Parent, string Address)
        {
            return At(new TMvMemo(this) { Address = Address, Visible = false }, Parent, 0, 0, 100, 20);
        }

        private TMvCheckBox MvCheckBox(Control Parent, string Address, string Caption, int Left, int Top)
        {
            TMvCheckBox Result = At(new TMvCheckBox(this) { Address = Address, Caption = Caption }, Parent, Left, Top, 190, 17);
            Result.ReconnectToView(FollowUpCheckListView);
            return Result;
        }

        /// <summary>A follow-up list: a grid over the model grid at Address, its columns, in Host between two margins.</summary>
        private TMvEndless Endless(Control Host, TPanel LeftMargin, TPanel RightMargin, TPanel GridPanel, string Address, string[] Columns, string[] Captions)
        {
            Put(LeftMargin, Host, DockStyle.Left, 8);
            Put(RightMargin, Host, DockStyle.Right, 8);
            Put(GridPanel, Host, DockStyle.Fill, 0);
            TMvEndless Result = Put(new TMvEndless(this) { Address = Address }, GridPanel, DockStyle.Fill, 0);
            for (int I = 0; I < Columns.Length; I++)
            {
                TEndlessColumn Column = Result.Columns.Add();
                Column.Address = Columns[I];
                Column.Caption = Captions[I];
                Column.Width = I == 0 ? 250 : 220;
            }
            Result.ReconnectToView(FollowUpCheckListView);
            return Result;
        }

        /// <summary>Makes the frame's controls (called first in the constructor).</summary>
        private void CreateControls()
        {
            FollowUpCheckListView = new MvViewUnit.TView(this);
            Checklist_PopupMenu = new TPopupMenu(this);
            Restoreallquestions1 = new TMenuItem(this) { Caption = "Gendan alle spørgsmål", OnClick = UpdateQuestionsSpeedButtonClick };
            Checklist_PopupMenu.Items.Add(Restoreallquestions1);

            MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
            BottomScrollBox = Put(new TScrollBox(this), this, DockStyle.Fill, 0);

            // To the audit memo.
            PanelMemo = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 300);
            Splitter1 = Put(new TSplitter(this), BottomScrollBox, DockStyle.Top, 4);
            Panel2 = Put(new TPanel(this), PanelMemo, DockStyle.Top, 30);
            Shape3 = Put(new TShape(this), Panel2, DockStyle.Top, 1);
            CaptionAuditmemoLabel = At(new TLabel(this) { Caption = "Revisornotat", AutoSize = true }, Panel2, 8, 8, 150, 15);
            ButtonUpdate = Button(Panel2, "Opdater", 300, 80, ButtonUpdateClick);
            ClearedButton = Button(Panel2, "Afsluttet", 384, 80, ClearedButtonClick);
            Panel4 = Put(new TPanel(this) { Visible = false }, PanelMemo, DockStyle.Bottom, 20);
            Panel3 = Put(new TPanel(this), PanelMemo, DockStyle.Fill, 0);
            CheckListMvEndless = Endless(Panel3, Panel5 = new TPanel(this), Panel7 = new TPanel(this), Panel9 = new TPanel(this), "followup-endless",
                new string[] { "caption", "col-note", "col-ref", "col-status", "col-clear" },
                new string[] { "Hentet fra", "Bemærkning", "Reference", "Konklusion/status", "Afsluttet" });
            CheckListMvEndless.ContextMenuStrip = Checklist_PopupMenu;
            CheckListMvEndless.OnSpecialDrawCellEvent = CheckListMvEndlessSpecialDrawCellEvent;
            RegisterMvMemo = Editor(Panel4, "caption");
            NotesMvMemo = Editor(Panel4, "col-note");
            RefMvMemo = Editor(Panel4, "col-ref");
            StatusMvMemo = Editor(Panel4, "col-status");
            ClearedMvMemo = Editor(Panel4, "col-clear");
            FollowUpStatus_StrMvComboBox = At(new TStrMvComboBox(this) { Address = "col-status", Visible = false }, Panel4, 0, 0, 100, 20);

            // To the management (letter or minutes).
            PanelManagement = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 300);
            Splitter2 = Put(new TSplitter(this), BottomScrollBox, DockStyle.Top, 4);
            Panel10 = Put(new TPanel(this), PanelManagement, DockStyle.Top, 30);
            Shape1 = Put(new TShape(this), Panel10, DockStyle.Top, 1);
            CaptionManagementLabel = At(new TLabel(this) { Caption = "Ledelsesbrev/protokol", AutoSize = true }, Panel10, 8, 8, 150, 15);
            ClearedManagmentButton = Button(Panel10, "Afsluttet", 384, 80, ClearedManagmentButtonClick);
            Panel15 = Put(new TPanel(this), PanelManagement, DockStyle.Bottom, 30);
            ButtonUpdateManagement = Button(Panel15, "Opdater", 8, 80, ButtonUpdateManagementClick);
            Panel11 = Put(new TPanel(this), PanelManagement, DockStyle.Fill, 0);
            CheckListMvEndlessManagment = Endless(Panel11, Panel12 = new TPanel(this), Panel13 = new TPanel(this), Panel14 = new TPanel(this), "followup-endless-managment",
                new string[] { "caption", "col-note", "col-letter", "col-edit", "col-ref", "col-status", "col-clear" },
                new string[] { "Hentet fra", "Bemærkning", "Brev", "Redigeret tekst", "Reference", "Konklusion/status", "Afsluttet" });
            RegisterMvMemoManagment = Editor(Panel15, "caption");
            NotesMvMemoManagement = Editor(Panel15, "col-note");
            LetterMemoManagement = Editor(Panel15, "col-letter");
            EditMvMemoManagement = Editor(Panel15, "col-edit");
            RefMvMemoManagment = Editor(Panel15, "col-ref");
            StatusMvMemoManagment = Editor(Panel15, "col-status");
            ClearedMvMemoManagment = Editor(Panel15, "col-clear");

            // Modifications of the audit report.
            PanelModified = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 300);
            Splitter3 = Put(new TSplitter(this), BottomScrollBox, DockStyle.Top, 4);
            Panel17 = Put(new TPanel(this), PanelModified, DockStyle.Top, 30);
            Shape5 = Put(new TShape(this), Panel17, DockStyle.Top, 1);
            CaptionModifiedLabel = At(new TLabel(this) { Caption = "Modifikationer", AutoSize = true }, Panel17, 8, 8, 150, 15);
            ClearedModifiedButton = Button(Panel17, "Afsluttet", 384, 80, ClearedModifiedButtonClick);
            Panel18 = Put(new TPanel(this), PanelModified, DockStyle.Bottom, 30);
            UpdateButtonModified = Button(Panel18, "Opdater", 8, 80, UpdateButtonModifiedlick);
            ModifyedOption_StrMvComboBox = At(new TStrMvComboBox(this) { Address = "col-status2", DropDownStyle = ComboBoxStyle.DropDownList }, Panel18, 96, 4, 200, 21);
            ModifyedOption_StrMvComboBox.SelectionChangeCommitted += (S, E) => ModifyedOption_StrMvComboBoxChange(ModifyedOption_StrMvComboBox);
            ModifyedOption_StrMvComboBox.Leave += (S, E) => ModifyedOption_StrMvComboBoxExit(ModifyedOption_StrMvComboBox);
            ModifyedText_Button = Button(Panel18, "", 300, 200, ModifyedText_ButtonClick);
            Panel19 = Put(new TPanel(this), PanelModified, DockStyle.Fill, 0);
            CheckListMvEndlessModified = Endless(Panel19, Panel20 = new TPanel(this), Panel21 = new TPanel(this), Panel22 = new TPanel(this), "followup-endless-modified",
                new string[] { "caption", "col-note", "col-ref", "col-status", "col-status2", "col-clear" },
                new string[] { "Hentet fra", "Bemærkning", "Reference", "Konklusion/status", "Valg", "Afsluttet" });
            CheckListMvEndlessModified.OnSelectCell = ChecklistMvEndlessSelectCell;
            RegisterMvMemoModified = Editor(Panel18, "caption");
            NotesMvMemoModified = Editor(Panel18, "col-note");
            RefMvMemoModified = Editor(Panel18, "col-ref");
            StatusMvMemoModified = Editor(Panel18, "col-status");
            ClearedMvMemoModified = Editor(Panel18, "col-clear");

            // The summation and what it is added to.
            PanelBottom = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 200);
            Shape4 = Put(new TShape(this), PanelBottom, DockStyle.Top, 1);
            Label1 = At(new TLabel(this) { Caption = "Sammenfatning", AutoSize = true }, PanelBottom, 8, 6, 150, 15);
            ConclusionCaptionMvLabel = At(new TMvLabel(this) { Address = "conclusion-caption" }, PanelBottom, 200, 6, 400, 15);
            ConclusionCaptionMvLabel.ReconnectToView(FollowUpCheckListView);
            SummationMvMemo = At(new TMvMemo(this) { Address = "followup-summation", ScrollBars = ScrollBars.Vertical }, PanelBottom, 8, 24, 700, 120);
            SummationMvMemo.ReconnectToView(FollowUpCheckListView);
            AddToPmMvCheckBox = MvCheckBox(PanelBottom, "add-to-pm-conclusion", "", 8, 150);
            AddToLetterMvCheckBox = MvCheckBox(PanelBottom, "add-to-letter-conclusion", "", 204, 150);
            AddToModifiedMvCheckBox = MvCheckBox(PanelBottom, "add-to-modified-conclusion", "", 400, 150);
            MvCheckBox1 = MvCheckBox(PanelBottom, "numbered-letter", "Nummereret brev", 8, 172);

            Resize += (S, E) => FrameResize(this);
        }
    }
}
