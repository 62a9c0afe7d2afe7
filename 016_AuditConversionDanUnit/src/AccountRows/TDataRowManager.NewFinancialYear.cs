// AccountRows.TDataRowManager.NewFinancialYear (not in the tree), called by the year conversion
// (TAuditConversion.YearConvertAccountRowManager).
namespace AccountRows
{
	public partial class TDataRowManager
	{
		/// <summary>A new financial year: the rows stay, their account amounts are now those of the new year; the views
		/// showing them are told (the rows hold no values of a year of their own).</summary>
		public void NewFinancialYear()
		{
			DoChanged();
		}
	}
}
