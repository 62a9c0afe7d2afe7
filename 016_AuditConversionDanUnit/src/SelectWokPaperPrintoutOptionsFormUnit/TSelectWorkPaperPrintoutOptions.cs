/*
 * Provides a modal dialog with OK, Cancel and one check box that switches work-paper printout
 * options between two values, plus a mapping of those values to display text. ShowDlg checks the
 * box from the current value, shows the form modally and writes a new value back only when the
 * user presses OK. CnvPrintoutOptionsToString returns fixed text for the two known values and null
 * for any other.
 */
namespace SelectWokPaperPrintoutOptionsFormUnit
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    /// <summary>
    ///     Compiled from SelectWokPaperPrintoutOptionsFormUnit.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("SelectWokPaperPrintoutOptionsFormUnit")]
    public partial class TSelectWorkPaperPrintoutOptions : TForm
    {
        public TButton OKBtn;
        public TButton CancelBtn;
        /// <summary>
        /// This is the only control whose state ShowDlg reads back into the options.
        /// </summary>
        public TCheckBox LongText_CheckBox;

        /// <summary>
        /// Returns true only when ShowModal returns mrOk. On cancel, Options is left exactly as it
        /// came in. The form is created without an owner, so it is freed explicitly in the finally
        /// block.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ShowDlg(TSelectWorkPaperPrintoutOptions.PrintoutOptionsTarget Self, ref TWorkPaperPrintoutOptions Options)
        {
            TSelectWorkPaperPrintoutOptions SelectWorkPaperPrintoutOptions;
            bool Result;
            SelectWorkPaperPrintoutOptions = new TSelectWorkPaperPrintoutOptions(null);

            try
            {
                // Any incoming value other than aspoNormalWLongText leaves the box unchecked.
                SelectWorkPaperPrintoutOptions.LongText_CheckBox.Checked =
                    (Options == TWorkPaperPrintoutOptions.aspoNormalWLongText);
                Result = SelectWorkPaperPrintoutOptions.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk;

                if (Result)
                {
                    // On OK the value always collapses to one of the two options. For example, any
                    // incoming value with the box left unchecked becomes aspoNormal.
                    if (SelectWorkPaperPrintoutOptions.LongText_CheckBox.Checked)
                        Options = TWorkPaperPrintoutOptions.aspoNormalWLongText;
                    else
                        Options = TWorkPaperPrintoutOptions.aspoNormal;
                }
            }
            finally
            {
                // Frees the form whether ShowModal returned normally or threw.
                SelectWorkPaperPrintoutOptions.Free();
            }

            return Result;
        }

        /// <summary>
        /// Maps aspoNormalWLongText and aspoNormal to their fixed strings. Any other value takes
        /// the default branch and returns null, because Result starts as default.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string CnvPrintoutOptionsToString(
            TSelectWorkPaperPrintoutOptions.PrintoutOptionsTarget Self,
            TWorkPaperPrintoutOptions Options)
        {
            string Result = default;
            switch (Options)
            {
                case TWorkPaperPrintoutOptions.aspoNormalWLongText:
                    Result = "Med åtgärdens beskrivning";
                    break;
                case TWorkPaperPrintoutOptions.aspoNormal:
                    Result = "Utan åtgärdens beskrivning";
                    break;
                default:
                    return Result;
            }

            return Result;
        }

        static TSelectWorkPaperPrintoutOptions()
        {
            
            // Makes sure the form unit's class constructor has run before this form type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(SelectWokPaperPrintoutOptionsFormUnit.Units.SelectWokPaperPrintoutOptionsFormUnit).TypeHandle);
        }

        /// <summary>
        /// Standard form constructor that takes an owner. ShowDlg passes null.
        /// </summary>
        public TSelectWorkPaperPrintoutOptions(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Creates the form through CreateNew with a dummy integer and form options. Both default
        /// when omitted.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateNew")]
        public TSelectWorkPaperPrintoutOptions(Component AOwner,
                                               [DefaultParameterValue(0)] int Dummy,
                                               [In]
                                               [DefaultParameterValue(default(TCustomForm.CustomFormOptions))]
                                               TCustomForm.CustomFormOptions zeroProperties1) : base(AOwner, Dummy, zeroProperties1)
        {
        }
    }
}
