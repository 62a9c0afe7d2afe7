// ExecuteExternalUnit.TExecuteExternal (not in the tree): starts outside programs for the audit application; here the web
// browser an attached URL opens in (TAttachedFile.Execute).
using System.Diagnostics;

namespace ExecuteExternalUnit
{
	[Elrevia.Delphi.TUnitName("ExecuteExternalUnit")]
	public partial class TExecuteExternal
	{
		/// <summary>Opens Url in the user's default browser.</summary>
		public static void StartHtmlBrowser(string Url)
		{
			Process.Start(new ProcessStartInfo(Url) { UseShellExecute = true });
		}
	}
}
