// The class reference of NaAddressHandlerUnit.TNaAddr (its static methods take it as Self).
using Elrevia.Delphi;

namespace NaAddressHandlerUnit
{
	public partial class TNaAddr
	{
		public partial class NaAddrFactory : ObjectClassRef
		{
			public static readonly NaAddrFactory Instance = new NaAddrFactory { FInstanceTypeHandle = typeof(TNaAddr).TypeHandle };
		}
	}
}
