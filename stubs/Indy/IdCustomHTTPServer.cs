// Replacement of the Indy unit IdCustomHTTPServer (the part 020 does not hold): the HTTP session and the session
// list's event types.
namespace IdCustomHTTPServer
{
	[Elrevia.Delphi.TUnitName("IdCustomHTTPServer")]
	public partial class TIdHTTPSession
	{
	}

	public delegate void TOnSessionEndEvent(TIdHTTPSession Sender);
	public delegate void TOnSessionStartEvent(TIdHTTPSession Sender);
}

namespace IdCustomHTTPServer.Units
{
	/// <summary>The unit IdCustomHTTPServer; its class constructor is the unit initialization (it has none).</summary>
	public static partial class IdCustomHTTPServer
	{
	}
}
