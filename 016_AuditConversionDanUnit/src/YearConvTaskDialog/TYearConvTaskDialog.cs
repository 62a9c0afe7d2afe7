/*
 * Modal dialog with Danish captions that lets the user choose which conversion tasks run
 * automatically at year change. Execute creates the form, sets its captions, and fills the check
 * list with one TConvObj per conversion type enabled in AppUtils.ConversionIDs. It then shows the
 * form modally. While it is open, the click handlers mirror each row's check state into its
 * TConvObj and show that row's help text. On confirmation, every object's flag is stored through
 * RePaths.SetYearConvTask, then the conversion runs for the active storage unit. The form is freed
 * in all cases.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Windows.Forms;

namespace YearConvTaskDialog
{
    [Elrevia.Delphi.TUnitName("YearConvTaskDialog")]
    public partial class TYearConvTaskDialog : TForm
    {
        public TPanel Button_Panel;
        public TButton CancelButton;
        public TButton OkButton;
        public TPanel Panel1;
        public TShape Shape15;
        public TLabel YearConversionOfPagesAndSign_Label;
        public TLabel GuidePage_HelpText_Label;
        public TPanel ConvertPanel;
        public TLabel ConversionByTask_Label;
        public TLabel ConversionByTask_HelpText_Label;
        public TCheckListBox YearConv_CheckListBox;
        public TMemo Explanation_Memo;
        internal int FYear;

        public void FormCloseQuery(object Sender, ref bool CanClose)
        {
            AuditStorageUnit.TAuditStorageUnit su;
            su = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
        }

        /// <summary>
        /// Shows the help text of the row at ItemIndex, read from the TConvObj that
        /// FillYearConv_CheckListBox stored with that row.
        /// </summary>
        public void YearConv_CheckListBoxClick(object Sender)
        {
            Explanation_Memo.Clear();
            Explanation_Memo.Text = ((Sender as TCheckListBox).Items.get_Objects((Sender as TCheckListBox).ItemIndex) as TConvObj).ConvHelpText;
        }

        /// <summary>
        /// Copies every row's check state into its TConvObj. Execute later reads ConvChecked from
        /// these objects, not from the list itself.
        /// </summary>
        public void YearConv_CheckListBoxClickCheck(object Sender)
        {
            int i;
            for( i = 0 ; i <= (Sender as TCheckListBox).Count - 1 ; i++ )
            {
                ((Sender as TCheckListBox).Items.get_Objects(i) as TConvObj).ConvChecked = (Sender as TCheckListBox).get_Checked(i);
            }
        }

        internal void FillYearConv_CheckListBox()
        {
            OptionsUnit.TConvType cTo;
            TConvObj yearConvObj;
            // i counts only the rows actually added. Conversion types that are skipped add no row,
            // so i can lag behind the enum ordinal.
            int i = 0;
            YearConv_CheckListBox.Clear();
            OptionsUnit.TConvTypes cai = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDs();
            // Walks every conversion type from ctEmptSign to ctRinseLYExtDoc by stepping the byte
            // value of the enum.
            for( cTo = OptionsUnit.TConvType.ctEmptSign ; cTo <= OptionsUnit.TConvType.ctRinseLYExtDoc ; cTo = (OptionsUnit.TConvType)((byte)cTo + 1) )
            {
                // ConversionIDs is read as a 16-bit mask, so types with ordinal 16 or more never
                // get a row. For example, the type with ordinal 3 is added only when bit value 8
                // is set in cai.
                if( ((byte)cTo < 16) && ((ushort)cai & (1 << (byte)cTo)) != 0 )
                {
                    yearConvObj = new TConvObj();
                    yearConvObj.ConvType = cTo;
                    yearConvObj.ConvLabel = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(cTo);
                    yearConvObj.ConvHelpText = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualHelpText(cTo);
                    // The initial tick comes from the stored year-change setting for this type.
                    yearConvObj.ConvChecked = RePaths.Units.RePaths.GetYearConvTask(cTo);
                    YearConv_CheckListBox.AddItem(AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(cTo), yearConvObj);
                    // Uses i rather than the enum ordinal because the new row's index is i.
                    YearConv_CheckListBox.set_Checked(i, yearConvObj.ConvChecked);
                    i = i + 1;
                }
            }
        }

        public static bool Execute()
        {
            bool result;
            TYearConvTaskDialog dialog;
            int i;
            TConvObj yearConvObj;
            // The form is created without an owner, so the finally block must free it.
            dialog = new TYearConvTaskDialog(null);
            try
            {
                dialog.YearConversionOfPagesAndSign_Label.Caption = "Årskifte";
                dialog.GuidePage_HelpText_Label.Caption = "Nedenfor vælges hvad der automatisk skal ske ved årsskifte.";
                dialog.ConversionByTask_Label.Caption = "Automatiske hændelser ved årsskifte";
                dialog.ConversionByTask_HelpText_Label.Caption = "Yderligere beskrivelse af hændelsen";
                dialog.CancelButton.Caption = "Annuller";
                dialog.Caption = "Årskifte";
                // Must run before ShowModal, so that the list and its TConvObj rows exist when the
                // user interacts with it.
                dialog.FillYearConv_CheckListBox();
                dialog.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
                // Only a modal result of 1 counts as confirmation. Any other result saves nothing
                // and skips the conversion.
                result = dialog.ShowModal() == 1;
                if( result )
                {
                    // Stores every row's choice, ticked or not, so settings for cleared rows are
                    // also written.
                    for( i = 0 ; i <= dialog.YearConv_CheckListBox.Count - 1 ; i++ )
                    {
                        yearConvObj = dialog.YearConv_CheckListBox.Items.get_Objects(i) as TConvObj;
                        RePaths.Units.RePaths.SetYearConvTask(yearConvObj.ConvType, yearConvObj.ConvChecked);
                    }
                    // Runs only after every choice has been stored.
                    AuditAppUnit.Units.AuditAppUnit.AuditApp.Cnv.ConvertByTask(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
                }
            }
            finally
            {
                // Runs even if the fill, the dialog or the conversion throws.
                dialog.Free();
            }
            return result;
        }

        /// <summary>
        /// Standard constructor that passes the owner on to TForm.
        /// </summary>
        public TYearConvTaskDialog(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Exposed as CreateNew; passes Dummy and the create option straight to the TForm
        /// constructor of the same shape.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TYearConvTaskDialog(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption a)
            : base(AOwner, Dummy, a)
        {
        }
    }
}
