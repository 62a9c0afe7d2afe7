// Replacement of the missing rest of the Indy unit IdCustomHTTPServer: the session list's fields and its class-reference instance.
namespace IdCustomHTTPServer
{
	partial class TIdHTTPCustomSessionList
	{
		protected int FSessionTimeout;
		protected TOnSessionEndEvent FOnSessionEnd;
		protected TOnSessionStartEvent FOnSessionStart;

		partial class MetaTIdHTTPCustomSessionList
		{
			public static MetaTIdHTTPCustomSessionList Instance;
		}
	}
}
