// LabeledLine.TLabeledLine (not in the tree): a group caption of a dialog: its text followed by a line to the right
// edge, as the options and file-list dialogs head their sections with it.
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace LabeledLine
{
	public class TLabeledLine : TLabel
	{
		public TLabeledLine(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			AutoSize = false;
			Height = 17;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int X = (int)e.Graphics.MeasureString(Text, Font).Width + 4, Y = Height / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, X, Y, Width, Y);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, X, Y + 1, Width, Y + 1);
		}
	}
}
