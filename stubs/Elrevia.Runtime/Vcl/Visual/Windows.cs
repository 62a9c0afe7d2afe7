// Replacement of the pieces of the VCL unit Windows that ControlWrapperAppVCL (002) names: the SYSTEMTIME record,
// SysUtils.SystemTimeToDateTime, and THandleHelper (handle <-> integer conversions of message parameters).
using System;

namespace Elrevia.Vcl
{
	public partial struct _SYSTEMTIME
	{
		public ushort wYear;
		public ushort wMonth;
		public ushort wDayOfWeek;
		public ushort wDay;
		public ushort wHour;
		public ushort wMinute;
		public ushort wSecond;
		public ushort wMilliseconds;
	}

	public static partial class THandleHelper
	{
		public static IntPtr op_Implicit(int Value) { return new IntPtr(Value); }
		public static long op_Implicit(IntPtr Value) { return Value.ToInt64(); }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		public static Elrevia.Delphi.TDateTime SystemTimeToDateTime(Elrevia.Vcl._SYSTEMTIME SystemTime)
		{
			return (double)EncodeDate(SystemTime.wYear, SystemTime.wMonth, SystemTime.wDay)
				+ (double)EncodeTime(SystemTime.wHour, SystemTime.wMinute, SystemTime.wSecond, SystemTime.wMilliseconds);
		}
	}
}
