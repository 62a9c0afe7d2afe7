// The date object of unit CYVEVIADateUnit (not in the tree), with the members its callers use: a date held as a
// Delphi date (DelphiDateFactor), kept as its year, month and day (set one by one, as the diagram analysis steps a
// month past December before carrying the year) and the time of day.
using Elrevia.Delphi;

namespace CYVEVIADateUnit
{
	[TUnitName("CYVEVIADateUnit")]
	public partial class TCyveviaDate
	{
		ushort FYear = 1899, FMonth = 12, FDay = 30;
		double FTime;

		public TDateTime DelphiDateFactor
		{
			get { return new TDateTime(new System.DateTime(FYear, FMonth, FDay)).Value + FTime; }
			set
			{
				double Days = System.Math.Floor(value.Value);
				System.DateTime D = System.DateTime.FromOADate(Days);
				FYear = (ushort)D.Year; FMonth = (ushort)D.Month; FDay = (ushort)D.Day;
				FTime = value.Value - Days;
			}
		}
		public void Free() { }
	}
}
