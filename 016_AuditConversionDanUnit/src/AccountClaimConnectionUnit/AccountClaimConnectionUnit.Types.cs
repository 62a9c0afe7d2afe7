// The pieces of AccountClaimConnectionUnit not in the tree: the unit class (its class constructor runs before the
// classes'), the interface the risk, company and print code hold a post's account claim connections by, and the class
// references of TAccountClaimConnections and TAccountClaimConnection (the Self of their class methods).
using Elrevia.Delphi;

namespace AccountClaimConnectionUnit.Units
{
	[TUnitName("AccountClaimConnectionUnit")]
	public sealed partial class AccountClaimConnectionUnit
	{
	}
}

namespace AccountClaimConnectionUnit
{
	/// <summary>The account claims a risk or a text is connected to: the checked claims' ids or short names as comma lists.</summary>
	[TUnitName("AccountClaimConnectionUnit")]
	public interface IAccountClaimConnections
	{
		string MakeRefCommaList();
		string MakeShortValueCommaList();
	}

	public partial class TAccountClaimConnections
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AccountClaimConnectionsRef : ObjectClassRef
		{
			public static readonly AccountClaimConnectionsRef Instance = new AccountClaimConnectionsRef { FInstanceTypeHandle = typeof(TAccountClaimConnections).TypeHandle };
		}
	}

	public partial class TAccountClaimConnection
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AccountClaimConnectionRef : ObjectClassRef
		{
			public static readonly AccountClaimConnectionRef Instance = new AccountClaimConnectionRef { FInstanceTypeHandle = typeof(TAccountClaimConnection).TypeHandle };
		}
	}
}
