// The controls of TWorkInProgressMessageForm (its form resource, not in the tree): a small borderless window with the
// message, in the middle of the screen.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace WorkInProgressMessageFormUnit
{
	public partial class TWorkInProgressMessageForm
	{
		protected override void CreateComponents()
		{
			ClientWidth = 320;
			ClientHeight = 60;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			MessageLabel = new TLabel(this) { Caption = "", Left = 12, Top = 12, Width = 296, Height = 36, AutoSize = false, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
			Controls.Add(MessageLabel);
		}
	}
}
