// The unit class of PrintDlgUnit (not in the tree): the units that use it run its class constructor first; the unit's
// global the tree uses is NoPageBreakReport, the combined report of the print dialog's pass without page breaks.
namespace PrintDlgUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintDlgUnit")]
	public sealed partial class PrintDlgUnit
	{
		public static TNoPageBreakReport NoPageBreakReport;
	}
}
