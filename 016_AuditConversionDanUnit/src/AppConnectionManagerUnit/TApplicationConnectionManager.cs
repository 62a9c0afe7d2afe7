// Unit AppConnectionManagerUnit (not in the tree): the application-connection manager through which other programs send
// commands to the audit application. Plain stand-in: there is no connection server on this machine, so no command arrives.
namespace AppConnectionManagerUnit
{
	/// <summary>The server side that other programs connect through (TAuditApp keeps the one it is given).</summary>
	public partial interface IAppConnectionServerConnector { }

	public partial class TApplicationConnectionManager
	{
		private static TApplicationConnectionManager FInstance;

		public static TApplicationConnectionManager GetInstance()
		{
			if (FInstance == null) FInstance = new TApplicationConnectionManager();
			return FInstance;
		}

		/// <summary>Runs the commands that arrived since the last idle: none without a connection server.</summary>
		public void IdleAction(object Sender, ref bool Done) { }
	}
}

namespace AppConnectionManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppConnectionManagerUnit")]
	public sealed partial class AppConnectionManagerUnit { }
}
