// The unit class of CyveviaRowFrameUnit (not in the tree).
using Elrevia.Delphi;

namespace CyveviaRowFrameUnit.Units
{
	[TUnitName("CyveviaRowFrameUnit")]
	public sealed partial class CyveviaRowFrameUnit
	{
		static CyveviaRowFrameUnit() { InitializeUnit(); }
		public static void InitializeUnit() { }
	}
}
