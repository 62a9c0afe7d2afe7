/*
 * Shows a modal dialog that asks for a title and returns the typed text, or null if the dialog is
 * not confirmed with OK. ShowDlg creates the form with no owner and frees it itself. Pressing
 * Enter in the edit box is swallowed and passed on to the exit handler.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;


namespace AddPositionDlgUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("AddPositionDlgUnit")]
	public partial class TAddPositionDlg : Elrevia.Vcl.TForm
	{
		public Elrevia.Vcl.TButton OkButton;
		public Elrevia.Vcl.TButton CancelButton;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TBevel ButtonSectionSeparationBevel;
		public Elrevia.Vcl.TEdit NewTitleEdit;
		public Elrevia.Vcl.TLabel Label3;
		public void NewTitleEditExit(object Sender)
		{
		}

		/// <summary>
		/// Setting Key to '\0' consumes the Enter key, so the edit box never receives a carriage
		/// return; the exit handler is then called with a null Sender.
		/// </summary>
		public void NewTitleEditKeyPress(object Sender, ref char Key)
		{
			if (Key == '\r')
			{
				Key = '\0';
				NewTitleEditExit(null);
			}
		}

		/// <summary>
		/// Self is not read. Result stays null unless ShowModal returns mrOk. Free runs in the
		/// finally block, so the form is released even if ShowModal throws.
		/// </summary>
		public static string ShowDlg(TAddPositionDlg.AddPositionDlgClassRef Self)
		{
			TAddPositionDlg AddPositionDlg;
			string Result = null;
			AddPositionDlg = new TAddPositionDlg(null);
			try
			{
				if (AddPositionDlg.ShowModal() == (int) Elrevia.Vcl.TModalResult.mrOk)
					Result = AddPositionDlg.NewTitleEdit.Text;
			}
			finally
			{
				AddPositionDlg.Free();
			}

			return Result;
		}

		public TAddPositionDlg(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TAddPositionDlg(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.TCustomForm.CustomFormCreateOption)0), System.Runtime.InteropServices.In()] Elrevia.Vcl.TCustomForm.CustomFormCreateOption a)
			: base(AOwner, Dummy, a)
		{
		}
		static TAddPositionDlg()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AddPositionDlgUnit.Units.AddPositionDlgUnit).TypeHandle);
		}
	}
}
