/*
 * Checks a file and then shows a dialog for attaching it as an external document. ShowDlg runs
 * three checks in order, each only if the previous one passed, and opens the form only when all
 * three pass. It rejects a bare file name that already matches an external document in the active
 * storage unit, a path that FileExists rejects, and a name of 130 or more characters, each with
 * its own message box. The form is prefilled from the path, and ticking the link box disables and
 * clears the year-independent box.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AttachExternalFileFormUnit
{
    [TUnitName("AttachExternalFileFormUnit")]
    public partial class TAttachExternalFileForm: TForm
    {
        public TLabel OriginalFileNameLabel;
        public TEdit OriginalFileNameEdit;
        public TLabel DescriptionLabel;
        public TEdit DescriptionEdit;
        public TCheckBox AsLinkCheckBox;
        public TButton OkButton;
        public TButton CancelButton;
        public TButton HelpButton;
        public TBevel Bevel1;
        public TCheckBox YearIndependent_CheckBox;
        public void HelpButtonClick(Object Sender) {
            HelpSystemUnit.THelpSystem.ShowHelp("AttachExternalFile_DLG");
        }
        public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift) 
		{
            if ((Key == 112) && (Shift == 0)) 
                HelpButtonClick(Sender);
        }
        /// <summary>
        /// Ticking link disables the year box and forces it unchecked. Unticking only re-enables it
        /// and leaves it unchecked. Sender is read as the check box that raised the click.
        /// </summary>
        public void AsLinkCheckBoxClick(Object Sender)
        {
            YearIndependent_CheckBox.Enabled = !(Sender as TCheckBox).Checked;
            if ((Sender as TCheckBox).Checked) YearIndependent_CheckBox.Checked = false;
        }
        public static bool ShowDlg([In] string FilePath, ref String Description, ref bool AsLink, ref bool YearIndep)
        {
            bool Result;
            TAttachExternalFileForm AttachExternalFileForm;
            bool Accepted = false;
            // tjek efter ekstern dokumenter med samme faktuelle filnavn
            Result = false;
            // Only the file name part is compared, so files with the same name in different
            // folders count as duplicates.
            if ((AttachedFileExtenderUnit.TAttachedFile.FindExtDocFromOriginalName(Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath), AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) == null)) 
                Result = true;
            if (!Result) {
                string s1 = AuditAppRes.Properties.Resources.AttachExternalFileForm_ExternalFileDuplicateQustion + " (" + FilePath + ")";
                AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(s1, TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] { TMsgDlgBtn.mbOK }, 0);
            }
            if (Result) {
                // Reached only when no duplicate was found. Any path FileExists rejects, such as a
                // folder, is reported here and stops the flow.
                Result = Elrevia.Vcl.Units.SysUtils.FileExists(FilePath);
                if (!(Result)) {
                    string s2 = AuditAppRes.Properties.Resources.AttachExternalFileForm_ExternalFileIsFolder + " (" + FilePath + ")";
                    AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(s2, TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] { TMsgDlgBtn.mbOK }, 0);
                }
            }
            if (Result) {
                string fname = Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath);
                int NameLength = (fname != null) ? fname.Length : 0;
                // A null name counts as length 0 and passes. The limit is exclusive, so 129
                // characters pass and 130 fail.
                Result = !(NameLength >= 130);
                if (!(Result)) {
                    AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("Filen har et for langt navn og kan ikke gemmes i revisionsfilen.\r\nFilens navn:\r\n" + FilePath, TMsgDlgType.mtError, new TMsgDlgBtn[] { TMsgDlgBtn.mbOK }, 0);
                }
            }
            if (Result) {
                AttachExternalFileForm = new TAttachExternalFileForm(null);
                try {
                    AttachExternalFileForm.OriginalFileNameEdit.Text = FilePath;
                    // The description defaults to the bare file name, e.g. C:\docs\report.pdf
                    // gives report.pdf.
                    AttachExternalFileForm.DescriptionEdit.Text = Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath);
                    if (AttachExternalFileForm.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk) {
                        Description = AttachExternalFileForm.DescriptionEdit.Text;
                        AsLink = AttachExternalFileForm.AsLinkCheckBox.Checked;
                        // YearIndep receives the inverse of the check box, so a ticked
                        // year-independent box returns false.
                        YearIndep = !AttachExternalFileForm.YearIndependent_CheckBox.Checked;
                        Accepted = true;
                    }
                } finally {
                    AttachExternalFileForm.Free();
                }
            }
            // Accepted, not Result, is returned, so a file that passes every check still yields
            // false if the user cancels. The ref parameters keep their input values unless OK was
            // pressed.
            return Accepted;
        }
        public TAttachExternalFileForm(Component AOwner) : base(AOwner) { }
        [TIdentifier(@"CreateNew")]
        public TAttachExternalFileForm(Component AOwner, int Dummy = 0, [In] TCustomForm.CustomFormCreateOption CreateOption = 0) : base(AOwner, Dummy, CreateOption) { }
    }
}
