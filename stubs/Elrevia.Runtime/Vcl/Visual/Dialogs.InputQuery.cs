// Replacement of the VCL unit Dialogs: InputQuery, a dialog asking the user for one text.
using System.Windows.Forms;

namespace Elrevia.Vcl.Units
{
	public sealed partial class Dialogs
	{
		/// <summary>Asks for a text under ACaption with the prompt APrompt, starting from Value; true (and Value set) on OK.</summary>
		public static bool InputQuery(string ACaption, string APrompt, ref string Value)
		{
			using (Form F = new Form { Text = ACaption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false, Width = 360, Height = 150 })
			{
				Label L = new Label { Left = 12, Top = 12, Width = 320, Text = APrompt };
				TextBox E = new TextBox { Left = 12, Top = 36, Width = 320, Text = Value ?? "" };
				Button Ok = new Button { Left = 176, Top = 70, Width = 75, Text = "OK", DialogResult = DialogResult.OK };
				Button Cancel = new Button { Left = 257, Top = 70, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
				F.Controls.AddRange(new Control[] { L, E, Ok, Cancel });
				F.AcceptButton = Ok;
				F.CancelButton = Cancel;
				if (F.ShowDialog() != DialogResult.OK) return false;
				Value = E.Text;
				return true;
			}
		}
	}
}
