// Replacement of the VCL unit Dialogs: ShowMessage, ShowMessageFmt and TSaveDialog over WinForms.
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	/// <summary>The save dialog: an open dialog (as in the VCL) that shows WinForms' save dialog.</summary>
	public partial class TSaveDialog : TOpenDialog
	{
		public TSaveDialog(System.ComponentModel.Component AOwner) : base(AOwner) { }

		protected override FileDialog NewFileDialog() { return new SaveFileDialog(); }
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Dialogs
	{
		public static void ShowMessage(string Msg)
		{
			MessageBox.Show(Msg, System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath));
		}

		public static void ShowMessageFmt(string Msg, object[] Params)
		{
			ShowMessage(SysUtils.Format(Msg, Params));
		}
	}
}
