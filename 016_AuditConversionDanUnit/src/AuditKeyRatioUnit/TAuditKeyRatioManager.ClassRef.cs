// The class references of TAuditKeyRatioManager and TCountryKeyRatio (their static methods take them as Self).
using Elrevia.Delphi;

namespace AuditKeyRatioUnit
{
	public partial class TAuditKeyRatioManager
	{
		public partial class ManagerClassRef : ClassReference
		{
			public static readonly ManagerClassRef Instance = new ManagerClassRef { FInstanceTypeHandle = typeof(TAuditKeyRatioManager).TypeHandle };
		}
	}

	public abstract partial class TCountryKeyRatio
	{
		public partial class CountryClassRef : ClassReference
		{
			public static readonly CountryClassRef Instance = new CountryClassRef { FInstanceTypeHandle = typeof(TCountryKeyRatio).TypeHandle };
		}
	}
}
