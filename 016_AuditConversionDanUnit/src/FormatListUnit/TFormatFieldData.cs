// FormatListUnit.TFormatFieldData (not in the tree): the common base of the field formats a printout hands to the report engine
// (TFormatFloat, TFormatDateTime); printouts free a format through it. A format holds nothing to release.
namespace FormatListUnit
{
	[Elrevia.Delphi.TUnitName("FormatListUnit")]
	public partial class TFormatFieldData
	{
		public void Free() { }
	}

	public partial class TFormatFloat : TFormatFieldData { }

	public partial class TFormatDateTime : TFormatFieldData { }
}
