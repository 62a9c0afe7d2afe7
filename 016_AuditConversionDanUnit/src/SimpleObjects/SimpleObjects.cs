// Unit SimpleObjects (not in the tree): a value wrapped in an object, so an event can hand a value back to its caller.
using Elrevia.Delphi;

namespace SimpleObjects
{
	[TUnitName("SimpleObjects")]
	public partial class TDoubleObject
	{
		public double Value;
	}

	[TUnitName("SimpleObjects")]
	public partial class TBooleanObject
	{
		public bool Value;
	}
}
