// The unit class of PrintTreeUnit (not in the tree).
using Elrevia.Delphi;

namespace PrintTreeUnit.Units
{
	[TUnitName("PrintTreeUnit")]
	public sealed partial class PrintTreeUnit
	{
		static PrintTreeUnit() { InitializeUnit(); }
		public static void InitializeUnit() { }
	}
}
