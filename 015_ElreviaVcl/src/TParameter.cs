/*
 * Wraps an ADO _Parameter object and exposes its name, type, direction, size, precision, scale,
 * attributes and value as properties that read from and write to that object. The object is
 * created on first access through the owning TParameters collection and then cached. Most setters
 * write through and then call Changed(false). Assign and AssignTo copy state to and from other
 * parameters, fields, params, string lists or stream-persistable objects, and LoadFromStream fills
 * Value from a stream as text or as a byte array depending on the data type.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ADODB")]
  public class TParameter : TCollectionItem
  {
    /// <summary>
    /// Compared against Variants.VarType results in SetValue, and used as the element type of the
    /// byte array built in LoadFromStream.
    /// </summary>
    private const int VarTypeString = 8;
    private const int VarTypeByte = 17;

    /// <summary>
    /// Stays null until GetParameter first runs, and is reused after that.
    /// </summary>
    internal _Parameter FParameter;

    /// <summary>
    /// Walks every TParameterAttribute from paSigned to paLong and sets its bit whenever the OLE
    /// mask from ParameterAttributeValues overlaps the object's Attributes integer. An integer of 0
    /// skips the loop and returns the empty set. The ordinal &lt; 8 test keeps the shift inside the
    /// byte-sized set.
    /// </summary>
    internal TParameterAttributes GetAttributes()
    {
      int i;
      var result = default(TParameterAttributes);
      i = this.ParameterObject.Attributes;
      if (i != 0)
      {
        var Attr = TParameterAttribute.paSigned;
        do
        {
          if (((int)ADODB.ParameterAttributeValues[(byte)Attr] & i) != 0 && (byte)Attr < 8u)
          {
            result = (TParameterAttributes)((byte)result | (1 << (byte)Attr));
          }
          Attr = (TParameterAttribute)((byte)Attr + 1);
        }
        while (Attr <= TParameterAttribute.paLong);
      }
      return result;
    }

    internal TFieldType GetDataType()
    {
      var result = ADODB.ADOTypeToFieldType(this.ParameterObject.Type_, true);
      return result;
    }

    internal string GetName()
    {
      var result = this.ParameterObject.Name;
      return result;
    }

    internal byte GetNumericScale()
    {
      var result = this.ParameterObject.NumericScale;
      return result;
    }

    /// <summary>
    /// Lazily creates the object through Parameters.Create_Parameter with an empty name, ftUnknown,
    /// pdInput and size 0. This needs Collection to be a TParameters, because GetParameters returns
    /// null for any other collection.
    /// </summary>
    internal _Parameter GetParameter()
    {
      if (FParameter == null)
      {
        FParameter = this.Parameters.Create_Parameter("", TFieldType.ftUnknown, TParameterDirection.pdInput, 0);
      }
      var result = FParameter;
      return result;
    }

    internal TParameterDirection GetParameterDirection()
    {
      // Converts the OLE direction back to an ordinal through the same ParameterDirectionValues
      // table that SetParameterDirection indexes, so the two calls are inverses.
      var result = (TParameterDirection)(byte)ADODB.OleEnumToOrd(ADODB.ParameterDirectionValues, this.ParameterObject.Direction);
      return result;
    }

    internal byte GetPrecision()
    {
      var result = this.ParameterObject.Precision;
      return result;
    }

    internal Properties GetProperties()
    {
      var result = this.ParameterObject.Properties;
      return result;
    }

    internal int GetSize()
    {
      var result = this.ParameterObject.Size;
      return result;
    }

    [return: Variant]
    internal object GetValue()
    {
      var result = ADODB.OleVarDataToVariant(this.ParameterObject.Value);
      return result;
    }

    /// <summary>
    /// Builds the OLE integer by adding the ParameterAttributeValues mask of each member in the
    /// set. An empty set writes 0, which clears every attribute on the object.
    /// </summary>
    internal void SetAttributes(in TParameterAttributes Value)
    {
      int OleAttr;
      TParameterAttribute Attr;
      OleAttr = 0;
      if (Value != default(TParameterAttributes))
      {
        Attr = TParameterAttribute.paSigned;
        do
        {
          if ((byte)Attr < 8u && ((byte)Value & (1 << (byte)Attr)) != 0)
          {
            OleAttr = OleAttr + (int)ADODB.ParameterAttributeValues[(byte)Attr];
          }
          Attr = (TParameterAttribute)((byte)Attr + 1);
        }
        while (Attr <= TParameterAttribute.paLong);
      }
      this.ParameterObject.Attributes = OleAttr;
      Changed(false);
    }

    internal void SetDataType(in TFieldType Value)
    {
      // DataTypeValues is indexed by the field type's ordinal to get the matching ADO type.
      this.ParameterObject.Type_ = ADODB.DataTypeValues[(int)Value];
      Changed(false);
    }

    internal void SetName(in string Value)
    {
      this.ParameterObject.Name = Value;
      Changed(false);
    }

    internal void SetNumericScale(in byte Value)
    {
      this.ParameterObject.NumericScale = Value;
      Changed(false);
    }

    internal void SetParameterDirection(in TParameterDirection Value)
    {
      this.ParameterObject.Direction = ADODB.ParameterDirectionValues[(byte)Value];
      Changed(false);
    }

    internal void SetPrecision(in byte Value)
    {
      this.ParameterObject.Precision = Value;
      Changed(false);
    }

    internal void SetSize(in int Value)
    {
      this.ParameterObject.Size = Value;
      Changed(false);
    }

    /// <summary>
    /// Clear and null variants are both stored as Null. When the type is still ftUnknown, it is
    /// first inferred from the variant's type, so setting a value can also change DataType. A
    /// string assigned to an ftBlob parameter is converted to a byte array. For string and binary
    /// types, Size is raised to fit the data but never lowered. For example, Size 10 with 25 bytes
    /// of data becomes 25, while Size 30 stays 30.
    /// </summary>
    internal void SetValue([Variant] in object Value)
    {
      object LValue;
      int LSize;
      if (Variants.VarIsClear(Value) || Variants.VarIsNull(Value))
      {
        LValue = Variants.Null();
      } else
      {
        if (DataType == TFieldType.ftUnknown)
          SetDataType(Db.VarTypeToDataType(Variants.VarType(Value)));
        if (DataType == TFieldType.ftBlob && Variants.VarType(Value) == VarTypeString)
          LValue = ADODB.StringToVarArray((string)Value);
        else
          LValue = Value;
      }
      switch (DataType)
      {
        case TFieldType.ftUnknown:
        case TFieldType.ftString:
        case TFieldType.ftBytes:
        case TFieldType.ftVarBytes:
        case TFieldType.ftBlob:
        case TFieldType.ftMemo:
        case TFieldType.ftFixedChar:
        case TFieldType.ftWideString:
        case TFieldType.ftFixedWideChar:
        case TFieldType.ftWideMemo:
        {
          LSize = ADODB.VarDataSize(LValue);
          // A Size of 0 is treated as "not yet set", so the first value always sets it.
          if (Size == 0 || LSize > Size)
            Size = LSize;
          break;
        }
      }
      ParameterObject.Value = ADODB.VariantToOleVarData(LValue);
    }

    internal TParameters GetParameters()
    {
      // The cast gives null when the owning collection is not a TParameters.
      var result = Collection as TParameters;
      return result;
    }

    public void AppendChunk([OleVariant] object Val)
    {
      // Passes the chunk straight to the ADO object without touching Size or DataType.
      ParameterObject.AppendChunk(Val);
    }

    /// <summary>
    /// A TField receives only Value, a TParam receives the full set of properties through
    /// _AssignTo, and any other target is left to the base class.
    /// </summary>
    protected override void AssignTo(MarshalByRefObject Dest)
    {
      if (Dest is TField)
      {
        (Dest as TField).Value = Value;
      }
      else if (Dest is TParam)
      {
        _AssignTo(this, Dest as TParam);
      }
      else
      {
        base.AssignTo(Dest);
      }
    }

    /// <summary>
    /// Checks the source types in a fixed order, then falls back to any object supporting
    /// IStreamPersist, whose stream is loaded as ftGraphic. Everything else goes to the base class.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
      if (Source is TParameter)
      {
        _Assign(this, Source as TParameter);
      }
      else if (Source is TField)
      {
        _Assign(this, Source as TField);
      }
      else if (Source is TParam)
      {
        _Assign(this, Source as TParam);
      }
      else if (Source is TStrings)
      {
        _Assign(this, Source as TStrings);
      }
      else
      {
        object Intf;
        bool Supported = SysUtils.Supports(Source, typeof(IStreamPersist).TypeHandle, out Intf);
        // StreamPersist is null when Supports fails, but it is only used on the Supported branch.
        var StreamPersist = Intf as IStreamPersist;
        if (Supported)
        {
          _Assign(this, StreamPersist);
        }
        else
        {
          base.Assign(Source);
        }
      }
    }

    public void LoadFromFile(in string FileName, TFieldType DataType)
    {
      // The stream is freed in the finally block even if loading throws.
      TStream Stream = new TFileStream(FileName, 0);
      try
      {
        LoadFromStream(Stream, DataType);
      }
      finally
      {
        Stream.Free();
      }
    }

    /// <summary>
    /// DataType is set before Value so that SetValue sees the requested type instead of inferring
    /// one. The stream is rewound and read in full. Narrow text types are decoded with
    /// Encoding.Default, and wide types with Encoding.Unicode.
    /// </summary>
    public void LoadFromStream(TStream Stream, TFieldType DataType)
    {
      byte[] Buffer;
      object LData;
      IntPtr P;
      int Size;
      AnsiString TempString = new AnsiString();
      this.DataType = DataType;
      Stream.Position = 0;
      Size = (int)Stream.Size;
      switch (DataType)
      {
        case TFieldType.ftString:
        case TFieldType.ftMemo:
        case TFieldType.ftFixedChar:
          {
            Buffer = new byte[Size];
            Stream.ReadBuffer(Buffer, Size);
            TempString.Data = Buffer;
            Value = System.Text.Encoding.Default.GetString(TempString.Data);
            break;
          }
        case TFieldType.ftWideString:
        case TFieldType.ftFixedWideChar:
        case TFieldType.ftWideMemo:
          {
            Buffer = new byte[Size];
            Stream.ReadBuffer(Buffer, Size);
            Value = System.Text.Encoding.Unicode.GetString(Buffer);
            break;
          }
        default:
          {
            // Creates a byte variant array with bounds 0..Size-1, so a 5-byte stream gives bounds
            // [0,4].
            LData = Variants.VarArrayCreate(new[] { 0, Size - 1 }, VarTypeByte);
            // The array stays locked while the buffer is copied in, and the finally block unlocks
            // it even if the read fails.
            WinUtils.SafeArrayCheck(ActiveX.SafeArrayAccessData((IntPtr)LData, out P));
            try
            {
              Buffer = new byte[Size];
              Stream.ReadBuffer(Buffer, Size);
              Marshal.Copy(Buffer, 0, P, Buffer.Length);
              Value = LData;
            }
            finally
            {
              WinUtils.SafeArrayCheck(ActiveX.SafeArrayUnaccessData((IntPtr)LData));
            }
            break;
          }
      }
    }

/// <summary>
/// Every access goes through GetParameter, so reading any property creates the ADO object if it
/// does not exist yet.
/// </summary>
[System.ComponentModel.Browsable(false)]
    public _Parameter ParameterObject
    {
      get
      {
        var result = GetParameter();
        return result;
      }
    }

[System.ComponentModel.Browsable(false)]
    public TParameters Parameters
    {
      get
      {
        var result = GetParameters();
        return result;
      }
    }

[System.ComponentModel.Browsable(false)]
    public Properties Properties
    {
      get
      {
        var result = GetProperties();
        return result;
      }
    }
[System.ComponentModel.Browsable(true)]
    public string Name
    {
      get
      {
        var result = GetName();
        return result;
      }
      set
      {
        SetName(value);
      }
    }

[System.ComponentModel.DefaultValue((short)0)]
[System.ComponentModel.Browsable(true)]
    public TParameterAttributes Attributes
    {
      get
      {
        var result = GetAttributes();
        return result;
      }
      set
      {
        SetAttributes(value);
      }
    }

[System.ComponentModel.DefaultValue((short)0)]
[System.ComponentModel.Browsable(true)]
    public TFieldType DataType
    {
      get
      {
        var result = GetDataType();
        return result;
      }
      set
      {
        SetDataType(value);
      }
    }

[System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)1)]
    public TParameterDirection Direction
    {
      get
      {
        var result = GetParameterDirection();
        return result;
      }
      set
      {
        SetParameterDirection(value);
      }
    }

[System.ComponentModel.Browsable(true)]
[System.ComponentModel.DefaultValue((short)0)]
    public byte NumericScale
    {
      get
      {
        var result = GetNumericScale();
        return result;
      }
      set
      {
        SetNumericScale(value);
      }
    }

[System.ComponentModel.DefaultValue((short)0)]
[System.ComponentModel.Browsable(true)]
    public byte Precision
    {
      get
      {
        var result = GetPrecision();
        return result;
      }
      set
      {
        SetPrecision(value);
      }
    }
[System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue(0)]
    public int Size
    {
      get
      {
        var result = GetSize();
        return result;
      }
      set
      {
        SetSize(value);
      }
    }

[Variant]
[System.ComponentModel.Browsable(true)]
    public object Value
    {
      [return: Variant]
      get
      {
        var result = GetValue();
        return result;
      }
      [param: Variant]
      set
      {
        SetValue(value);
      }
    }

    /// <summary>
    /// Forces the ADODB static constructor to run, so its lookup tables are ready before any
    /// mapping in this class uses them.
    /// </summary>
    static TParameter()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADODB).TypeHandle);
    }

    public TParameter(TCollection Collection) : base(Collection)
    {
    }

    /// <summary>
    /// DataType is copied only when the source's type is known, so a typed target is never reset to
    /// ftUnknown. DataType and Size are set before Value, so SetValue checks the data against the
    /// copied type and size.
    /// </summary>
    private static void _Assign(in TParameter Self, TParameter Parameter)
    {
      Self.Attributes = Parameter.Attributes;
      if (Parameter.DataType != TFieldType.ftUnknown)
        Self.DataType = Parameter.DataType;
      Self.Direction = Parameter.Direction;
      Self.Name = Parameter.Name;
      Self.NumericScale = Parameter.NumericScale;
      Self.Precision = Parameter.Precision;
      Self.Size = Parameter.Size;
      Self.Value = Parameter.Value;
    }

    /// <summary>
    /// Type and size are set before the value so that SetValue does not infer a type or recompute
    /// the size from scratch.
    /// </summary>
    private static void _Assign(in TParameter Self, TField Field)
    {
      Self.DataType = Field.DataType;
      Self.Size = Field.Size;
      Self.Value = Field.Value;
    }

    /// <summary>
    /// ptUnknown maps to pdInput, and every other ParamType is cast by ordinal. Because Value is
    /// set before DataType, SetValue may already have inferred a type. For example, an integer
    /// value on an ftUnknown target infers a type, so the check below skips Param.DataType.
    /// </summary>
    private static void _Assign(in TParameter Self, TParam Param)
    {
      if (Param.ParamType == TParamType.ptUnknown)
      {
        Self.Direction = TParameterDirection.pdInput;
      }
      else
      {
        Self.Direction = (TParameterDirection)Param.ParamType;
      }
      Self.Name = Param.Name;
      Self.Attributes = 0;
      Self.NumericScale = (byte)Param.NumericScale;
      Self.Precision = (byte)Param.Precision;
      Self.Size = Param.Size;
      Self.Value = Param.Value;
      if (Self.DataType == TFieldType.ftUnknown)
        Self.DataType = Param.DataType;
    }

    /// <summary>
    /// Serialises the source into a memory stream and loads it as ftGraphic, which takes
    /// LoadFromStream's byte-array branch.
    /// </summary>
    private static void _Assign(in TParameter Self, IStreamPersist StreamPersist)
    {
      var Mem = new TMemoryStream();
      try
      {
        StreamPersist.SaveToStream(Mem);
        Self.LoadFromStream(Mem, TFieldType.ftGraphic);
      }
      finally
      {
        Mem.Free();
      }
    }

    /// <summary>
    /// Value is set first, so an ftUnknown target briefly infers its type from the string variant.
    /// DataType is then forced to ftString.
    /// </summary>
    private static void _Assign(in TParameter Self, TStrings Source)
    {
      Self.Value = Source.Text;
      Self.DataType = TFieldType.ftString;
    }

    /// <summary>
    /// The direction is cast to TParamType by ordinal, which mirrors the cast in the TParam
    /// overload of _Assign.
    /// </summary>
    private static void _AssignTo(in TParameter Self, TParam Param)
    {
      Param.Name = Self.Name;
      Param.ParamType = (TParamType)Self.Direction;
      Param.DataType = Self.DataType;
      Param.Size = Self.Size;
      Param.Precision = Self.Precision;
      Param.NumericScale = Self.NumericScale;
      Param.Value = Self.Value;
    }

    /// <summary>
    /// Reads the name from the ADO object, so displaying an item also creates that object if
    /// needed.
    /// </summary>
    protected override string GetDisplayName()
    {
      var result = GetName();
      return result;
    }
  }
}
