// The yearly amounts of unit AccountRowManagerTypes (not in the tree; its other types TRowZone, TARMKind are not
// written): an account's closing balance in each year, the latest year first.
using Elrevia.Delphi;

namespace AccountRowManagerTypes
{
	[TUnitName("AccountRowManagerTypes")]
	public partial class TARMValues
	{
		public TARMValues(int MaxYears) { Values = new Currency[MaxYears]; }
		public TARMValues() : this(0) { }

		public Currency[] Values { get; private set; }
		public int MaxYears { get { return Values.Length; } }

		/// <summary>Copies Source's amounts: every year when Year is -1, else only that year.</summary>
		public void Assign(TARMValues Source, int Year)
		{
			if (Year == -1)
				Values = (Currency[])Source.Values.Clone();
			else
				Values[Year] = Source.Values[Year];
		}

		public void Free() { TObjectHelper.Free(this); }

		public bool HasValues()
		{
			foreach (Currency Value in Values)
				if (Value != 0)
					return true;
			return false;
		}
	}
}
