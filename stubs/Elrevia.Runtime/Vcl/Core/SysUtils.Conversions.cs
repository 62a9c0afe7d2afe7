// Pieces of the Delphi runtime (System, SysUtils, Classes) that ControlWrapperAppVCL (002) calls and the core
// files do not hold yet: StrToFloat with format settings, TFormatSettings.__Initialize__, LongBool from an
// integer, WordBool compared with an integer, TStrings.Free.
using System.Globalization;

namespace Elrevia.Vcl
{
	public partial struct TFormatSettings
	{
		/// <summary>The record's initialisation (Delphi.NET gives each record one): starts from the current formats.</summary>
		public void __Initialize__() { this = Elrevia.Vcl.Units.SysUtils.CurrentFormatSettings(); }
	}

	public abstract partial class TStrings
	{
		public void Free() { }
	}
}

namespace Elrevia.Delphi
{
	public partial struct LongBool
	{
		public static explicit operator LongBool(int V) { return new LongBool { Value = V }; }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		/// <summary>StrToFloat with the decimal and thousand separators of FormatSettings.</summary>
		public static double StrToFloat(string S, Elrevia.Vcl.TFormatSettings FormatSettings)
		{
			NumberFormatInfo N = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			N.NumberDecimalSeparator = FormatSettings.DecimalSeparator ?? ".";
			N.NumberGroupSeparator = FormatSettings.ThousandSeparator ?? ",";
			double V;
			if (!double.TryParse((S ?? "").Trim(), NumberStyles.Float, N, out V))
				throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
			return V;
		}
	}
}

namespace Elrevia.Delphi
{
	public partial struct WordBool
	{
		/// <summary>Comparison with an integer (the vendor DOM of 002 tests "deep != 0").</summary>
		public static bool operator ==(WordBool A, int B) { return A.Value == B; }
		public static bool operator !=(WordBool A, int B) { return A.Value != B; }
		public override bool Equals(object Obj) { return Obj is WordBool && ((WordBool)Obj).Value == Value; }
		public override int GetHashCode() { return Value; }
	}
}
