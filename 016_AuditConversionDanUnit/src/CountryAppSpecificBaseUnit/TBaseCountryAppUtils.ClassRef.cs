// The class reference of TBaseCountryAppUtils (its static methods take it as Self; TPostMd and TAuditStepFrame pass
// BaseCountryAppUtilsFactory.Instance) and the record TKeyOnPlanDefault its KeyOnPlanDefaultValues returns.
using Elrevia.Delphi;

namespace CountryAppSpecificBaseUnit
{
	public partial class TBaseCountryAppUtils
	{
		public partial class BaseCountryAppUtilsFactory : ObjectClassRef
		{
			public static readonly BaseCountryAppUtilsFactory Instance = new BaseCountryAppUtilsFactory { FInstanceTypeHandle = typeof(TBaseCountryAppUtils).TypeHandle };
		}
	}

	/// <summary>The planning defaults of the key-ratio percentages, as text.</summary>
	public struct TKeyOnPlanDefault
	{
		public string Percent1;
		public string Percent2;
		public string Percent3;
		public string Percent4;
		public string Percent5;
		public string PercentWO;
	}
}
