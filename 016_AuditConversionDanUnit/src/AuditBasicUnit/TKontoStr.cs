/*
 * Wraps a raw byte array as a value type that converts implicitly to and from byte[] and formats
 * itself as text through the shared byte-to-string helper.
 */
namespace AuditBasicUnit {
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

#region Records

// TKontoStr
[StructLayout(LayoutKind.Auto)]
[TUnitName("AuditBasicUnit")]
[TShortString(6)]
public struct TKontoStr : IFormattable {
  public byte[] Data;
  public static implicit operator TKontoStr(byte[] Value) {
    return new TKontoStr(Value); 
  }
  public TKontoStr([In] byte[] Value) {
    // The array is kept by reference, so later changes to the caller's array show through this
    // value.
    Data = Value;
  }
  public static implicit operator byte[](TKontoStr Value) {
    return Value.Data; 
  }
  override public string ToString() {
    return TSysUtils.BytesToString(Data);
  }
  public String ToString(String AFormat, System.IFormatProvider AProvider) {
    return TSysUtils.BytesToString(Data, AFormat, AProvider);
  }
}


#endregion Records
}
