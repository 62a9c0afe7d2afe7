// Replacement of the VCL unit Db (definitions part): TNamedItem, TDefCollection, TFieldDef(s), TFieldDefList,
// TIndexDef(s), TParam and TParams (with the SQL parameter parser of ParseSQL).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>TNamedItem: a collection item with a name.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TNamedItem : TCollectionItem
	{
		internal string FName = "";
		public TNamedItem(TCollection Collection) : base(Collection) { }
		public string Name { get { return FName; } set { SetName(value); } }
		protected internal virtual void SetName(string Value) { FName = value_(Value); Changed(false); }
		static string value_(string V) { return V ?? ""; }
		protected internal override string GetDisplayName() { return FName; }
	}

	/// <summary>TDefCollection: the field and index definitions of a data set, kept up to date from it.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDefCollection : TOwnedCollection
	{
		internal TDataSet FDataSet;
		internal bool FUpdated;
		public TDefCollection(TDataSet ADataSet, MarshalByRefObject AOwner, Type AClass) : base(AOwner, AClass) { FDataSet = ADataSet; }
		public TDataSet DataSet { get { return FDataSet; } }
		public bool Updated { get { return FUpdated; } set { FUpdated = value; } }
		public TNamedItem Find(string AName)
		{
			foreach (TCollectionItem I in this)
				if (string.Equals(((TNamedItem)I).Name, AName, StringComparison.OrdinalIgnoreCase)) return (TNamedItem)I;
			return null;
		}
		public int IndexOf(string AName)
		{
			for (int I = 0; I < Count; I++) if (string.Equals(((TNamedItem)get_Items(I)).Name, AName, StringComparison.OrdinalIgnoreCase)) return I;
			return -1;
		}
		public void GetItemNames(TStrings List)
		{
			List.BeginUpdate();
			try { List.Clear(); foreach (TCollectionItem I in this) List.Add(((TNamedItem)I).Name); }
			finally { List.EndUpdate(); }
		}
		protected internal override void Update(TCollectionItem Item) { if (FDataSet != null && !FDataSet.Active) FUpdated = false; }
	}

	/// <summary>TFieldDef: the definition of one column (name, type, size, attributes, children).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFieldDef : TNamedItem
	{
		internal TFieldType FDataType;
		internal int FSize, FPrecision, FFieldNo = -1;
		internal TFieldAttributes FAttributes;
		internal TFieldDefs FChildDefs;
		internal bool FInternalCalcField;

		public TFieldDef(TCollection Collection) : base(Collection)
		{
			TFieldDefs Owner = Collection as TFieldDefs;
			if (Owner != null && Owner.FDataSet != null) FFieldNo = Owner.Count;
		}
		public TFieldDef(TFieldDefs Owner, string Name, TFieldType DataType, int Size, bool Required, int FieldNo) : base(Owner)
		{
			FName = Name ?? ""; FDataType = DataType; FSize = Size; FFieldNo = FieldNo;
			if (Required) FAttributes |= TFieldAttributes.faRequired;
		}

		public TFieldType DataType { get { return FDataType; } set { FDataType = value; Changed(false); } }
		public int Size { get { return FSize; } set { FSize = value; Changed(false); } }
		public int Precision { get { return FPrecision; } set { FPrecision = value; Changed(false); } }
		public int FieldNo { get { return FFieldNo > 0 ? FFieldNo : Index + 1; } set { FFieldNo = value; } }
		public TFieldAttributes Attributes { get { return FAttributes; } set { FAttributes = value; Changed(false); } }
		public bool Required
		{
			get { return (FAttributes & TFieldAttributes.faRequired) != 0; }
			set { if (value) FAttributes |= TFieldAttributes.faRequired; else FAttributes &= ~TFieldAttributes.faRequired; }
		}
		public bool InternalCalcField { get { return FInternalCalcField; } set { FInternalCalcField = value; } }
		public bool HasChildDefs() { return FChildDefs != null && FChildDefs.Count > 0; }
		public TFieldDefs ChildDefs
		{
			get { if (FChildDefs == null) FChildDefs = new TFieldDefs(this); return FChildDefs; }
			set { ChildDefs.Assign(value); }
		}
		public TFieldDef ParentDef { get { TFieldDefs C = Collection as TFieldDefs; return C == null ? null : C.ParentDef; } }
		public TFieldDef AddChild() { return ChildDefs.AddFieldDef(); }

		public TField.MetaTField FieldClass
		{
			get
			{
				TFieldDefs C = Collection as TFieldDefs;
				TDataSet DS = C == null ? null : C.DataSet;
				return DS != null ? DS.GetFieldClass(FDataType) : DefaultFieldClass(FDataType);
			}
		}

		static readonly Dictionary<TFieldType, TField.MetaTField> FDefaultClasses = new Dictionary<TFieldType, TField.MetaTField>();

		/// <summary>Db's DefaultFieldClasses: the field class of each field type (null for the unsupported ones).</summary>
		public static TField.MetaTField DefaultFieldClass(TFieldType T)
		{
			Type C;
			switch (T)
			{
				case TFieldType.ftString: case TFieldType.ftFixedChar: C = typeof(TStringField); break;
				case TFieldType.ftSmallint: C = typeof(TSmallintField); break;
				case TFieldType.ftInteger: C = typeof(TIntegerField); break;
				case TFieldType.ftWord: C = typeof(TWordField); break;
				case TFieldType.ftBoolean: C = typeof(TBooleanField); break;
				case TFieldType.ftFloat: C = typeof(TFloatField); break;
				case TFieldType.ftCurrency: C = typeof(TCurrencyField); break;
				case TFieldType.ftBCD: C = typeof(TBCDField); break;
				case TFieldType.ftDate: C = typeof(TDateField); break;
				case TFieldType.ftTime: C = typeof(TTimeField); break;
				case TFieldType.ftDateTime: C = typeof(TDateTimeField); break;
				case TFieldType.ftBytes: C = typeof(TBytesField); break;
				case TFieldType.ftVarBytes: C = typeof(TVarBytesField); break;
				case TFieldType.ftAutoInc: C = typeof(TAutoIncField); break;
				case TFieldType.ftBlob: case TFieldType.ftTypedBinary: case TFieldType.ftOraBlob: case TFieldType.ftParadoxOle: case TFieldType.ftDBaseOle: C = typeof(TBlobField); break;
				case TFieldType.ftMemo: case TFieldType.ftFmtMemo: case TFieldType.ftOraClob: C = typeof(TMemoField); break;
				case TFieldType.ftWideMemo: C = typeof(TWideMemoField); break;
				case TFieldType.ftGraphic: C = typeof(TGraphicField); break;
				case TFieldType.ftWideString: case TFieldType.ftFixedWideChar: C = typeof(TWideStringField); break;
				case TFieldType.ftLargeint: C = typeof(TLargeintField); break;
				case TFieldType.ftADT: C = typeof(TADTField); break;
				case TFieldType.ftArray: C = typeof(TArrayField); break;
				case TFieldType.ftReference: C = typeof(TReferenceField); break;
				case TFieldType.ftDataSet: C = typeof(TDataSetField); break;
				case TFieldType.ftVariant: C = typeof(TVariantField); break;
				case TFieldType.ftGuid: C = typeof(TGuidField); break;
				case TFieldType.ftTimeStamp: C = typeof(TSQLTimeStampField); break;
				case TFieldType.ftFMTBcd: C = typeof(TFMTBCDField); break;
				default: return null;
			}
			lock (FDefaultClasses)
			{
				TField.MetaTField R;
				if (!FDefaultClasses.TryGetValue(T, out R)) FDefaultClasses[T] = R = new TField.MetaTField(C);
				return R;
			}
		}

		/// <summary>Creates the field of this definition in the data set (with its child fields).</summary>
		public TField CreateField(Component Owner, TObjectField ParentField = null, string FieldName = "", bool CreateChildren = true)
		{
			TFieldDefs Defs = Collection as TFieldDefs;
			TDataSet DS = Defs == null ? null : Defs.DataSet;
			TField.MetaTField FC = FieldClass;
			if (FC == null) Db.DatabaseErrorFmt(DBConsts.SUnknownFieldType, new object[] { Name });
			TField Result = FC.CreateInstance(Owner);
			try
			{
				Result.FSize = 0;
				if (Result is TStringField || Result is TBinaryField || Result is TBCDField || Result is TFMTBCDField || Result is TBlobField || Result is TObjectField)
					Result.FSize = FSize;
				if (Result is TBCDField) ((TBCDField)Result).Precision = FPrecision;
				if (Result is TFMTBCDField) ((TFMTBCDField)Result).Precision = FPrecision;
				if (Result is TFloatField && FPrecision > 0) ((TFloatField)Result).Precision = FPrecision;
				if (Result.DataType != FDataType && (FDataType == TFieldType.ftFixedChar || FDataType == TFieldType.ftFixedWideChar)) ((TStringField)Result).FixedChar = true;
				if (Result is TBlobField) Result.SetDataType(FDataType);
				Result.FieldName = string.IsNullOrEmpty(FieldName) ? Name : FieldName;
				Result.Required = (FAttributes & TFieldAttributes.faRequired) != 0;
				Result.ReadOnly = (FAttributes & TFieldAttributes.faReadonly) != 0;
				Result.SetFieldNo(FieldNo);
				if (FInternalCalcField) Result.FieldKind = TFieldKind.fkInternalCalc;
				if (ParentField != null) { Result.FParentField = ParentField; ParentField.FFields.Add(Result); }
				else Result.DataSet = DS;
				if (Result is TObjectField && CreateChildren && HasChildDefs())
					for (int I = 0; I < FChildDefs.Count; I++) FChildDefs.get_Items(I).CreateField(Owner, (TObjectField)Result, "", true);
			}
			catch (Exception)
			{
				Result.Free();
				throw;
			}
			return Result;
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TFieldDef S = Source as TFieldDef;
			if (S == null) { base.Assign(Source); return; }
			FName = S.FName; FDataType = S.FDataType; FSize = S.FSize; FPrecision = S.FPrecision; FAttributes = S.FAttributes;
			FInternalCalcField = S.FInternalCalcField;
			if (S.HasChildDefs()) ChildDefs.Assign(S.FChildDefs);
		}
	}

	/// <summary>TFieldDefs: the field definitions of a data set (or the children of a field definition).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFieldDefs : TDefCollection
	{
		internal TFieldDef FParentDef;
		public TFieldDefs(TDataSet AOwner) : base(AOwner, AOwner, typeof(TFieldDef)) { }
		public TFieldDefs(TFieldDef AParent) : base(((TFieldDefs)AParent.Collection).DataSet, AParent, typeof(TFieldDef)) { FParentDef = AParent; }
		public TFieldDef ParentDef { get { return FParentDef; } }
		public new TFieldDef get_Items(int Index) { return (TFieldDef)base.get_Items(Index); }
		public void set_Items(int Index, TFieldDef Value) { base.set_Items(Index, Value); }
		public TFieldDef AddFieldDef() { return (TFieldDef)Add(); }
		public void Add(string Name, TFieldType DataType, int Size = 0, bool Required = false)
		{
			if (string.IsNullOrEmpty(Name)) Db.DatabaseError(DBConsts.SFieldNameMissing, FDataSet);
			BeginUpdate();
			try
			{
				TFieldDef D = AddFieldDef();
				D.FName = Name; D.FDataType = DataType; D.FSize = Size; D.Required = Required;
			}
			finally { EndUpdate(); }
		}
		public new TFieldDef Find(string Name)
		{
			TFieldDef R = (TFieldDef)base.Find(Name);
			if (R == null) Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { Name }, FDataSet);
			return R;
		}
		public TFieldDef FindDef(string Name) { return (TFieldDef)base.Find(Name); }
		/// <summary>Reads the definitions from the data set (its InternalInitFieldDefs) unless they are current.</summary>
		public void Update()
		{
			if (FDataSet == null || FUpdated) return;
			FDataSet.InitFieldDefs();
			FUpdated = true;
		}
		/// <summary>All definitions flattened in field-number order, ADT children as Parent.Child.</summary>
		public TFieldDefList FieldDefList()
		{
			TFieldDefList L = new TFieldDefList();
			AddDefs(L, this, "");
			return L;
		}
		static void AddDefs(TFieldDefList L, TFieldDefs Defs, string Prefix)
		{
			for (int I = 0; I < Defs.Count; I++)
			{
				TFieldDef D = Defs.get_Items(I);
				L.AddDef(Prefix + D.Name, D);
				if (D.HasChildDefs() && D.DataType == TFieldType.ftADT) AddDefs(L, D.FChildDefs, Prefix + D.Name + ".");
			}
		}
		protected internal override void Update(TCollectionItem Item) { base.Update(Item); }
	}

	/// <summary>TFieldDefList: the flattened field definitions with their full names.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TFieldDefList
	{
		readonly List<string> FNames = new List<string>();
		readonly List<TFieldDef> FDefs = new List<TFieldDef>();
		internal void AddDef(string Name, TFieldDef Def) { FNames.Add(Name); FDefs.Add(Def); }
		public int Count { get { return FDefs.Count; } }
		public TFieldDef get_FieldDefs(int Index) { return FDefs[Index]; }
		public string get_Strings(int Index) { return FNames[Index]; }
		public TFieldDef Find(string Name) { int I = FNames.FindIndex(N => string.Equals(N, Name, StringComparison.OrdinalIgnoreCase)); return I < 0 ? null : FDefs[I]; }
	}

	/// <summary>TIndexDef: an index (name, fields, options).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIndexDef : TNamedItem
	{
		internal string FFields = "", FDescFields = "", FCaseInsFields = "", FExpression = "", FSource = "";
		internal TIndexOptions FOptions;
		internal int FGroupingLevel;
		public TIndexDef(TCollection Collection) : base(Collection) { }
		public TIndexDef(TIndexDefs Owner, string Name, string Fields, TIndexOptions Options) : base(Owner)
		{
			FName = Name ?? ""; FFields = Fields ?? ""; FOptions = Options;
		}
		public string Fields { get { return FFields; } set { FFields = value ?? ""; Changed(false); } }
		public string DescFields { get { return FDescFields; } set { FDescFields = value ?? ""; } }
		public string CaseInsFields { get { return FCaseInsFields; } set { FCaseInsFields = value ?? ""; } }
		public string Expression { get { return FExpression; } set { FExpression = value ?? ""; } }
		public string Source { get { return FSource; } set { FSource = value ?? ""; } }
		public TIndexOptions Options { get { return FOptions; } set { FOptions = value; Changed(false); } }
		public int GroupingLevel { get { return FGroupingLevel; } set { FGroupingLevel = value; } }
		public string FieldExpression { get { return FExpression != "" ? FExpression : FFields; } }
		public override void Assign(MarshalByRefObject Source)
		{
			TIndexDef S = Source as TIndexDef;
			if (S == null) { base.Assign(Source); return; }
			FName = S.FName; FFields = S.FFields; FDescFields = S.FDescFields; FCaseInsFields = S.FCaseInsFields;
			FExpression = S.FExpression; FSource = S.FSource; FOptions = S.FOptions; FGroupingLevel = S.FGroupingLevel;
		}
	}

	/// <summary>TIndexDefs: the index definitions of a data set.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TIndexDefs : TDefCollection
	{
		public TIndexDefs(TDataSet ADataSet) : base(ADataSet, ADataSet, typeof(TIndexDef)) { }
		public new TIndexDef get_Items(int Index) { return (TIndexDef)base.get_Items(Index); }
		public void set_Items(int Index, TIndexDef Value) { base.set_Items(Index, Value); }
		public TIndexDef AddIndexDef() { return (TIndexDef)Add(); }
		public void Add(string Name, string Fields, TIndexOptions Options)
		{
			TIndexDef D = AddIndexDef();
			D.FName = Name ?? ""; D.FFields = Fields ?? ""; D.FOptions = Options;
		}
		public new TIndexDef Find(string Name)
		{
			TIndexDef R = (TIndexDef)base.Find(Name);
			if (R == null) Db.DatabaseErrorFmt(DBConsts.SIndexNotFound, new object[] { Name }, FDataSet);
			return R;
		}
		public TIndexDef FindIndexForFields(string Fields)
		{
			TIndexDef R = GetIndexForFields(Fields, false);
			if (R == null) Db.DatabaseErrorFmt(DBConsts.SIndexNotFound, new object[] { Fields }, FDataSet);
			return R;
		}
		public TIndexDef GetIndexForFields(string Fields, bool CaseInsensitive)
		{
			for (int I = 0; I < Count; I++)
			{
				TIndexDef D = get_Items(I);
				if ((D.Options & TIndexOptions.ixExpression) == 0 && (!CaseInsensitive || (D.Options & TIndexOptions.ixCaseInsensitive) != 0) &&
					string.Equals(D.Fields, Fields, StringComparison.OrdinalIgnoreCase)) return D;
			}
			return null;
		}
		public void Update()
		{
			if (FDataSet == null || FUpdated) return;
			FDataSet.UpdateIndexDefs();
			FUpdated = true;
		}
	}

	/// <summary>TParam: a parameter of a query or stored procedure (name, type, direction, value).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TParam : TCollectionItem
	{
		protected internal bool Disposed_;
		internal string FName = "";
		internal TFieldType FDataType;
		internal TParamType FParamType;
		internal object FData;
		internal bool FNull = true, FBound;
		internal int FSize, FPrecision, FNumericScale;

		public TParam(TCollection Collection) : base(Collection) { }
		public TParam(TParams AParams, TParamType AParamType) : base(AParams) { FParamType = AParamType; }

		public string Name { get { return FName; } set { FName = value ?? ""; } }
		public TFieldType DataType { get { return FDataType; } set { SetDataType(value); } }
		protected internal virtual void SetDataType(TFieldType Value)
		{
			FDataType = Value;
			if (!FNull && FData != null)
				try { FData = ConvertValue(FData, Value); } catch (Exception) { FData = null; FNull = true; }
		}
		public TParamType ParamType { get { return FParamType; } set { FParamType = value; } }
		public bool Bound { get { return FBound; } set { FBound = value; } }
		public int Size { get { return FSize; } set { FSize = value; } }
		public int Precision { get { return FPrecision; } set { FPrecision = value; } }
		public int NumericScale { get { return FNumericScale; } set { FNumericScale = value; } }
		public bool IsNull { get { return FNull; } }
		protected internal override string GetDisplayName() { return FName == "" ? base.GetDisplayName() : FName; }
		internal TParams ParamsOwner { get { return Collection as TParams; } }

		[Variant]
		public object Value
		{
			get { return FNull ? Units.Variants.Null() : FData; }
			set { SetValue(value, TFieldType.ftUnknown); }
		}

		internal void SetValue(object V, TFieldType T)
		{
			if (V == null || V is DBNull || Units.Variants.VarIsNull(V)) { FData = null; FNull = true; }
			else
			{
				if (T == TFieldType.ftUnknown && FDataType == TFieldType.ftUnknown) T = FieldTypeOf(V);
				if (T != TFieldType.ftUnknown) FDataType = T;
				FData = V is TDateTime || V is Currency || V is TBcd || V is TSQLTimeStamp || V is byte[] ? V : ConvertValue(V, FDataType);
				FNull = false;
			}
			FBound = true;
		}

		static TFieldType FieldTypeOf(object V)
		{
			if (V is string) return TFieldType.ftString;
			if (V is short || V is sbyte || V is byte) return TFieldType.ftSmallint;
			if (V is ushort) return TFieldType.ftWord;
			if (V is int) return TFieldType.ftInteger;
			if (V is uint || V is long || V is ulong) return TFieldType.ftLargeint;
			if (V is bool) return TFieldType.ftBoolean;
			if (V is float || V is double) return TFieldType.ftFloat;
			if (V is decimal || V is Currency) return TFieldType.ftCurrency;
			if (V is TDateTime || V is DateTime) return TFieldType.ftDateTime;
			if (V is TBcd) return TFieldType.ftFMTBcd;
			if (V is TSQLTimeStamp) return TFieldType.ftTimeStamp;
			if (V is byte[]) return TFieldType.ftBlob;
			if (V is Guid) return TFieldType.ftGuid;
			return TFieldType.ftVariant;
		}

		internal static object ConvertValue(object V, TFieldType T)
		{
			if (V is Currency) V = ((Currency)V).Value;
			if (V is TDateTime && T != TFieldType.ftDate && T != TFieldType.ftTime && T != TFieldType.ftDateTime && T != TFieldType.ftTimeStamp) V = ((TDateTime)V).Value;
			switch (T)
			{
				case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftWideString: case TFieldType.ftFixedWideChar:
				case TFieldType.ftMemo: case TFieldType.ftWideMemo: case TFieldType.ftFmtMemo: case TFieldType.ftGuid:
					return V is byte[] ? Encoding.Default.GetString((byte[])V) : Convert.ToString(V, CultureInfo.CurrentCulture);
				case TFieldType.ftSmallint: return Convert.ToInt16(V);
				case TFieldType.ftWord: return Convert.ToUInt16(V);
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: return Convert.ToInt32(V);
				case TFieldType.ftLargeint: return Convert.ToInt64(V);
				case TFieldType.ftBoolean: return V is string ? "TtYy1".IndexOf((((string)V) + " ")[0]) >= 0 : Convert.ToBoolean(V);
				case TFieldType.ftFloat: return Convert.ToDouble(V);
				case TFieldType.ftCurrency: case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return V is TBcd ? FMTBcd.BcdToDecimal((TBcd)V) : Convert.ToDecimal(V, CultureInfo.CurrentCulture);
				case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftDateTime: case TFieldType.ftTimeStamp:
					if (V is TDateTime) return V;
					if (V is TSQLTimeStamp) return SqlTimSt.SQLTimeStampToDateTime((TSQLTimeStamp)V);
					if (V is DateTime) return new TDateTime((DateTime)V);
					if (V is string) return Units.SysUtils.StrToDateTime((string)V);
					return new TDateTime(Convert.ToDouble(V));
				default: return V;
			}
		}

		public string AsString
		{
			get { if (FNull) return ""; if (FData is TDateTime) return FData.ToString(); if (FData is byte[]) return Encoding.Default.GetString((byte[])FData); return Convert.ToString(FData, CultureInfo.CurrentCulture); }
			set { SetValue(value, FDataType == TFieldType.ftUnknown ? TFieldType.ftString : FDataType); }
		}
		public string AsWideString { get { return AsString; } set { SetValue(value, TFieldType.ftWideString); } }
		public string AsMemo { get { return AsString; } set { SetValue(value, TFieldType.ftMemo); } }
		public int AsInteger { get { return FNull ? 0 : Convert.ToInt32(ConvertValue(FData, TFieldType.ftInteger)); } set { SetValue(value, TFieldType.ftInteger); } }
		public int AsSmallInt { get { return AsInteger; } set { SetValue((short)value, TFieldType.ftSmallint); } }
		public int AsWord { get { return AsInteger; } set { SetValue((ushort)value, TFieldType.ftWord); } }
		public long AsLargeInt { get { return FNull ? 0 : Convert.ToInt64(ConvertValue(FData, TFieldType.ftLargeint)); } set { SetValue(value, TFieldType.ftLargeint); } }
		public double AsFloat { get { return FNull ? 0 : Convert.ToDouble(ConvertValue(FData, TFieldType.ftFloat)); } set { SetValue(value, TFieldType.ftFloat); } }
		public Currency AsCurrency { get { return FNull ? new Currency(0m) : new Currency((decimal)ConvertValue(FData, TFieldType.ftCurrency)); } set { SetValue(value.Value, TFieldType.ftCurrency); } }
		public Currency AsBCD { get { return AsCurrency; } set { SetValue(value.Value, TFieldType.ftBCD); } }
		public TBcd AsFMTBCD { get { return FNull ? default(TBcd) : FMTBcd.DecimalToBcd((decimal)ConvertValue(FData, TFieldType.ftFMTBcd)); } set { SetValue(FMTBcd.BcdToDecimal(value), TFieldType.ftFMTBcd); } }
		public bool AsBoolean { get { return !FNull && (bool)ConvertValue(FData, TFieldType.ftBoolean); } set { SetValue(value, TFieldType.ftBoolean); } }
		public TDateTime AsDateTime { get { return FNull ? TDateTime.Zero : (TDateTime)ConvertValue(FData, TFieldType.ftDateTime); } set { SetValue(value, TFieldType.ftDateTime); } }
		public TDateTime AsDate { get { return AsDateTime; } set { SetValue(value, TFieldType.ftDate); } }
		public TDateTime AsTime { get { return AsDateTime; } set { SetValue(value, TFieldType.ftTime); } }
		public TSQLTimeStamp AsSQLTimeStamp { get { return FNull ? default(TSQLTimeStamp) : SqlTimSt.DateTimeToSQLTimeStamp(AsDateTime); } set { SetValue(SqlTimSt.SQLTimeStampToDateTime(value), TFieldType.ftTimeStamp); } }
		public byte[] AsBlob { get { return FNull ? new byte[0] : FData as byte[] ?? Encoding.Default.GetBytes(AsString); } set { SetValue(value, TFieldType.ftBlob); } }
		public byte[] AsBytes { get { return AsBlob; } set { SetValue(value, TFieldType.ftBytes); } }

		public void Clear() { FData = null; FNull = true; }

		public void AssignField(TField Field)
		{
			if (Field == null) return;
			AssignFieldValue(Field, Field.Value);
			FName = Field.FieldName;
		}

		public void AssignFieldValue(TField Field, [Variant] object Value)
		{
			if (Field == null) return;
			TFieldType T = Field.DataType;
			if (T == TFieldType.ftString && ((TStringField)Field).FixedChar) T = TFieldType.ftFixedChar;
			else if (T == TFieldType.ftMemo && Field.Size > 255) T = TFieldType.ftString;
			FDataType = T;
			FSize = Field.Size;
			if (Value == null || Value is DBNull || Units.Variants.VarIsNull(Value)) Clear();
			else SetValue(Value, T);
			FBound = true;
		}

		public void AssignValue([Variant] object Value) { SetValue(Value, TFieldType.ftUnknown); }

		public void LoadFromFile(string FileName, TFieldType BlobType) { SetValue(System.IO.File.ReadAllBytes(FileName), BlobType); }
		public void LoadFromStream(TStream Stream, TFieldType BlobType)
		{
			byte[] B = new byte[global::System.Math.Max(0, (int)(Stream.Size - Stream.Position))];
			int N = 0;
			while (N < B.Length) { int R = Stream.Read(B, N, B.Length - N); if (R <= 0) break; N += R; }
			SetValue(B, BlobType);
		}
		public void SetBlobData(byte[] Buffer, int Size) { byte[] B = new byte[Size]; Array.Copy(Buffer, B, global::System.Math.Min(Size, Buffer.Length)); SetValue(B, TFieldType.ftBlob); }

		/// <summary>The size in bytes of the parameter's value in its native buffer layout.</summary>
		public int GetDataSize()
		{
			switch (FDataType)
			{
				case TFieldType.ftUnknown: return 0;
				case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftMemo: case TFieldType.ftFmtMemo:
					return Encoding.Default.GetByteCount(AsString) + 1;
				case TFieldType.ftWideString: case TFieldType.ftFixedWideChar: case TFieldType.ftWideMemo: return (AsString.Length + 1) * 2;
				case TFieldType.ftBoolean: case TFieldType.ftSmallint: case TFieldType.ftWord: return 2;
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: case TFieldType.ftDate: case TFieldType.ftTime: return 4;
				case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftDateTime: case TFieldType.ftLargeint: return 8;
				case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return 34;
				case TFieldType.ftTimeStamp: return 16;
				case TFieldType.ftBytes: case TFieldType.ftVarBytes: case TFieldType.ftBlob: case TFieldType.ftGraphic: case TFieldType.ftTypedBinary:
				case TFieldType.ftOraBlob: case TFieldType.ftOraClob:
					return AsBlob.Length;
				default: return 0;
			}
		}

		/// <summary>Writes the value into Buffer in its native layout (as TField reads it).</summary>
		public void GetData(IntPtr Buffer)
		{
			byte[] B = GetNativeBytes();
			if (B != null && B.Length > 0) Marshal.Copy(B, 0, Buffer, B.Length);
		}

		/// <summary>Writes the value into the byte buffer in its native layout.</summary>
		public void GetData(DBByteBuffer.TDBByteBuffer Buffer)
		{
			byte[] B = GetNativeBytes();
			if (B.Length > Buffer.FBytes.Length) Array.Resize(ref Buffer.FBytes, B.Length);
			Array.Copy(B, Buffer.FBytes, B.Length);
		}

		internal byte[] GetNativeBytes()
		{
			if (FNull) return new byte[0];
			switch (FDataType)
			{
				case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftMemo: case TFieldType.ftFmtMemo:
				{ byte[] S = Encoding.Default.GetBytes(AsString); byte[] R = new byte[S.Length + 1]; S.CopyTo(R, 0); return R; }
				case TFieldType.ftWideString: case TFieldType.ftFixedWideChar: case TFieldType.ftWideMemo:
				{ byte[] S = Encoding.Unicode.GetBytes(AsString); byte[] R = new byte[S.Length + 2]; S.CopyTo(R, 0); return R; }
				case TFieldType.ftBoolean: return BitConverter.GetBytes((short)(AsBoolean ? -1 : 0));
				case TFieldType.ftSmallint: return BitConverter.GetBytes((short)AsInteger);
				case TFieldType.ftWord: return BitConverter.GetBytes((ushort)AsInteger);
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: return BitConverter.GetBytes(AsInteger);
				case TFieldType.ftLargeint: return BitConverter.GetBytes(AsLargeInt);
				case TFieldType.ftFloat: case TFieldType.ftCurrency: return BitConverter.GetBytes(AsFloat);
				case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return FMTBcd.BcdToBytes(AsFMTBCD);
				case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftDateTime: return TDateTimeField.DateTimeToNative(FDataType, AsDateTime);
				case TFieldType.ftTimeStamp: return AsSQLTimeStamp.ToBytes();
				default: return AsBlob;
			}
		}

		/// <summary>Sets the value from a native buffer of the parameter's type.</summary>
		public void SetData(IntPtr Buffer)
		{
			int Len = GetNativeSize();
			byte[] B = new byte[Len];
			Marshal.Copy(Buffer, B, 0, Len);
			switch (FDataType)
			{
				case TFieldType.ftString: case TFieldType.ftFixedChar: case TFieldType.ftMemo: SetValue(Marshal.PtrToStringAnsi(Buffer), FDataType); break;
				case TFieldType.ftWideString: case TFieldType.ftFixedWideChar: case TFieldType.ftWideMemo: SetValue(Marshal.PtrToStringUni(Buffer), FDataType); break;
				case TFieldType.ftBoolean: SetValue(BitConverter.ToInt16(B, 0) != 0, FDataType); break;
				case TFieldType.ftSmallint: SetValue(BitConverter.ToInt16(B, 0), FDataType); break;
				case TFieldType.ftWord: SetValue(BitConverter.ToUInt16(B, 0), FDataType); break;
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: SetValue(BitConverter.ToInt32(B, 0), FDataType); break;
				case TFieldType.ftLargeint: SetValue(BitConverter.ToInt64(B, 0), FDataType); break;
				case TFieldType.ftFloat: case TFieldType.ftCurrency: SetValue(BitConverter.ToDouble(B, 0), FDataType); break;
				case TFieldType.ftBCD: case TFieldType.ftFMTBcd: SetValue(FMTBcd.BcdToDecimal(FMTBcd.BcdFromBytes(B)), FDataType); break;
				case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftDateTime: SetValue(TDateTimeField.NativeToDateTime(FDataType, B), FDataType); break;
				case TFieldType.ftTimeStamp: SetValue(SqlTimSt.SQLTimeStampToDateTime(TSQLTimeStamp.FromBytes(B)), FDataType); break;
				default: SetValue(B, FDataType); break;
			}
		}

		int GetNativeSize()
		{
			switch (FDataType)
			{
				case TFieldType.ftBoolean: case TFieldType.ftSmallint: case TFieldType.ftWord: return 2;
				case TFieldType.ftInteger: case TFieldType.ftAutoInc: case TFieldType.ftDate: case TFieldType.ftTime: return 4;
				case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftDateTime: case TFieldType.ftLargeint: return 8;
				case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return 34;
				case TFieldType.ftTimeStamp: return 16;
				default: return global::System.Math.Max(FSize, 0);
			}
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TParam P = Source as TParam;
			if (P != null)
			{
				FName = P.FName; FDataType = P.FDataType; FParamType = P.FParamType; FData = P.FData; FNull = P.FNull;
				FBound = P.FBound; FSize = P.FSize; FPrecision = P.FPrecision; FNumericScale = P.FNumericScale;
				return;
			}
			TField F = Source as TField;
			if (F != null) { AssignField(F); return; }
			base.Assign(Source);
		}

		public bool IsEqual(TParam Value)
		{
			return Value != null && FName == Value.FName && FDataType == Value.FDataType && FParamType == Value.FParamType &&
				FNull == Value.FNull && FBound == Value.FBound && Equals(FData, Value.FData);
		}

		public override void Free()
		{
			if (!Disposed_) { Disposed_ = true; base.Free(); }
		}
	}

	/// <summary>TParams: the parameters of a query or stored procedure.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TParams : TCollection
	{
		protected internal bool Disposed_;
		internal MarshalByRefObject FOwner;
		public TParams() : base(typeof(TParam)) { }
		public TParams(MarshalByRefObject Owner) : base(typeof(TParam)) { FOwner = Owner; }
		protected TParams(MarshalByRefObject Owner, Type ItemClass) : base(ItemClass) { FOwner = Owner; }
		protected internal override MarshalByRefObject GetOwner() { return FOwner; }
		public MarshalByRefObject Owner() { return FOwner; }

		public virtual void Destroy()
		{
			if (!Disposed_) { Clear(); Disposed_ = true; }
		}
		public void Free() { Destroy(); }

		public new TParam get_Items(int Index) { return (TParam)base.get_Items(Index); }
		public void set_Items(int Index, TParam Value) { base.set_Items(Index, Value); }
		[System.Runtime.CompilerServices.IndexerName("ParamItems")]
		public new TParam this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }

		public TParam AddParameter() { return (TParam)Add(); }
		public void AddParam(TParam Value) { Value.Collection = this; }
		public void RemoveParam(TParam Value) { Value.Collection = null; }

		public TParam CreateParam(TFieldType FldType, string ParamName, TParamType ParamType)
		{
			TParam P = AddParameter();
			P.FName = ParamName ?? "";
			P.FDataType = FldType;
			P.FParamType = ParamType;
			return P;
		}

		public TParam FindParam(string Value)
		{
			for (int I = 0; I < Count; I++)
				if (string.Equals(get_Items(I).Name, Value, StringComparison.OrdinalIgnoreCase)) return get_Items(I);
			return null;
		}

		public TParam ParamByName(string Value)
		{
			TParam P = FindParam(Value);
			if (P == null)
			{
				Component C = FOwner as Component;
				Db.DatabaseErrorFmt(DBConsts.SParameterNotFound, new object[] { Value }, C);
			}
			return P;
		}

		public void GetParamList(List<TParam> List, string ParamNames)
		{
			int Pos = 1;
			while (Pos <= (ParamNames ?? "").Length) List.Add(ParamByName(Db.ExtractFieldName(ParamNames, ref Pos)));
		}

		/// <summary>Copies the values of the parameters of the same name from Value.</summary>
		public void AssignValues(TParams Value)
		{
			for (int I = 0; I < Value.Count; I++)
			{
				TParam P = FindParam(Value.get_Items(I).Name);
				if (P != null) P.Assign(Value.get_Items(I));
			}
		}

		public bool IsEqual(TParams Value)
		{
			if (Value == null || Count != Value.Count) return false;
			for (int I = 0; I < Count; I++) if (!get_Items(I).IsEqual(Value.get_Items(I))) return false;
			return true;
		}

		[Variant]
		public object get_ParamValues(string ParamName)
		{
			if (ParamName.IndexOf(';') < 0) return ParamByName(ParamName).Value;
			List<TParam> L = new List<TParam>();
			GetParamList(L, ParamName);
			object[] R = new object[L.Count];
			for (int I = 0; I < L.Count; I++) R[I] = L[I].Value;
			return R;
		}

		public void set_ParamValues(string ParamName, [Variant] object Value)
		{
			if (ParamName.IndexOf(';') < 0) { ParamByName(ParamName).Value = Value; return; }
			List<TParam> L = new List<TParam>();
			GetParamList(L, ParamName);
			object[] V = (object[])Value;
			for (int I = 0; I < L.Count; I++) L[I].Value = V[I];
		}

		/// <summary>Finds the :Name parameters in SQL (skipping quoted text and "::"), creates them when DoCreate, and
		/// returns SQL with each parameter replaced by "?".</summary>
		public string ParseSQL(string SQL, bool DoCreate)
		{
			if (DoCreate) Clear();
			StringBuilder Result = new StringBuilder();
			int I = 0;
			SQL = SQL ?? "";
			while (I < SQL.Length)
			{
				char C = SQL[I];
				if (C == '\'' || C == '"' || C == '`')
				{
					int J = I + 1;
					while (J < SQL.Length && SQL[J] != C) J++;
					Result.Append(SQL, I, global::System.Math.Min(J + 1, SQL.Length) - I);
					I = J + 1;
				}
				else if (C == ':' && I + 1 < SQL.Length && SQL[I + 1] == ':')
				{
					Result.Append("::");
					I += 2;
				}
				else if (C == ':' && I + 1 < SQL.Length && (char.IsLetterOrDigit(SQL[I + 1]) || SQL[I + 1] == '_' || SQL[I + 1] == '"' || SQL[I + 1] == '\'' || SQL[I + 1] == '['))
				{
					int J = I + 1;
					string Name;
					if (SQL[J] == '"' || SQL[J] == '\'' || SQL[J] == '[')
					{
						char Close = SQL[J] == '[' ? ']' : SQL[J];
						int K = J + 1;
						while (K < SQL.Length && SQL[K] != Close) K++;
						Name = SQL.Substring(J + 1, K - J - 1);
						J = K + 1;
					}
					else
					{
						while (J < SQL.Length && (char.IsLetterOrDigit(SQL[J]) || SQL[J] == '_' || SQL[J] == '.' || SQL[J] == '$' || SQL[J] == '#')) J++;
						Name = SQL.Substring(I + 1, J - I - 1);
					}
					if (DoCreate) CreateParam(TFieldType.ftUnknown, Name, TParamType.ptInput);
					Result.Append('?');
					I = J;
				}
				else if (C == '-' && I + 1 < SQL.Length && SQL[I + 1] == '-')
				{
					int J = SQL.IndexOf('\n', I);
					if (J < 0) J = SQL.Length;
					Result.Append(SQL, I, J - I);
					I = J;
				}
				else
				{
					Result.Append(C);
					I++;
				}
			}
			return Result.ToString();
		}

	}
}
