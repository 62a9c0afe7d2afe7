// A new row frame has one cell (the printouts that draw one gray row under a heading use it as it comes).
namespace CyveviaRowFrameUnit
{
	public partial class TCyveviaRowFrame
	{
		public TCyveviaRowFrame() { Columns = 1; }
	}
}
