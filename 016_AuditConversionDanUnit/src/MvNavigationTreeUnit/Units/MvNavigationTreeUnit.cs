// The unit class of MvNavigationTreeUnit (not in the tree): the classes of the unit run its initialization through it.
using Elrevia.Delphi;

namespace MvNavigationTreeUnit.Units
{
	[TUnitName("MvNavigationTreeUnit")]
	public sealed partial class MvNavigationTreeUnit
	{
		static MvNavigationTreeUnit() { InitializeUnit(); }
		public static void InitializeUnit() { }
	}
}
