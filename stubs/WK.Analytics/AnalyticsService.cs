// Stand-in of the maker's analytics service (WK.Analytics.AnalyticsService): nothing is sent anywhere; an event is
// only written to the trace, as the main window's AnalyticSendSingleEvent writes it to the log.
using System.Diagnostics;

namespace WK.Analytics
{
	public static class AnalyticsService
	{
		public static void SendSingleEvent(string analyticName, string freeText1 = "", string freeText2 = "", string freeText3 = "")
		{
			Trace.WriteLine($"Analytic [{analyticName}] [{freeText1}] [{freeText2}] [{freeText3}]");
		}
	}
}
