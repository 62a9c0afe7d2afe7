// Unit AppConnectionManagerUnit (not in the tree): the application-connection manager through which other programs send
// commands to the audit application (the connector to the server is 019's IAppConnectionServerConnector). Plain
// stand-in: no command queue is in the tree and no server runs on this machine, so no command arrives.
namespace AppConnectionManagerUnit
{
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
