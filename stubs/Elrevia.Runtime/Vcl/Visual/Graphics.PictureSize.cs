// Replacement of the VCL members 016's printouts use on a picture and an image (units Graphics, ExtCtrls): the picture's size
// in pixels (its bitmap's; an empty picture is 0 x 0) and Free of an image made without an owner.
namespace Elrevia.Vcl
{
	public partial class TPicture
	{
		public int Width { get { return Bitmap.Width; } }
		public int Height { get { return Bitmap.Height; } }
	}

	public partial class TImage
	{
		public void Free() { Dispose(); }
	}
}
