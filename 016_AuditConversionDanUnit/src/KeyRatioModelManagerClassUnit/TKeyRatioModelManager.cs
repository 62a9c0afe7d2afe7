// The key ratio model manager of unit KeyRatioModelManagerClassUnit (not in the tree): the storage unit's manager of the
// key ratios; whether they are calculated (CalculateOn) and the handlers that give the calculation values from outside
// (a term of a year: the handler sets aValue and aResult.Value = true when it knows the term).
using System.Collections.Generic;
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;
using SimpleObjects;

namespace KeyRatioModelManagerClassUnit
{
	public delegate void TExternalValuesEvent(string aTerm, int aYear, TDoubleObject aValue, TBooleanObject aResult);

	[TUnitName("KeyRatioModelManagerClassUnit")]
	public partial class TKeyRatioModelManager : TMEPModelManager
	{
		readonly List<TExternalValuesEvent> FExternalValuesEvents = new List<TExternalValuesEvent>();

		/// <summary>The key ratios are calculated (set when a file's data is in place).</summary>
		public bool CalculateOn { get; set; }

		public void AddExternalValuesEvent(TExternalValuesEvent Event)
		{
			if (!FExternalValuesEvents.Contains(Event))
				FExternalValuesEvents.Add(Event);
		}

		public void RemoveExternalValuesEvent(TExternalValuesEvent Event)
		{
			FExternalValuesEvents.Remove(Event);
		}

		/// <summary>The value of a key ratio term (a BAS sum such as "B1") for the financial year StartDate..EndDate. The
		/// key ratio engine that computes the terms from the accounts is not in the tree.</summary>
		public double GetValueForYearAndTerm(Elrevia.Delphi.TDateTime StartDate, Elrevia.Delphi.TDateTime EndDate, string Term)
		{
			throw new System.NotSupportedException("The key ratio term " + Term + " can not be calculated: the key ratio engine is not in this program.");
		}

		public partial class KeyRatioModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly KeyRatioModelManagerClass Instance = new KeyRatioModelManagerClass { FInstanceTypeHandle = typeof(TKeyRatioModelManager).TypeHandle };
		}
	}
}

namespace KeyRatioModelManagerClassUnit.Units
{
	[TUnitName("KeyRatioModelManagerClassUnit")]
	public sealed partial class KeyRatioModelManagerClassUnit { }
}
