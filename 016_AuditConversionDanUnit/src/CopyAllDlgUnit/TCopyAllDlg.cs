/*
 * Shows a modal dialog for choosing a source and a target path, each in an editable combo box. OK
 * stays enabled only while both combo texts are non-empty, and FormShow and both change handlers
 * apply the same rule. Pressing OK checks each path with TFileUtils.CorrectPath and closes the
 * dialog only if both pass. DlgCopyAll is the entry point: it creates the form, prepares both
 * combos, shows it, and writes the chosen paths back only on OK.
 */
namespace CopyAllDlgUnit
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using HelpSystemUnit;
    using CYVEVIAMessagesUnit;
    using CyveviaSystemUtils;
    using ShowPathUnit;

    [TUnitName("CopyAllDlgUnit")]
    public partial class TCopyAllDlg : TForm
    {
        public TComboBox ToComboBox;
        public TLabel FromLabel;
        public TLabel ToLabel;
        public TButton CancelButton;
        public TButton OKButton;
        public TButton HelpButton;
        public TComboBox FromComboBox;
        public TButton FromBrowseButton;
        public TButton ToBrowseButton;
        public TBevel Bevel1;
        internal string HelpKeyStr;

        public void HelpButtonClick(object Sender)
        {
            THelpSystem.ShowHelp("BackupApp");
        }

        /// <summary>
        /// Checks the source path first, then the target. On the first failure it shows an error
        /// and returns with ModalResult unset, so the dialog stays open for correction.
        /// </summary>
        public void OKButtonClick(object Sender)
        {
            string fromPath = FromComboBox.Text;
            string toPath = ToComboBox.Text;
            if (!TFileUtils.CorrectPath(ref fromPath))
            {
                TMEPMessages.ErrMsg(TErrMsgKind.ekError, 10242, "Fra-stihenvisningen er ikke korrekt.", "", "");
                return;
            }
            if (!TFileUtils.CorrectPath(ref toPath))
            {
                TMEPMessages.ErrMsg(TErrMsgKind.ekError, 10243, "Til-stihenvisningen er ikke korrekt.", "", "");
                return;
            }
            // Setting ModalResult closes the modal form and makes ShowModal return mrOk, which
            // DlgCopyAll tests.
            ModalResult = TModalResult.mrOk;
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // 0x70 is the Windows virtual-key code for F1. The comparison with an empty shift set
            // means Shift+F1 or Ctrl+F1 does not open help.
            const ushort VK_F1 = 0x70;
            if (Key == VK_F1 && Shift == default(TShiftState))
                HelpButtonClick(Sender);
        }

        /// <summary>
        /// The path dialog starts from the current text. A chosen path is inserted at the top and
        /// selected even if it is already in the list, so duplicates can build up. The change
        /// handler is called directly so the OK button state is re-evaluated.
        /// </summary>
        public void FromBrowseButtonClick(object Sender)
        {
            string dialogPath = FromComboBox.Text;
            if (ShowPathUnit.TShowPath.ShowPathDlgBox(ref dialogPath, ""))
            {
                FromComboBox.Items.Insert(0, dialogPath);
                FromComboBox.ItemIndex = 0;
                FromComboBoxChange(FromComboBox);
            }
        }

        public void ToBrowseButtonClick(object Sender)
        {
            string dialogPath = ToComboBox.Text;
            if (ShowPathUnit.TShowPath.ShowPathDlgBox(ref dialogPath, ""))
            {
                ToComboBox.Items.Insert(0, dialogPath);
                ToComboBox.ItemIndex = 0;
                ToComboBoxChange(ToComboBox);
            }
        }

        /// <summary>
        /// This enabling rule is repeated in FromComboBoxChange and ToComboBoxChange, so all three
        /// must be changed together.
        /// </summary>
        public void FormShow(object Sender)
        {
            OKButton.Enabled = (!string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text)) ? true : false;
        }

        public void FromComboBoxChange(object Sender)
        {
            OKButton.Enabled = (!string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text)) ? true : false;
        }

        public void ToComboBoxChange(object Sender)
        {
            OKButton.Enabled = (!string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text)) ? true : false;
        }

        /// <summary>
        /// FromDir and ToDir are input and output: they seed the combos and are overwritten only
        /// when the dialog returns mrOk. The result is true only in that case. The finally block
        /// frees the form even if preparing or showing it throws.
        /// </summary>
        [TMethod(4)]
        public static bool DlgCopyAll(TCopyAllDlg.MetaTCopyAllDlg Self, ref string FromDir, ref string ToDir, byte FromHistId, byte ToHistId, [In, DefaultParameterValue("")] string KeyStr)
        {
            var tempHisList = new CopyHistoryId();
            tempHisList.FromHistId = FromHistId;
            TCopyAllDlg tempForm = new TCopyAllDlg(null);
            try
            {
                tempForm.HelpKeyStr = KeyStr;
                // Both combos are filled before ShowModal, and tempHisList is passed by reference,
                // so the source call runs before the target call and the target call sees any
                // change the first one made.
                bhh(ref tempHisList, tempHisList.FromHistId, tempForm.FromComboBox, FromDir);
                bhh(ref tempHisList, ToHistId, tempForm.ToComboBox, ToDir);
                bool result = (tempForm.ShowModal() == (int)TModalResult.mrOk) ? true : false;
                if (result)
                {
                    FromDir = tempForm.FromComboBox.Text;
                    ToDir = tempForm.ToComboBox.Text;
                    // Only runs after OK, with the final combo texts, so a cancelled dialog leaves
                    // tempHisList and the passed directories untouched.
                    bhi(ref tempHisList, tempHisList.FromHistId, FromDir);
                    bhi(ref tempHisList, ToHistId, ToDir);
                }
                return result;
            }
            finally
            {
                tempForm.Free();
            }
        }

        /// <summary>
        /// DlgCopyAll passes a null owner, so the form is freed only by its explicit Free call.
        /// </summary>
        public TCopyAllDlg(Component AOwner) : base(AOwner)
        {
        }

        static TCopyAllDlg() { RuntimeHelpers.RunClassConstructor(typeof(CopyAllDlgUnit.Units.CopyAllDlgUnit).TypeHandle); }

        [TIdentifier("CreateNew")]
        public TCopyAllDlg(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption) : base(AOwner, Dummy, CreateOption)
        {
        }
    }
}
