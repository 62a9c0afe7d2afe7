/*
 * Shows a modal dialog that asks for a graph name. ShowDlg creates the form with no owner, clears
 * the edit box, shows it modally and frees it in a finally block. It reports whether the dialog
 * was confirmed and hands back the entered name.
 */
namespace SaveGraph_NameDlg {
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("SaveGraph_NameDlg")]
    public partial class TSaveGraph_Name : TForm
    {
        public TPanel Top_Panel;
        public TPanel Button_Panel;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TLabel Graph_Name_Label;
        public TEdit Graph_Name_Edit;
        // (*PUBLIC DECLARATIONS*)
        [TMethodAttribute(4u)]
        public static bool ShowDlg(TSaveGraph_Name.SaveGraphClassRef Self, out string SaveName)
        { 
            TSaveGraph_Name SaveGraph_Name = new TSaveGraph_Name(null);
            try {
                SaveGraph_Name.Graph_Name_Edit.Text = "";
                // Only a modal result of 1 counts as confirmed. A confirmed dialog with an empty
                // edit still returns true, with SaveName "", so callers must check for an empty
                // name themselves.
                if (SaveGraph_Name.ShowModal() == 1)
                {
                    if (!(SaveGraph_Name.Graph_Name_Edit.Text == ""))
                    {
                        // Three spaces are appended to any non-empty name before it is returned.
                        SaveName = SaveGraph_Name.Graph_Name_Edit.Text + "   ";
                        return true;
                    } else {
                        SaveName = "";
                        return true;
                    }
                } else {
                    SaveName = "";
                    return false;
                }
            }
            finally
            {SaveGraph_Name.Free();}
        }

        public TSaveGraph_Name(Component AOwner)
             : base(AOwner)
        {
        }

        public TSaveGraph_Name(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption)
             : base(AOwner, Dummy, CreateOption)
        {
        }
    }
}
