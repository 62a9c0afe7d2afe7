// Replacement of the VCL unit ExtCtrls: TImage over a WinForms PictureBox.
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TImage : PictureBox
	{
		public readonly TPicture Picture = new TPicture();

		public TImage(System.ComponentModel.Component AOwner)
		{
			SizeMode = PictureBoxSizeMode.Zoom;
			Picture.OnChange = PictureChanged;
		}

		private void PictureChanged(object Sender)
		{
			System.Drawing.Bitmap B = Picture.Bitmap.FBitmap;
			Image = B == null ? null : new System.Drawing.Bitmap(B);
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class ExtCtrls { }
}
