// Replacement of the VCL unit Dialogs: ShowMessage, ShowMessageFmt and TSaveDialog over WinForms.
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TSaveDialog : System.ComponentModel.Component
	{
		public string FileName = "";
		public string Filter = "";
		public string DefaultExt = "";
		public string Title = "";
		public string InitialDir = "";

		public TSaveDialog(System.ComponentModel.Component AOwner) { }

		/// <summary>Shows the dialog; true when the user chose a file, which FileName then holds.</summary>
		public bool Execute()
		{
			using (SaveFileDialog D = new SaveFileDialog())
			{
				D.FileName = FileName;
				D.Filter = Filter;
				D.DefaultExt = DefaultExt;
				D.Title = Title;
				D.InitialDirectory = InitialDir;
				if (D.ShowDialog() != DialogResult.OK)
					return false;
				FileName = D.FileName;
				return true;
			}
		}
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
