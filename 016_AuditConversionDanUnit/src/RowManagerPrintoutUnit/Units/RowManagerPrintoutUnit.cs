// The unit class of RowManagerPrintoutUnit (not in the tree): TRowManagerPrintout runs its class constructor first.
namespace RowManagerPrintoutUnit.Units
{
	[Elrevia.Delphi.TUnitName("RowManagerPrintoutUnit")]
	public sealed partial class RowManagerPrintoutUnit
	{
	}
}
