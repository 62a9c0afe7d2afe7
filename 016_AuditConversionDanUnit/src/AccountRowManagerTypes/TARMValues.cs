// The yearly amounts of unit AccountRowManagerTypes (not in the tree; its other types TRowZone, TARMKind are not
// written): an account's closing balance in each year, the latest year first.
using Elrevia.Delphi;

namespace AccountRowManagerTypes
{
	[TUnitName("AccountRowManagerTypes")]
	public partial class TARMValues
	{
		public TARMValues(int MaxYears) { Values = new Currency[MaxYears]; }

		public Currency[] Values { get; }
		public int MaxYears { get { return Values.Length; } }

		public bool HasValues()
		{
			foreach (Currency Value in Values)
				if (Value != 0)
					return true;
			return false;
		}
	}
}
