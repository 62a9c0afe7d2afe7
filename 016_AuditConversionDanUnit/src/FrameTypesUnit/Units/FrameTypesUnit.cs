// The unit class of FrameTypesUnit (not in the tree).
using Elrevia.Delphi;

namespace FrameTypesUnit.Units
{
	[TUnitName("FrameTypesUnit")]
	public sealed partial class FrameTypesUnit
	{
		static FrameTypesUnit() { InitializeUnit(); }
		public static void InitializeUnit() { }
	}
}
