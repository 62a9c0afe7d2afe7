// The class reference of TBaseCountrySpecific (its static methods take it as Self; the tree names its instance
// SmallDocumentation) and the unit class CountrySpecificBaseUnit the class constructor runs (no unit globals).
using Elrevia.Delphi;

namespace CountrySpecificBaseUnit
{
	public abstract partial class TBaseCountrySpecific
	{
		public partial class ClassSelfHandle : ObjectClassRef
		{
			public static readonly ClassSelfHandle SmallDocumentation = new ClassSelfHandle { FInstanceTypeHandle = typeof(TBaseCountrySpecific).TypeHandle };
		}
	}
}

namespace CountrySpecificBaseUnit.Units
{
	[TUnitName("CountrySpecificBaseUnit")]
	public sealed partial class CountrySpecificBaseUnit { }
}
