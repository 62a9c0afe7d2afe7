// CyveviaReportUnit.TCyveviaReport (not in the tree), fields: a value of the audit file printed by its address (the
// named addresses "name", "ssn"... that the data provider's NaAddressHandlerUnit.TNaAddr answers).
namespace CyveviaReportUnit
{
	public partial class TCyveviaReport
	{
		/// <summary>
		/// Prints the value at Address (as TextPrint, MaxWidth clipping), asked of the report's data provider; an address no
		/// item of it answers prints nothing. EmptyIsAnything: an empty value counts as printed for AnythingInFieldsEnd.
		/// </summary>
		public void TextFieldPrint(CyveviaAddressInterfaceUnit.ICyveviaAddress Address, double Position, string Font, ReportTypesUnit.TTabAlignment Alignment, bool EmptyIsAnything = false, double MaxWidth = -1, CyveviaFrameUnit.TCyveviaFrame Frame = null)
		{
			string Value = "";
			DataProviderUnit.TDataProvider Provider = FDataProvider as DataProviderUnit.TDataProvider;
			if (Provider != null && Address is NaCyveviaAddressUnit.TNaCyveviaAddress)
				foreach (var Item in Provider.FItems)
					if (Item.Value is NaAddressHandlerUnit.TNaAddr)
						Value = ((NaAddressHandlerUnit.TNaAddr)Item.Value).ValueAsString(null, null, Address) ?? "";
			AddText(Value, Position, Font, Alignment, MaxWidth, TTextObjType.TextObjType_String, Value);
			if (EmptyIsAnything) MarkAnything();
		}
	}
}
