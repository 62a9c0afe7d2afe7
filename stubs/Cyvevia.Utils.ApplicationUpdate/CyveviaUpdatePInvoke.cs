// Plain stand-in of the maker's native updater (Cyvevia.Utils.ApplicationUpdatePInvoke.CyveviaUpdatePInvoke, calls into
// its update DLL, which asks the maker's update host): no update host is reached here, so no update is ever found and
// there are no updates to show.
using System;

namespace Cyvevia.Utils.ApplicationUpdatePInvoke
{
	public static class CyveviaUpdatePInvoke
	{
		public static void ShowApplicationUpdates(string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr ParentWindow, string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
		{
		}

		public static bool UpdateExists(string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr ParentWindow, string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
		{
			return false;
		}

		public static bool UpdateVersionExists(string Host, string HostPath, string UpdateId, string XmlIndex, IntPtr ParentWindow, string CompanyKey, string ApplicationKey, string ApplicationTitle, string InternalVersion, string VisualVersion)
		{
			return false;
		}
	}
}
