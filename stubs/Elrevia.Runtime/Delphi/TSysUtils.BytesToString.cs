// Replacement of the Delphi-for-.NET runtime's TSysUtils helper that short-string records (e.g. 016's TKontoStr) call
// for ToString: the text of the bytes of a ShortString (Data[0] the length, then the ANSI characters).
using System;

namespace Elrevia.Delphi
{
	public static partial class TSysUtils
	{
		public static string BytesToString(byte[] Data) { return Elrevia.Delphi.Units.System.ShortStringToString(Data); }

		/// <summary>As BytesToString(Data); a string takes no format, so AFormat is not used.</summary>
		public static string BytesToString(byte[] Data, string AFormat, IFormatProvider AProvider) { return BytesToString(Data).ToString(AProvider); }
	}
}
