/*
 * Provides two dataset field classes, one for strings and one for BCD values. Every read goes
 * through GetValue, and a false result stands for a missing value: string reads then give "",
 * currency reads 0, and variant reads Null. The string field writes by copying the text into
 * unmanaged ANSI memory for SetData. The BCD field reports an 8-byte data size.
 */
namespace Elrevia.Vcl;

using System;
using System.ComponentModel;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
public class TIBStringField : TStringField
{
	internal IntPtr buffer;

	protected internal override string GetAsString()
	{
		string Result = default;
    // A false GetValue means no value, so an empty string is returned rather than null.
    if (!GetValue(ref Result))
    {
      Result = "";
    }
    return Result;
	}

	[return: Variant]
	protected internal override object GetAsVariant()
	{
		object Result;
		string Temp = default;
    if (GetValue(ref Temp))
    {
      Result = Temp;
    }
    else
    {
      Result = Elrevia.Vcl.Units.Variants.Null();
    }
    return Result;
	}

    protected internal override void SetAsString([In] string Value)
    {
			// The ANSI copy lives only for the SetData call; the finally block frees it even if
			// SetData throws.
			var Buf = Marshal.StringToHGlobalAnsi(Value);
			try
			{
				SetData(Buf, true);
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
			}
    }

  // IB has a very large value buffer - memory must be explicitly allocated
  public TIBStringField(Component AOwner) : base(AOwner)
  {
    Size = 20;
  }

    public override void Destroy()
    {
        // The Disposed_ flag makes repeated Destroy calls harmless, and buffer is freed only when
        // it was allocated.
        if (!this.Disposed_)
        {
            if (this.buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this.buffer);
            }
            base.Destroy();
            this.Disposed_ = true;
        }
    }
}
[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
public class TIBBCDField : TBCDField
{
  protected internal override Elrevia.Delphi.Currency GetAsCurrency()
	{
		Elrevia.Delphi.Currency Result = default;
		if (!GetValue(ref Result))
    {
      Result = 0;
    }
    return Result;
	}

	protected internal override string GetAsString()
	{
		string Result;
		Elrevia.Delphi.Currency Temp = default;
    if (GetValue(ref Temp))
    {
      Result = Elrevia.Vcl.Units.SysUtils.CurrToStr(Temp);
    }
    else
    {
      Result = "";
    }
    return Result;
	}

	[return: Variant]
	protected internal override object GetAsVariant()
	{
		object Result;
		Elrevia.Delphi.Currency Temp = default;
    if (GetValue(ref Temp))
    {
      Result = Temp;
    }
    else
    {
      Result = Elrevia.Vcl.Units.Variants.Null();
    }
    return Result;
	}

	protected internal override int GetDataSize()
	{
		// The data size of sizeof(long), 8 bytes, agrees with the Size of 8 set in the
		// constructor.
		int Result = sizeof(long);
		return Result;
	}

  // IB always stores BCD as 8 bytes scaled integer
  public TIBBCDField(Component AOwner) : base(AOwner)
  {
    SetDataType(TFieldType.ftBCD);
    Size = 8;
  }

  /// <summary>
  /// DefaultValue(8) matches the constructor's Size = 8, so 8 counts as the default.
  /// </summary>
  [DefaultValue(8)]
  [Browsable(true)]
  new public int Size
  {
  	get
  	{
  		int Result = base.Size;
  		return Result;
  	}
  	set
  	{
  		base.Size = value;
  	}
  }
}
