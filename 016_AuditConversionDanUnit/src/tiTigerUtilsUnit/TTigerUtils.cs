// The class TTigerUtils of unit tiTigerUtilsUnit (not in the tree): the bureau connection state chosen in the
// options, kept in the application settings (ServerState, its ordinal; local when never written).
using Elrevia.Delphi;
using tiTigerConnectionUnit;

namespace tiTigerUtilsUnit
{
	[TUnitName("tiTigerUtilsUnit")]
	public static partial class TTigerUtils
	{
		const string cServerState = "ServerState";

		public static TServerState ReadServerState()
		{
			return (TServerState)CYVEVIASettingsUnit.TMEPAppSettings.Read(cServerState, (int)TServerState.ssLocal, false);
		}

		public static void WriteServerState(TServerState Value)
		{
			CYVEVIASettingsUnit.TMEPAppSettings.Write(cServerState, (int)Value, false);
		}
	}
}
