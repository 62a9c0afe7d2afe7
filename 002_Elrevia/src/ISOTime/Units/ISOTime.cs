/*
 * Builds a UTC timestamp string in the shape yyyy-mm-ddThh:nn:ssZ from the Windows system clock.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Windows = Elrevia.Vcl.Units.Windows;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ISOTime.Units
{
	public sealed class ISOTime
	{
		#region Implementation

		static ISOTime()
		{
			RuntimeHelpers.RunClassConstructor(typeof (ISOTime).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			Initialization();
		}

		public static string MakeISO8601Time()
		{
			string Result = null;
			_SYSTEMTIME @T;
			TDateTime @U;
			TFormatSettings @DateTimeFormat = new TFormatSettings();
			@DateTimeFormat.__Initialize__();
			// GetSystemTime gives UTC, which is why a literal Z is appended. The locale settings
			// are loaded only so their separators can be overridden, because in the format string
			// '/' emits DateSeparator and ':' emits TimeSeparator.
			Windows.GetSystemTime(out @T);
			SysUtils.GetLocaleFormatSettings((int) Windows.GetSystemDefaultLCID(), ref @DateTimeFormat);
			@DateTimeFormat.DateSeparator = @"-";
			@DateTimeFormat.TimeSeparator = @":";
			@U = SysUtils.SystemTimeToDateTime(@T);
			SysUtils.DateTimeToString(ref Result, @"yyyy/mm/dd""T""hh:nn:ss""Z""", @U, @DateTimeFormat);
			return Result;
		}

		public static void Initialization()
		{
		}

		#endregion
	}
}
