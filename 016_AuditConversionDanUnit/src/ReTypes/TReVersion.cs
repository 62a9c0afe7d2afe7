/*
 * Wraps a byte array as a version value. It converts implicitly to and from byte[] and renders as
 * text through ShortStringToString, with or without a format and provider.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ReTypes
{
	#region TReVersion

	[StructLayout(LayoutKind.Auto)]
	[TUnitName("ReTypes")]
	[TShortString(10)]
	public struct TReVersion : IFormattable
	{
		/// <summary>
		/// Both implicit conversions and the constructor pass the same array reference, so the
		/// array is shared with the caller.
		/// </summary>
		public byte[] Data;
		public static implicit operator TReVersion(byte[] Value) {
			TReVersion result;
			result.Data = Value;
			return result;
		}
		public static implicit operator byte[](TReVersion Value) { return Value.Data; }
		public TReVersion(byte[] Value) {
			Data = Value;
		}
		public override string ToString() {
			return Elrevia.Delphi.Units.System.ShortStringToString(Data);
		}
		public string ToString(string AFormat, IFormatProvider AProvider) {
			return Elrevia.Delphi.Units.System.ShortStringToString(Data, AFormat, AProvider);
		}
	}

	#endregion
}
