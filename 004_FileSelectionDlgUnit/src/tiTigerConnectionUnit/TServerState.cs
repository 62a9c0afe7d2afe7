/*
 * Lists five byte-valued server connection states; every later member is an alias equal to one of
 * them.
 */
namespace tiTigerConnectionUnit
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using static Elrevia.Delphi.DelphiHelpers;
	using static System.Math;
	using static Elrevia.Delphi.System.InternalHelpers;
	using static Elrevia.Delphi.SysFunc;

	[TUnitNameAttribute("tiTigerConnectionUnit")]
	public enum TServerState : byte
	{
		/// <summary>
		/// Value 0 and the enum default, so an unset field reads as no connection.
		/// </summary>
		ssNoConnection,
		ssNetwork,
		ssLocal,
		ssBureau,
		ssKlient,
		// the names of the other versions of the bureau client (016)
		lssLocal = ssLocal, Offline = ssLocal,
		/// <summary>
		/// Aliases equal their base value, so a switch cannot have cases for both names, and
		/// ToString may print either.
		/// </summary>
		lssServer = ssNetwork, NetOnline = ssNetwork, isServerStarted = ssNetwork,
		lssClient = ssKlient, ssClientOnly = ssKlient,
		tisConnected = ssBureau, WebOnline = ssBureau, BureauCheckIsOnTrueBureauStart = ssBureau, Loaded_Open = ssBureau,
		tisNotConnected = ssNoConnection, Failed = ssNoConnection, isServerStopped = ssNoConnection,
		tbcNoConnection = ssNoConnection, tbcNotSignedIn = ssNoConnection
	}
}
