// Replacement of the VCL unit Db (fields part): TField and its typed descendants, TFields, reading and writing
// the native value buffers of Delphi for .NET's data sets (unmanaged memory in the Delphi layouts).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>TField: one column of a data set; reads its value from the data set's active record.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TField : TComponent
	{
		/// <summary>The metaclass of TField (class of TField): creates a field of the class it stands for.</summary>
		public partial class MetaTField : ClassReference
		{
			public MetaTField() { FInstanceTypeHandle = typeof(TField).TypeHandle; }
			public MetaTField(Type AType) { FInstanceTypeHandle = AType.TypeHandle; }
			public virtual TField CreateInstance(Component AOwner) { return (TField)Activator.CreateInstance(InstanceType, new object[] { AOwner }); }
		}

		protected internal bool Disposed_;
		internal TDataSet FDataSet;
		internal string FFieldName = "";
		internal string FDisplayLabel = "";
		internal string FOrigin = "";
		internal string FDefaultExpression = "";
		internal TFieldType FDataType;
		internal int FSize;
		internal int FFieldNo;
		internal int FOffset;
		internal TFieldKind FFieldKind;
		internal bool FRequired, FReadOnly, FVisible = true, FValidating, FModified;
		internal TProviderFlags FProviderFlags = TProviderFlags.pfInUpdate | TProviderFlags.pfInWhere;
		internal TObjectField FParentField;
		internal TFieldNotifyEvent FOnChange, FOnValidate;
		internal TFieldGetTextEvent FOnGetText;
		internal TFieldSetTextEvent FOnSetText;
		internal string FKeyFields = "", FLookupKeyFields = "", FLookupResultField = "";
		internal TDataSet FLookupDataSet;
		internal int FDisplayWidth;

		public TField(Component AOwner) : base(AOwner) { }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Destroy();
			base.Dispose(disposing);
		}

		public virtual void Destroy()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				if (FDataSet != null)
				{
					FDataSet.Close();
					if (FDataSet.FFields != null) FDataSet.FFields.Remove(this);
				}
				TComponentHelper.Destroying(this);
			}
		}


		// ---- properties ----
		public TDataSet DataSet
		{
			get { return FDataSet; }
			set { SetDataSet(value); }
		}

		protected internal virtual void SetDataSet(TDataSet ADataSet)
		{
			if (ADataSet == FDataSet) return;
			if (FDataSet != null) { FDataSet.CheckInactive(); FDataSet.FFields.Remove(this); }
			if (ADataSet != null) { ADataSet.CheckInactive(); ADataSet.FFields.Add(this); }
		}

		public string FieldName { get { return FFieldName; } set { FFieldName = value ?? ""; } }
		public int FieldNo { get { return FFieldNo; } }
		public TFieldType DataType { get { return FDataType; } }
		public int Size { get { return FSize; } set { SetSize(value); } }
		protected internal virtual void SetSize(int Value) { CheckInactive(); FSize = Value; }
		public int DataSize { get { return GetDataSize(); } }
		public int Offset { get { return FOffset; } }
		public TFieldKind FieldKind { get { return FFieldKind; } set { FFieldKind = value; } }
		public bool Calculated { get { return FFieldKind == TFieldKind.fkCalculated; } set { FFieldKind = value ? TFieldKind.fkCalculated : TFieldKind.fkData; } }
		public bool Lookup { get { return FFieldKind == TFieldKind.fkLookup; } set { FFieldKind = value ? TFieldKind.fkLookup : TFieldKind.fkData; } }
		public bool Required { get { return FRequired; } set { FRequired = value; } }
		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
		public bool Visible { get { return FVisible; } set { FVisible = value; } }
		public string Origin { get { return FOrigin; } set { FOrigin = value ?? ""; } }
		public string DefaultExpression { get { return FDefaultExpression; } set { FDefaultExpression = value ?? ""; } }
		public TProviderFlags ProviderFlags { get { return FProviderFlags; } set { FProviderFlags = value; } }
		public string DisplayLabel { get { return string.IsNullOrEmpty(FDisplayLabel) ? FFieldName : FDisplayLabel; } set { FDisplayLabel = value ?? ""; } }
		public string DisplayName { get { return DisplayLabel; } }
		public int DisplayWidth { get { return FDisplayWidth > 0 ? FDisplayWidth : global::System.Math.Max(FSize, 10); } set { FDisplayWidth = value; } }
		public TObjectField ParentField { get { return FParentField; } set { FParentField = value; } }
		public string FullName { get { return FParentField == null ? FFieldName : FParentField.FullName + "." + FFieldName; } }
		public string KeyFields { get { return FKeyFields; } set { FKeyFields = value ?? ""; } }
		public string LookupKeyFields { get { return FLookupKeyFields; } set { FLookupKeyFields = value ?? ""; } }
		public string LookupResultField { get { return FLookupResultField; } set { FLookupResultField = value ?? ""; } }
		public TDataSet LookupDataSet { get { return FLookupDataSet; } set { FLookupDataSet = value; } }
		public int Index
		{
			get { return FDataSet == null ? -1 : FDataSet.FFields.IndexOf(this); }
			set { if (FDataSet != null) FDataSet.FFields.SetFieldIndex(this, value); }
		}
		public bool CanModify { get { return GetCanModify(); } }
		public bool IsNull { get { return GetIsNull(); } }
		public bool Modified { get { return FModified; } set { FModified = value; } }

		public event TFieldNotifyEvent OnChange { add { FOnChange = value; } remove { if (FOnChange == value) FOnChange = null; } }
		public event TFieldNotifyEvent OnValidate { add { FOnValidate = value; } remove { if (FOnValidate == value) FOnValidate = null; } }
		public event TFieldGetTextEvent OnGetText { add { FOnGetText = value; } remove { if (FOnGetText == value) FOnGetText = null; } }
		public event TFieldSetTextEvent OnSetText { add { FOnSetText = value; } remove { if (FOnSetText == value) FOnSetText = null; } }

		protected internal void SetDataType(TFieldType Value) { FDataType = Value; }
		protected internal void SetFieldType(TFieldType Value) { SetDataType(Value); }
		public void SetFieldNo(int Value) { FFieldNo = Value; }
		internal void SetOffset(int Value) { FOffset = Value; }

		protected internal virtual int GetDataSize() { return 0; }
		protected internal virtual bool GetCanModify()
		{
			return !FReadOnly && FDataSet != null && FDataSet.CanModify && FFieldKind != TFieldKind.fkLookup;
		}
		public virtual bool IsBlob() { return false; }
		protected internal virtual bool GetIsNull() { return !GetData(IntPtr.Zero); }

		protected internal void CheckInactive() { if (FDataSet != null) FDataSet.CheckInactive(); }

		// ---- buffer access ----
		/// <summary>Reads the field's native value from the data set into Buffer (Zero only tests for null).</summary>
		public bool GetData(IntPtr Buffer, bool NativeFormat = true)
		{
			if (FDataSet == null) Db.DatabaseErrorFmt(DBConsts.SDataSetMissing, new object[] { DisplayName });
			if (FValidating && FValueBuffer != IntPtr.Zero)
			{
				if (Buffer != IntPtr.Zero) CopyMemory(FValueBuffer, Buffer, DataSize);
				return FValueIsSet;
			}
			return FDataSet.GetFieldData(this, Buffer, NativeFormat);
		}

		public void SetData(IntPtr Buffer, bool NativeFormat = true)
		{
			if (FDataSet == null) Db.DatabaseErrorFmt(DBConsts.SDataSetMissing, new object[] { DisplayName });
			FDataSet.SetFieldData(this, Buffer, NativeFormat);
		}

		internal IntPtr FValueBuffer;
		internal bool FValueIsSet;

		internal static void CopyMemory(IntPtr Source, IntPtr Dest, int Count)
		{
			if (Count <= 0) return;
			byte[] B = new byte[Count];
			Marshal.Copy(Source, B, 0, Count);
			Marshal.Copy(B, 0, Dest, Count);
		}

		/// <summary>Reads the value into a fresh buffer, at least a TBcd's 34 bytes (the native ftBCD value even where
		/// DataSize is smaller, as IBX's 8-byte TIBBCDField); false when the field is null.</summary>
		internal bool ReadBuffer(out byte[] Bytes)
		{
			int Len = global::System.Math.Max(global::System.Math.Max(DataSize, FSize) + 2, 34);
			IntPtr P = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(Len);
			try
			{
				bool Ok = GetData(P);
				Bytes = new byte[Len];
				Marshal.Copy(P, Bytes, 0, Len);
				return Ok;
			}
			finally { DBPlatform.TPlatformValueBuffer.Free(P); }
		}

		internal void WriteBuffer(byte[] Bytes)
		{
			if (Bytes == null) { SetData(IntPtr.Zero); return; }
			IntPtr P = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(global::System.Math.Max(Bytes.Length, DataSize));
			try { Marshal.Copy(Bytes, 0, P, Bytes.Length); SetData(P); }
			finally { DBPlatform.TPlatformValueBuffer.Free(P); }
		}

		/// <summary>The field's value as a .NET object decoded from the native buffer (null when the field is null).</summary>
		internal virtual object ReadNative(byte[] B) { return null; }
		/// <summary>The native buffer of a .NET value.</summary>
		internal virtual byte[] WriteNative(object Value) { AccessError("Variant"); return null; }

		internal object ReadObject()
		{
			byte[] B;
			if (!ReadBuffer(out B)) return null;
			return ReadNative(B);
		}

		// ---- typed access (virtual, as in Db) ----
		protected internal virtual object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal virtual void SetAsVariant(object Value)
		{
			if (Value == null || Value is DBNull || Units.Variants.VarIsNull(Value)) Clear();
			else SetVarValue(Value);
		}
		protected internal virtual void SetVarValue(object Value) { WriteBuffer(WriteNative(Value)); }
		protected internal virtual string GetAsString() { object V = ReadObject(); return V == null ? "" : Convert.ToString(V, CultureInfo.CurrentCulture); }
		protected internal virtual void SetAsString(string Value) { SetVarValue(Value); }
		protected internal virtual int GetAsInteger() { object V = ReadObject(); return V == null ? 0 : Convert.ToInt32(V); }
		protected internal virtual void SetAsInteger(int Value) { SetVarValue(Value); }
		protected internal virtual long GetAsLargeInt() { object V = ReadObject(); return V == null ? 0 : Convert.ToInt64(V); }
		protected internal virtual void SetAsLargeInt(long Value) { SetVarValue(Value); }
		protected internal virtual double GetAsFloat() { object V = ReadObject(); return V == null ? 0 : Convert.ToDouble(V is TDateTime ? ((TDateTime)V).Value : V); }
		protected internal virtual void SetAsFloat(double Value) { SetVarValue(Value); }
		protected internal virtual Currency GetAsCurrency() { return new Currency((decimal)GetAsFloat()); }
		protected internal virtual void SetAsCurrency(Currency Value) { SetAsFloat((double)Value.Value); }
		protected internal virtual bool GetAsBoolean() { object V = ReadObject(); return V != null && Convert.ToBoolean(V); }
		protected internal virtual void SetAsBoolean(bool Value) { SetVarValue(Value); }
		protected internal virtual TDateTime GetAsDateTime() { object V = ReadObject(); return V == null ? TDateTime.Zero : V is TDateTime ? (TDateTime)V : new TDateTime(Convert.ToDateTime(V)); }
		protected internal virtual void SetAsDateTime(TDateTime Value) { SetVarValue(Value); }
		protected internal virtual TBcd GetAsBCD() { return FMTBcd.DecimalToBcd(GetAsCurrency().Value); }
		protected internal virtual void SetAsBCD(TBcd Value) { SetAsCurrency(new Currency(FMTBcd.BcdToDecimal(Value))); }
		protected internal virtual TSQLTimeStamp GetAsSQLTimeStamp() { return SqlTimSt.DateTimeToSQLTimeStamp(GetAsDateTime()); }
		protected internal virtual void SetAsSQLTimeStamp(TSQLTimeStamp Value) { SetAsDateTime(SqlTimSt.SQLTimeStampToDateTime(Value)); }
		protected internal virtual string GetAsWideString() { return GetAsString(); }
		protected internal virtual void SetAsWideString(string Value) { SetAsString(Value); }
		protected internal virtual byte[] GetAsBytes() { object V = ReadObject(); return V as byte[] ?? (V == null ? new byte[0] : Encoding.UTF8.GetBytes(Convert.ToString(V))); }
		protected internal virtual void SetAsBytes(byte[] Value) { SetVarValue(Value); }
		protected internal virtual void GetText(ref string Text, bool DisplayText) { Text = GetAsString(); }
		protected internal virtual void SetText(string Value) { SetAsString(Value); }

		[Variant]
		public object Value { get { return GetAsVariant(); } set { SetAsVariant(value); } }
		[Variant]
		public object AsVariant { get { return GetAsVariant(); } set { SetAsVariant(value); } }
		public string AsString { get { return GetAsString(); } set { SetAsString(value); } }
		public string AsWideString { get { return GetAsWideString(); } set { SetAsWideString(value); } }
		public int AsInteger { get { return GetAsInteger(); } set { SetAsInteger(value); } }
		public long AsLargeInt { get { return GetAsLargeInt(); } set { SetAsLargeInt(value); } }
		public double AsFloat { get { return GetAsFloat(); } set { SetAsFloat(value); } }
		public Currency AsCurrency { get { return GetAsCurrency(); } set { SetAsCurrency(value); } }
		public bool AsBoolean { get { return GetAsBoolean(); } set { SetAsBoolean(value); } }
		public TDateTime AsDateTime { get { return GetAsDateTime(); } set { SetAsDateTime(value); } }
		public TBcd AsBCD { get { return GetAsBCD(); } set { SetAsBCD(value); } }
		public TSQLTimeStamp AsSQLTimeStamp { get { return GetAsSQLTimeStamp(); } set { SetAsSQLTimeStamp(value); } }
		public byte[] AsBytes { get { return GetAsBytes(); } set { SetAsBytes(value); } }
		public string Text
		{
			get { string S = ""; if (FOnGetText != null) FOnGetText(this, ref S, false); else GetText(ref S, false); return S; }
			set { if (FOnSetText != null) FOnSetText(this, value); else SetText(value); }
		}
		public string DisplayText
		{
			get { string S = ""; if (FOnGetText != null) FOnGetText(this, ref S, true); else GetText(ref S, true); return S; }
		}
		[Variant]
		public object OldValue { get { return FDataSet.GetStateFieldValue(TDataSetState.dsOldValue, this); } }
		[Variant]
		public object NewValue
		{
			get { return FDataSet.GetStateFieldValue(TDataSetState.dsNewValue, this); }
			set { FDataSet.SetStateFieldValue(TDataSetState.dsNewValue, this, value); }
		}

		public virtual void Clear() { SetData(IntPtr.Zero); }

		public override void Assign(MarshalByRefObject Source)
		{
			TField F = Source as TField;
			if (F != null) { Value = F.Value; return; }
			if (Source == null) { Clear(); return; }
			throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", Source.GetType().Name, GetType().Name));
		}

		public void FocusControl() { if (FDataSet != null) FDataSet.DataEvent(TDataEvent.deFocusControl, this); }

		/// <summary>Runs OnValidate with the new value visible to the handler, then the change notification.</summary>
		protected internal virtual void Validate(IntPtr Buffer)
		{
			if (FOnValidate == null) return;
			IntPtr Saved = FValueBuffer; bool SavedSet = FValueIsSet;
			FValueBuffer = Buffer; FValueIsSet = Buffer != IntPtr.Zero; FValidating = true;
			try { FOnValidate(this); }
			finally { FValidating = false; FValueBuffer = Saved; FValueIsSet = SavedSet; }
		}

		protected internal virtual void Change() { if (FOnChange != null) FOnChange(this); }
		protected internal virtual void DataChanged() { FDataSet.DataEvent(TDataEvent.deFieldChange, this); }
		protected internal virtual void Bind(bool Binding) { }
		protected internal virtual void PropertyChanged(bool LayoutAffected)
		{
			if (FDataSet != null && FDataSet.Active) FDataSet.DataEvent(LayoutAffected ? TDataEvent.deLayoutChange : TDataEvent.deDataSetChange, null);
		}

		internal void AccessError(string TypeName)
		{
			Db.DatabaseErrorFmt(DBConsts.SFieldAccessError, new object[] { DisplayName, TypeName });
		}

		public override string ToString() { return FFieldName; }
	}

	/// <summary>TStringField: ANSI characters, Size + 1 bytes, zero terminated.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TStringField : TField
	{
		internal bool FFixedChar, FTransliterate = true;
		public TStringField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftString); FSize = 20; }
		protected internal override int GetDataSize() { return FSize + 1; }
		public bool FixedChar { get { return FFixedChar; } set { FFixedChar = value; } }
		public bool Transliterate { get { return FTransliterate; } set { FTransliterate = value; } }
		internal override object ReadNative(byte[] B)
		{
			int N = 0; while (N < B.Length && N < FSize + 1 && B[N] != 0) N++;
			string S = Encoding.Default.GetString(B, 0, N);
			return FFixedChar ? S.TrimEnd(' ') : S;
		}
		internal override byte[] WriteNative(object Value)
		{
			string S = Value is TDateTime ? Value.ToString() : Convert.ToString(Value, CultureInfo.CurrentCulture);
			byte[] Src = Encoding.Default.GetBytes(S ?? "");
			byte[] B = new byte[FSize + 1];
			Array.Copy(Src, B, global::System.Math.Min(Src.Length, FSize));
			return B;
		}
		public bool GetValue(ref string Value) { object V = ReadObject(); Value = V as string; return V != null; }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : (string)V; }
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override int GetAsInteger() { return Convert.ToInt32(GetAsString().Trim() == "" ? "0" : GetAsString()); }
		protected internal override double GetAsFloat() { string S = GetAsString(); return S.Trim() == "" ? 0 : Units.SysUtils.StrToFloat(S); }
		protected internal override bool GetAsBoolean()
		{
			string S = GetAsString();
			return S.Length > 0 && "TtYy".IndexOf(S[0]) >= 0;
		}
		protected internal override TDateTime GetAsDateTime() { return Units.SysUtils.StrToDateTime(GetAsString()); }
	}

	/// <summary>TWideStringField: UTF-16 characters, (Size + 1) * 2 bytes, zero terminated.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TWideStringField : TStringField
	{
		public TWideStringField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftWideString); }
		protected internal override int GetDataSize() { return (FSize + 1) * 2; }
		internal override object ReadNative(byte[] B)
		{
			int N = 0; while (N + 1 < B.Length && N < FSize * 2 && (B[N] != 0 || B[N + 1] != 0)) N += 2;
			string S = Encoding.Unicode.GetString(B, 0, N);
			return FFixedChar ? S.TrimEnd(' ') : S;
		}
		internal override byte[] WriteNative(object Value)
		{
			string S = Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
			if (S.Length > FSize) S = S.Substring(0, FSize);
			byte[] B = new byte[(FSize + 1) * 2];
			Encoding.Unicode.GetBytes(S, 0, S.Length, B, 0);
			return B;
		}
		public bool GetValue(ref string Value, bool Wide) { return GetValue(ref Value); }
	}

	/// <summary>TGuidField: a GUID as 38 ANSI characters.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TGuidField : TStringField
	{
		public TGuidField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftGuid); FSize = 38; }
	}

	/// <summary>TNumericField: the base of the number fields.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TNumericField : TField
	{
		internal string FDisplayFormat = "", FEditFormat = "";
		public TNumericField(Component AOwner) : base(AOwner) { }
		public string DisplayFormat { get { return FDisplayFormat; } set { FDisplayFormat = value ?? ""; } }
		public string EditFormat { get { return FEditFormat; } set { FEditFormat = value ?? ""; } }
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override void SetAsString(string Value)
		{
			if (string.IsNullOrEmpty(Value)) Clear(); else SetVarValue(ParseNumber(Value));
		}
		internal virtual object ParseNumber(string S) { return Units.SysUtils.StrToFloat(S); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIntegerField : TNumericField
	{
		public TIntegerField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftInteger); }
		protected internal override int GetDataSize() { return 4; }
		internal override object ReadNative(byte[] B) { return BitConverter.ToInt32(B, 0); }
		internal override byte[] WriteNative(object Value) { return BitConverter.GetBytes(Convert.ToInt32(Value)); }
		internal override object ParseNumber(string S) { return int.Parse(S.Trim(), CultureInfo.CurrentCulture); }
		public bool GetValue(ref int Value) { object V = ReadObject(); if (V == null) return false; Value = Convert.ToInt32(V); return true; }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TSmallintField : TIntegerField
	{
		public TSmallintField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftSmallint); }
		protected internal override int GetDataSize() { return 2; }
		internal override object ReadNative(byte[] B) { return (int)BitConverter.ToInt16(B, 0); }
		internal override byte[] WriteNative(object Value) { return BitConverter.GetBytes(Convert.ToInt16(Value)); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TWordField : TIntegerField
	{
		public TWordField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftWord); }
		protected internal override int GetDataSize() { return 2; }
		internal override object ReadNative(byte[] B) { return (int)BitConverter.ToUInt16(B, 0); }
		internal override byte[] WriteNative(object Value) { return BitConverter.GetBytes(Convert.ToUInt16(Value)); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TAutoIncField : TIntegerField
	{
		public TAutoIncField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftAutoInc); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TLargeintField : TNumericField
	{
		public TLargeintField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftLargeint); }
		protected internal override int GetDataSize() { return 8; }
		internal override object ReadNative(byte[] B) { return BitConverter.ToInt64(B, 0); }
		internal override byte[] WriteNative(object Value) { return BitConverter.GetBytes(Convert.ToInt64(Value)); }
		internal override object ParseNumber(string S) { return long.Parse(S.Trim(), CultureInfo.CurrentCulture); }
		public bool GetValue(ref long Value) { object V = ReadObject(); if (V == null) return false; Value = (long)V; return true; }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFloatField : TNumericField
	{
		internal int FPrecision = 15;
		internal bool FCurrency;
		public TFloatField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftFloat); }
		public int Precision { get { return FPrecision; } set { FPrecision = value; } }
		public bool Currency { get { return FCurrency; } set { FCurrency = value; } }
		protected internal override int GetDataSize() { return 8; }
		internal override object ReadNative(byte[] B) { return BitConverter.ToDouble(B, 0); }
		internal override byte[] WriteNative(object Value) { return BitConverter.GetBytes(Convert.ToDouble(Value is TDateTime ? ((TDateTime)Value).Value : Value is Currency ? ((Currency)Value).Value : Value)); }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : Units.SysUtils.FloatToStr((double)V); }
		public bool GetValue(ref double Value) { object V = ReadObject(); if (V == null) return false; Value = (double)V; return true; }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCurrencyField : TFloatField
	{
		public TCurrencyField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftCurrency); FCurrency = true; }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBooleanField : TField
	{
		public TBooleanField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBoolean); }
		protected internal override int GetDataSize() { return 2; }
		internal override object ReadNative(byte[] B) { return BitConverter.ToInt16(B, 0) != 0; }
		internal override byte[] WriteNative(object Value)
		{
			bool V = Value is string ? "TtYy1".IndexOf(((string)Value + " ")[0]) >= 0 : Convert.ToBoolean(Value);
			return BitConverter.GetBytes((short)(V ? -1 : 0));
		}
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : ((bool)V ? "True" : "False"); }
	}

	/// <summary>TBCDField: a TBcd value (34 bytes) read as Currency.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBCDField : TNumericField
	{
		internal int FPrecision;
		internal bool FCurrency;
		public TBCDField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBCD); FSize = 4; }
		public int Precision { get { return FPrecision; } set { FPrecision = value; } }
		public bool Currency { get { return FCurrency; } set { FCurrency = value; } }
		protected internal override int GetDataSize() { return 34; }
		internal override object ReadNative(byte[] B) { return FMTBcd.BcdToDecimal(FMTBcd.BcdFromBytes(B)); }
		internal override byte[] WriteNative(object Value)
		{
			decimal D = Value is Currency ? ((Currency)Value).Value : Value is string ? decimal.Parse((string)Value, CultureInfo.CurrentCulture) : Convert.ToDecimal(Value);
			return FMTBcd.BcdToBytes(FMTBcd.DecimalToBcd(D));
		}
		/// <summary>Delphi's TBCDField.GetValue: the value in the non-native BCD format, Currency (an 8-byte
		/// OLE-Automation Int64); the data set converts from its native TBcd (TDataSet.GetFieldData).</summary>
		public bool GetValue(ref Currency Value)
		{
			IntPtr P = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(8);
			try
			{
				if (!GetData(P, false)) return false;
				Value = Elrevia.Delphi.Currency.FromOACurrency(Marshal.ReadInt64(P));
				return true;
			}
			finally { DBPlatform.TPlatformValueBuffer.Free(P); }
		}
		object ReadCurrency() { Currency C = default(Currency); return GetValue(ref C) ? C.Value : null; }
		protected internal override Currency GetAsCurrency() { object V = ReadCurrency(); return V == null ? new Currency(0m) : new Currency((decimal)V); }
		protected internal override double GetAsFloat() { object V = ReadCurrency(); return V == null ? 0 : (double)(decimal)V; }
		protected internal override string GetAsString() { object V = ReadCurrency(); return V == null ? "" : ((decimal)V).ToString(CultureInfo.CurrentCulture); }
		protected internal override object GetAsVariant() { object V = ReadCurrency(); return V == null ? Units.Variants.Null() : new Currency((decimal)V); }
		protected internal override TBcd GetAsBCD() { byte[] B; return ReadBuffer(out B) ? FMTBcd.BcdFromBytes(B) : default(TBcd); }
		protected internal override void SetAsBCD(TBcd Value) { WriteBuffer(FMTBcd.BcdToBytes(Value)); }
		internal override object ParseNumber(string S) { return decimal.Parse(S.Trim(), CultureInfo.CurrentCulture); }
	}

	/// <summary>TFMTBCDField: a TBcd value (34 bytes) read as a decimal of up to 32 digits.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFMTBCDField : TNumericField
	{
		internal int FPrecision = 15;
		internal bool FCurrency;
		public TFMTBCDField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftFMTBcd); FSize = 8; }
		public int Precision { get { return FPrecision; } set { FPrecision = value; } }
		public bool Currency { get { return FCurrency; } set { FCurrency = value; } }
		protected internal override int GetDataSize() { return 34; }
		internal override object ReadNative(byte[] B) { return FMTBcd.BcdToDecimal(FMTBcd.BcdFromBytes(B)); }
		internal override byte[] WriteNative(object Value)
		{
			decimal D = Value is Currency ? ((Currency)Value).Value : Value is string ? decimal.Parse((string)Value, CultureInfo.CurrentCulture) : Convert.ToDecimal(Value);
			return FMTBcd.BcdToBytes(FMTBcd.DecimalToBcd(D));
		}
		public bool GetValue(ref TBcd Value) { byte[] B; if (!ReadBuffer(out B)) return false; Value = FMTBcd.BcdFromBytes(B); return true; }
		protected internal override Currency GetAsCurrency() { object V = ReadObject(); return V == null ? new Currency(0m) : new Currency((decimal)V); }
		protected internal override double GetAsFloat() { object V = ReadObject(); return V == null ? 0 : (double)(decimal)V; }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : ((decimal)V).ToString(CultureInfo.CurrentCulture); }
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override TBcd GetAsBCD() { byte[] B; return ReadBuffer(out B) ? FMTBcd.BcdFromBytes(B) : default(TBcd); }
		protected internal override void SetAsBCD(TBcd Value) { WriteBuffer(FMTBcd.BcdToBytes(Value)); }
		internal override object ParseNumber(string S) { return decimal.Parse(S.Trim(), CultureInfo.CurrentCulture); }
	}

	/// <summary>TDateTimeField: ftDateTime is a double of milliseconds since 0001-01-01 (TDateTimeRec.DateTime).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDateTimeField : TField
	{
		internal string FDisplayFormat = "";
		public TDateTimeField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDateTime); }
		public string DisplayFormat { get { return FDisplayFormat; } set { FDisplayFormat = value ?? ""; } }
		protected internal override int GetDataSize() { return 8; }
		internal override object ReadNative(byte[] B) { return NativeToDateTime(FDataType, B); }
		internal override byte[] WriteNative(object Value)
		{
			TDateTime D = Value is TDateTime ? (TDateTime)Value : Value is DateTime ? new TDateTime((DateTime)Value) : Value is string ? Units.SysUtils.StrToDateTime((string)Value) : new TDateTime(Convert.ToDouble(Value));
			return DateTimeToNative(FDataType, D);
		}
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : FormatValue((TDateTime)V); }
		internal virtual string FormatValue(TDateTime V) { return string.IsNullOrEmpty(FDisplayFormat) ? Units.SysUtils.DateTimeToStr(V) : Units.SysUtils.FormatDateTime(FDisplayFormat, V); }
		protected internal override void SetAsString(string Value) { if (string.IsNullOrEmpty(Value)) Clear(); else SetAsDateTime(Units.SysUtils.StrToDateTime(Value)); }
		public bool GetValue(ref TDateTime Value) { object V = ReadObject(); if (V == null) return false; Value = (TDateTime)V; return true; }

		/// <summary>Delphi TDateTime day 0 (1899-12-30) counted in days since 0001-01-01, plus one (DateDelta).</summary>
		public const int DateDelta = 693594;
		public const double MSecsPerDay = 86400000.0;

		internal static TDateTime NativeToDateTime(TFieldType T, byte[] B)
		{
			switch (T)
			{
				case TFieldType.ftDate: return new TDateTime(BitConverter.ToInt32(B, 0) - DateDelta);
				case TFieldType.ftTime: return new TDateTime(BitConverter.ToInt32(B, 0) / MSecsPerDay);
				default:
					double MS = BitConverter.ToDouble(B, 0);
					double Days = global::System.Math.Floor(MS / MSecsPerDay);
					return new TDateTime(Days - DateDelta + (MS - Days * MSecsPerDay) / MSecsPerDay * (Days - DateDelta < 0 ? -1 : 1));
			}
		}

		internal static byte[] DateTimeToNative(TFieldType T, TDateTime D)
		{
			double V = D.Value;
			double Days = global::System.Math.Truncate(V);
			double Frac = global::System.Math.Abs(V - Days);
			int Time = (int)global::System.Math.Round(Frac * MSecsPerDay);
			switch (T)
			{
				case TFieldType.ftDate: return BitConverter.GetBytes((int)Days + DateDelta);
				case TFieldType.ftTime: return BitConverter.GetBytes(Time);
				default: return BitConverter.GetBytes(((int)Days + DateDelta) * MSecsPerDay + Time);
			}
		}
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDateField : TDateTimeField
	{
		public TDateField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDate); }
		protected internal override int GetDataSize() { return 4; }
		internal override string FormatValue(TDateTime V) { return string.IsNullOrEmpty(FDisplayFormat) ? Units.SysUtils.DateToStr(V) : Units.SysUtils.FormatDateTime(FDisplayFormat, V); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TTimeField : TDateTimeField
	{
		public TTimeField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftTime); }
		protected internal override int GetDataSize() { return 4; }
		internal override string FormatValue(TDateTime V) { return string.IsNullOrEmpty(FDisplayFormat) ? Units.SysUtils.TimeToStr(V) : Units.SysUtils.FormatDateTime(FDisplayFormat, V); }
	}

	/// <summary>TSQLTimeStampField: a TSQLTimeStamp (16 bytes).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TSQLTimeStampField : TField
	{
		public TSQLTimeStampField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftTimeStamp); }
		protected internal override int GetDataSize() { return 16; }
		internal override object ReadNative(byte[] B) { return SqlTimSt.SQLTimeStampToDateTime(TSQLTimeStamp.FromBytes(B)); }
		internal override byte[] WriteNative(object Value)
		{
			TDateTime D = Value is TDateTime ? (TDateTime)Value : Value is DateTime ? new TDateTime((DateTime)Value) : Value is string ? Units.SysUtils.StrToDateTime((string)Value) : new TDateTime(Convert.ToDouble(Value));
			return SqlTimSt.DateTimeToSQLTimeStamp(D).ToBytes();
		}
		protected internal override object GetAsVariant() { object V = ReadObject(); return V ?? Units.Variants.Null(); }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : Units.SysUtils.DateTimeToStr((TDateTime)V); }
		protected internal override TSQLTimeStamp GetAsSQLTimeStamp() { byte[] B; return ReadBuffer(out B) ? TSQLTimeStamp.FromBytes(B) : default(TSQLTimeStamp); }
		protected internal override void SetAsSQLTimeStamp(TSQLTimeStamp Value) { WriteBuffer(Value.ToBytes()); }
	}

	/// <summary>TBinaryField: raw bytes.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBinaryField : TField
	{
		public TBinaryField(Component AOwner) : base(AOwner) { FSize = 16; }
		protected internal override int GetDataSize() { return FSize; }
		internal override object ReadNative(byte[] B) { byte[] R = new byte[FSize]; Array.Copy(B, R, global::System.Math.Min(FSize, B.Length)); return R; }
		internal override byte[] WriteNative(object Value) { byte[] V = Value as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(Value)); byte[] R = new byte[DataSize]; Array.Copy(V, R, global::System.Math.Min(V.Length, R.Length)); return R; }
		protected internal override string GetAsString() { object V = ReadObject(); return V == null ? "" : Encoding.Default.GetString((byte[])V); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBytesField : TBinaryField
	{
		public TBytesField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBytes); }
	}

	/// <summary>TVarBytesField: a two-byte length, then up to Size bytes.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TVarBytesField : TBytesField
	{
		public TVarBytesField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftVarBytes); }
		protected internal override int GetDataSize() { return FSize + 2; }
		internal override object ReadNative(byte[] B) { int N = global::System.Math.Min(BitConverter.ToUInt16(B, 0), B.Length - 2); byte[] R = new byte[N]; Array.Copy(B, 2, R, 0, N); return R; }
		internal override byte[] WriteNative(object Value)
		{
			byte[] V = Value as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(Value));
			int N = global::System.Math.Min(V.Length, FSize);
			byte[] R = new byte[FSize + 2]; R[0] = (byte)N; R[1] = (byte)(N >> 8); Array.Copy(V, 0, R, 2, N); return R;
		}
	}

	/// <summary>TBlobField: a blob read through the data set's blob stream.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TBlobField : TField
	{
		internal TFieldType FBlobType;
		internal bool FTransliterate;
		public TBlobField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftBlob); }
		public override bool IsBlob() { return true; }
		public TFieldType BlobType { get { return FDataType; } set { SetDataType(value); } }
		public bool Transliterate { get { return FTransliterate; } set { FTransliterate = value; } }
		public int BlobSize { get { return GetBlobBytes().Length; } }

		internal byte[] GetBlobBytes()
		{
			TStream S = FDataSet.CreateBlobStream(this, TBlobStreamMode.bmRead);
			try
			{
				byte[] B = new byte[global::System.Math.Max(0, (int)S.Size)];
				S.Position = 0;
				int N = 0;
				while (N < B.Length) { int R = S.Read(B, N, B.Length - N); if (R <= 0) break; N += R; }
				if (N < B.Length) Array.Resize(ref B, N);
				return B;
			}
			finally { S.Free(); }
		}

		internal void SetBlobBytes(byte[] B)
		{
			TStream S = FDataSet.CreateBlobStream(this, TBlobStreamMode.bmWrite);
			try { S.Write(B, 0, B.Length); }
			finally { S.Free(); }
		}

		protected internal override bool GetIsNull()
		{
			if (FDataSet != null && FDataSet.State == TDataSetState.dsInactive) return true;
			return base.GetIsNull();
		}
		protected internal override object GetAsVariant() { if (IsNull) return Units.Variants.Null(); return GetBlobBytes(); }
		protected internal override void SetVarValue(object Value) { SetBlobBytes(Value as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(Value))); }
		protected internal override string GetAsString() { return IsNull ? "" : Encoding.Default.GetString(GetBlobBytes()); }
		protected internal override void SetAsString(string Value) { SetBlobBytes(Encoding.Default.GetBytes(Value ?? "")); }
		protected internal override byte[] GetAsBytes() { return GetBlobBytes(); }
		protected internal override void GetText(ref string Text, bool DisplayText) { Text = DisplayText ? "(" + (FDataType == TFieldType.ftMemo ? "MEMO" : "BLOB") + ")" : GetAsString(); }

		public void LoadFromStream(TStream Stream)
		{
			byte[] B = new byte[global::System.Math.Max(0, (int)(Stream.Size - Stream.Position))];
			int N = 0;
			while (N < B.Length) { int R = Stream.Read(B, N, B.Length - N); if (R <= 0) break; N += R; }
			SetBlobBytes(B);
		}
		public void SaveToStream(TStream Stream) { byte[] B = GetBlobBytes(); Stream.Write(B, 0, B.Length); }
		public void LoadFromFile(string FileName) { SetBlobBytes(System.IO.File.ReadAllBytes(FileName)); }
		public void SaveToFile(string FileName) { System.IO.File.WriteAllBytes(FileName, GetBlobBytes()); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TMemoField : TBlobField
	{
		public TMemoField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftMemo); FTransliterate = true; }
		protected internal override object GetAsVariant() { if (IsNull) return Units.Variants.Null(); return GetAsString(); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TWideMemoField : TBlobField
	{
		public TWideMemoField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftWideMemo); }
		protected internal override object GetAsVariant() { if (IsNull) return Units.Variants.Null(); return GetAsString(); }
		protected internal override string GetAsString() { return IsNull ? "" : Encoding.Unicode.GetString(GetBlobBytes()); }
		protected internal override void SetAsString(string Value) { SetBlobBytes(Encoding.Unicode.GetBytes(Value ?? "")); }
		protected internal override void SetVarValue(object Value) { if (Value is byte[]) base.SetVarValue(Value); else SetAsString(Convert.ToString(Value)); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TGraphicField : TBlobField
	{
		public TGraphicField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftGraphic); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TVariantField : TField
	{
		public TVariantField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftVariant); }
	}

	/// <summary>TObjectField: a field made of child fields (ADT, array, nested data set, reference).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TObjectField : TField
	{
		internal TFields FFields;
		internal string FObjectType = "";
		public TObjectField(Component AOwner) : base(AOwner) { FFields = new TFields(null); }
		public TFields Fields { get { return FFields; } }
		public int FieldCount { get { return FFields.Count; } }
		public string ObjectType { get { return FObjectType; } set { FObjectType = value ?? ""; } }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TADTField : TObjectField
	{
		public TADTField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftADT); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TArrayField : TObjectField
	{
		public TArrayField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftArray); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSetField : TObjectField
	{
		public TDataSetField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftDataSet); }
	}

	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TReferenceField : TDataSetField
	{
		public TReferenceField(Component AOwner) : base(AOwner) { SetDataType(TFieldType.ftReference); }
	}

	/// <summary>TFields: the ordered field list of a data set (not a collection: it holds the fields by reference).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFields
	{
		internal readonly System.Collections.Generic.List<TField> FList = new System.Collections.Generic.List<TField>();
		internal TDataSet FDataSet;
		public TFields(TDataSet ADataSet) { FDataSet = ADataSet; }
		public int Count { get { return FList.Count; } }
		public TDataSet DataSet { get { return FDataSet; } }
		public TField get_Fields(int Index)
		{
			if (Index < 0 || Index >= FList.Count) Db.DatabaseError(DBConsts.SFieldIndexError, FDataSet);
			return FList[Index];
		}
		public void set_Fields(int Index, TField Value) { FList[Index] = Value; }
		public void Add(TField Field)
		{
			if (FList.Contains(Field)) return;
			FList.Add(Field);
			if (FDataSet != null) Field.FDataSet = FDataSet;
			Changed();
		}
		public void Remove(TField Field)
		{
			if (FList.Remove(Field)) { if (Field.FDataSet == FDataSet) Field.FDataSet = null; Changed(); }
		}
		public void Clear()
		{
			var Copy = FList.ToArray();
			FList.Clear();
			foreach (TField F in Copy) { F.FDataSet = null; F.Free(); }
			Changed();
		}
		public int IndexOf(TField Field) { return FList.IndexOf(Field); }
		public TField FindField(string FieldName)
		{
			foreach (TField F in FList)
				if (string.Equals(F.FieldName, FieldName, StringComparison.OrdinalIgnoreCase)) return F;
			foreach (TField F in FList)
				if (string.Equals(F.FullName, FieldName, StringComparison.OrdinalIgnoreCase)) return F;
			return null;
		}
		public TField FieldByName(string FieldName)
		{
			TField F = FindField(FieldName);
			if (F == null) Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { FieldName }, FDataSet);
			return F;
		}
		public TField FieldByNumber(int FieldNo)
		{
			foreach (TField F in FList) if (F.FieldNo == FieldNo) return F;
			return null;
		}
		public void GetFieldNames(TStrings List)
		{
			List.BeginUpdate();
			try { List.Clear(); foreach (TField F in FList) List.Add(F.FieldName); }
			finally { List.EndUpdate(); }
		}
		internal void SetFieldIndex(TField Field, int Value)
		{
			int Cur = FList.IndexOf(Field);
			if (Cur < 0) return;
			if (Value < 0) Value = 0;
			if (Value >= FList.Count) Value = FList.Count - 1;
			FList.RemoveAt(Cur); FList.Insert(Value, Field); Changed();
		}
		protected internal virtual void Changed()
		{
			if (FDataSet != null && !FDataSet.Active) FDataSet.FFieldsChanged = true;
		}
		public void Free() { }
	}
}
