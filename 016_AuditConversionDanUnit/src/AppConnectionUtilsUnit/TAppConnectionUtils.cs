// The class TAppConnectionUtils of unit AppConnectionUtilsUnit (not in the tree): the log of the application
// connection, a line per step with its category, written to the trace listeners.
using System.Diagnostics;
using Elrevia.Delphi;

namespace AppConnectionUtilsUnit
{
	[TUnitName("AppConnectionUtilsUnit")]
	public static partial class TAppConnectionUtils
	{
		public enum LogCategory { AppConnection }

		/// <summary>Logs Msg (a Format string when Args are given).</summary>
		public static void Logg(LogCategory Category, string Msg, object[] Args = null)
		{
			Trace.WriteLine(Args == null ? Msg : Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), Category.ToString());
		}
	}
}
