namespace Elrevia.Vcl;

using System.Runtime.InteropServices;
using Elrevia.Delphi;

/// <summary>
/// Fields follow the order of C's struct tm with sequential layout; reordering them would break any
/// marshalled interop.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
[TUnitName("Elrevia.Vcl.IBExternals")]
public struct TCTimeStructure
{
	public int tm_sec;  // seconds after the minute - [0,59]
	public int tm_min;  // minutes after the hour - [0,59]
	public int tm_hour;  // hours since midnight - [0,23]
	public int tm_mday;  // day of the month - [1,31]
	public int tm_mon;  // months since January - [0,11]
	public int tm_year;  // years since 1900
	public int tm_wday;  // days since Sunday - [0,6]
	public int tm_yday;  // days since January 1 - [0,365]
	public int tm_isdst;  // DST active when > 0
}
