// FormatListUnit.TFormatFloat (not in the tree): the number format a printout hands to the report engine with a value
// (zeros shown or not, thousands separator, decimals). Only the type is used by the units that build now.
namespace FormatListUnit
{
	[Elrevia.Delphi.TUnitName("FormatListUnit")]
	public partial class TFormatFloat
	{
		public void Free() { }
	}
}
