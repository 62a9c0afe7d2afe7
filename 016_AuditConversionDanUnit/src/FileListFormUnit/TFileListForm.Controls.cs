// The controls of TFileListForm (its form resource, not in the tree): the folder, file type and search rows, the list
// of audit files (description, file name, folder, date), the buttons and the check-out menu, each bound to its action,
// made in code with the names and handlers the form's code uses. Captions are Danish words chosen from the names.
using System.Windows.Forms;
using Elrevia.Vcl;
using LabeledLine;

namespace FileListFormUnit
{
    public partial class TFileListForm
    {
        protected override void CreateComponents()
        {
            Text = "Revisionsfiler";
            ClientWidth = 720;
            ClientHeight = 520;
            KeyPreview = true;
            ActionList = new TActionList(this);
            ShowCheckOutFilesAction = NewAction("Vis udtjekkede filer", ShowCheckOutFilesActionExecute, null);
            ChangeFileFilterAction = NewAction("Filtype", FileFilterCheckBoxChange, null);
            FindAction = NewAction("Søg", FindActionExecute, null);
            SelectFolderAction = NewAction("...", SelectFolderSpeedButtonClick, null);
            ChangeDescriptionAction = NewAction("Ret beskrivelse", ChangeDescriptionActionExecute, ChangeDescriptionActionUpdate);
            DeleteFileAction = NewAction("Slet", DeleteFileActionExecute, DeleteFileActionUpdate);
            PrintAction = NewAction("Udskriv", PrintActionExecute, PrintActionUpdate);
            EMailAction = NewAction("E-mail", EMailActionExecute, EMailActionUpdate);
            HandleCheckOutAction = NewAction("Udtjekning", HandleCheckOutActionExecute, null);
            CheckOutAction = NewAction("Tjek ud", CheckOutActionExecute, CheckOutActionUpdate);
            CheckInAction = NewAction("Tjek ind", CheckInActionExecute, CheckInActionUpdate);
            UndoCheckOutAction = NewAction("Fortryd udtjekning", UndoCheckOutActionExecute, UndoCheckOutActionUpdate);
            HelpAction = NewAction("Hjælp", HelpActionExecute, null);
            ImageList1 = new TImageList(this);

            Shape = new TShape(this) { Left = 0, Top = 0, Width = 720, Height = 44, BackColor = System.Drawing.Color.White, Parent = this };
            HelpInfoHeaderLabel = new TLabel(this) { Caption = "Åbn revisionsfil", Left = 8, Top = 4, AutoSize = true, Parent = Shape };
            HelpInfoLabel = new TLabel(this) { Caption = "Vælg den revisionsfil, du vil åbne.", Left = 8, Top = 22, AutoSize = true, Parent = Shape };
            PathLabeledLine = Line("Mappe", 52);
            FolderEdit = new TEdit(this) { Left = 8, Top = 72, Width = 600, Parent = this };
            SelectFolderSpeedButton = SpeedButton("...", SelectFolderSpeedButtonClick, 612, 71);
            RecursiveCheckBox = new TCheckBox(this) { Caption = "Medtag undermapper", Left = 8, Top = 98, Width = 200, Parent = this };
            ShowCheckedOutFilesCheckBox = new TCheckBox(this) { Caption = "Vis udtjekkede filer", Left = 220, Top = 98, Width = 200, Parent = this };
            ShowCheckedOutFilesCheckBox.OnClick = Sender => ShowCheckOutFilesAction.Execute();
            FileFormatLabeledLine = Line("Filtype", 124);
            FileFilterCheckBox = new TComboBox(this) { Left = 8, Top = 144, Width = 340, Parent = this };
            FileFilterCheckBox.OnChange = Sender => ChangeFileFilterAction.Execute();
            SearchLabeledLine = Line("Søg", 172);
            SearchTextEdit = new TEdit(this) { Left = 8, Top = 192, Width = 300, Parent = this };
            FindSpeedButton = SpeedButton("Søg", Sender => FindAction.Execute(), 312, 191);
            ShowOptionsLabeledLine = Line("Filer", 220);
            ListView = new TListView(this) { Left = 8, Top = 240, Width = 704, Height = 220, ViewStyle = TViewStyle.vsReport, RowSelect = true, ReadOnly = true, MultiSelect = false, Parent = this };
            foreach (string Caption in new[] { "Beskrivelse", "Filnavn", "Mappe", "Dato" })
            {
                TListColumn Column = ListView.Columns.Add();
                Column.Caption = Caption;
                Column.Width = Caption == "Dato" ? 90 : 200;
            }
            UpdateMsgPanel = new TPanel(this) { Left = 200, Top = 320, Width = 320, Height = 40, Visible = false, Parent = this };
            CancelSpeedButton = SpeedButton("Stop", CancelSpeedButtonClick, 240, 8);
            CancelSpeedButton.Parent = UpdateMsgPanel;
            BottomBevel = new TBevel(this) { Left = 8, Top = 468, Width = 704, Height = 2, Parent = this };
            ChangeDescriptionButton = Button(ChangeDescriptionAction, 8);
            DeleteFileButton = Button(DeleteFileAction, 96);
            PrintButton = Button(PrintAction, 184);
            EMailButton = Button(EMailAction, 272);
            HandleCheckOutBitBtn = new TBitBtn(this) { Left = 360, Top = 480, Width = 84, Parent = this };
            HandleCheckOutBitBtn.Action = HandleCheckOutAction;
            OpenFileButton = new TButton(this) { Caption = "Åbn", ModalResult = TModalResult.mrOk, Left = 456, Top = 480, Width = 84, Parent = this };
            CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrCancel, Left = 544, Top = 480, Width = 84, Parent = this };
            HelpButton = Button(HelpAction, 632);
            CheckOutPopupMenu = new TPopupMenu(this);
            Checkout1 = MenuItem(CheckOutAction);
            Checkin1 = MenuItem(CheckInAction);
            Undocheckout1 = MenuItem(UndoCheckOutAction);
            this.CancelButton = CloseButton;

