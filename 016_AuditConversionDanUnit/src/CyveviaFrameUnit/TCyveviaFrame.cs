// CyveviaFrameUnit (not in the tree): the frame the report engine's print calls can draw around one printed item. The
// printouts pass none (null); the engine draws row frames (CyveviaRowFrameUnit) instead.
namespace CyveviaFrameUnit
{
	[Elrevia.Delphi.TUnitName("CyveviaFrameUnit")]
	public partial class TCyveviaFrame
	{
	}
}