            OnShow = FormShow;
            OnKeyDown = FormKeyDown;
            OnCloseQuery = FormCloseQuery;
            FormClosed += (s, e) => FormDestroy(this);
            ListView.OnDblClick = ListViewDblClick;
            ListView.SelectedIndexChanged += (s, e) => ListViewClick(ListView);
            FolderEdit.OnEnter = FolderEditEnter;
            FolderEdit.OnExit = FolderEditExit;
        }

        TAction NewAction(string Caption, TNotifyEvent OnExecute, TNotifyEvent OnUpdate)
        {
            TAction Action = new TAction(this) { Caption = Caption, ActionList = ActionList };
            Action.OnExecute = OnExecute;
            Action.OnUpdate = OnUpdate;
            return Action;
        }

        TLabeledLine Line(string Caption, int Top)
        {
            return new TLabeledLine(this) { Caption = Caption, Left = 8, Top = Top, Width = 704, Parent = this };
        }

        TSpeedButton SpeedButton(string Caption, TNotifyEvent OnClick, int Left, int Top)
        {
            TSpeedButton Button = new TSpeedButton(this) { Caption = Caption, Left = Left, Top = Top, Width = 60, Height = 23, Parent = this };
            Button.OnClick = OnClick;
            return Button;
        }

        TButton Button(TAction Action, int Left)
        {
            TButton Button = new TButton(this) { Left = Left, Top = 480, Width = 84, Parent = this };
            Button.Action = Action;
            return Button;
        }

        TMenuItem MenuItem(TAction Action)
        {
            TMenuItem Item = new TMenuItem(this) { Caption = Action.Caption };
            Item.OnClick = Sender => Action.Execute();
            CheckOutPopupMenu.Items.Add(Item);
            return Item;
        }
    }
}
