// The IBX unit IBCustomDataSet's own types that the data set names: the record image header TRecordData
// and field descriptor TFieldData, the unit globals, the data set's statements and links, the update
// object base, the generator field and the public TIBDataSet.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>The 8-byte RDB$DB_KEY of a row.</summary>
	[StructLayout(LayoutKind.Sequential)]
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public struct TIBDBKey
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] DBKey;
	}

	/// <summary>Descriptor of one column inside a record image.</summary>
	[StructLayout(LayoutKind.Sequential)]
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public struct TFieldData
	{
		public short fdDataType;
		public short fdDataScale;
		[MarshalAs(UnmanagedType.U1)]
		public bool fdNullable;
		[MarshalAs(UnmanagedType.U1)]
		public bool fdIsNull;
		public short fdDataSize;
		public short fdDataLength;
		public int fdDataOfs;
	}

	/// <summary>Header of a record image (24 bytes); the rdFieldCount descriptors start at rdFields. The marshalled
	/// size counts rdFields as a pointer-sized slot (CalcFieldBufferSize takes IntPtr.Size off it), but only its first
	/// two bytes (the first descriptor's type) are marshalled: writing a header copy back never overwrites the first
	/// descriptor's null flag, size or offset.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public struct TRecordData
	{
		[FieldOffset(0)] public TBookmarkFlag rdBookmarkFlag;
		[FieldOffset(2)] public short rdFieldCount;
		[FieldOffset(4)] public int rdRecordNumber;
		[FieldOffset(8)] public TCachedUpdateStatus rdCachedUpdateStatus;
		[FieldOffset(9)] public TUpdateStatus rdUpdateStatus;
		[FieldOffset(12)] public uint rdSavedOffset;
		[FieldOffset(16)] public TIBDBKey rdDBKey;
		[FieldOffset(24)] public short rdFields;

		/// <summary>Gives the managed copy its key array before it is filled.</summary>
		public void __Initialize__()
		{
			rdDBKey.DBKey = new byte[8];
		}

		/// <summary>Makes sure a copy read back from an image still has its key array.</summary>
		public void fh()
		{
			if (rdDBKey.DBKey == null)
				rdDBKey.DBKey = new byte[8];
		}
	}

	public partial class TIBCustomDataSet
	{
		internal TIBSQL FQDelete;
		internal TIBSQL FQInsert;
		internal TIBSQL FQRefresh;
		internal TIBSQL FQSelect;
		internal TIBSQL FQModify;
		internal TIBDataSetUpdateObject FUpdateObject;
		internal TIBGeneratorField FGeneratorField;

		/// <summary>CompareBookmarks' result by which bookmark is nil: [Bookmark1 nil, Bookmark2 nil]; 2 means
		/// both are set and their record numbers decide.</summary>
		internal static class CompareBookmarksConsts
		{
			internal static readonly int[,] RetCodes = { { 2, -1 }, { 1, 0 } };
		}

		/// <summary>Walks forward from the current row to the first whose KeyFields equal KeyValues (one value, or
		/// an array of one per field); strings honour loCaseInsensitive and loPartialKey. Without a match the
		/// cursor goes back where it was.</summary>
		protected internal virtual bool InternalLocate(string KeyFields, [Variant] object KeyValues, TLocateOptions Options)
		{
			System.Collections.Generic.List<TField> fl = new System.Collections.Generic.List<TField>();
			int Pos = 1;
			while (Pos <= KeyFields.Length)
				fl.Add(FieldByName(Db.ExtractFieldName(KeyFields, ref Pos)));
			string CurBookmark = Bookmark;
			bool Result = false;
			object[] val = new object[fl.Count];
			for (int i = 0; i < fl.Count; i++)
			{
				val[i] = KeyValues is Array ? ((Array)KeyValues).GetValue(i) : KeyValues;
				if (fl[i].DataType == TFieldType.ftString && !Elrevia.Vcl.Units.Variants.VarIsNull(val[i]) && val[i] != null
					&& (Options & TLocateOptions.loCaseInsensitive) != 0)
					val[i] = Convert.ToString(val[i]).ToUpper();
			}
			while (!Result && !Eof)
			{
				Result = true;
				for (int i = 0; Result && i < fl.Count; i++)
				{
					bool KeyNull = val[i] == null || Elrevia.Vcl.Units.Variants.VarIsNull(val[i]);
					if (fl[i].IsNull)
						Result = KeyNull;
					else if (KeyNull)
						Result = false;
					else if (fl[i].DataType == TFieldType.ftString)
					{
						string fld_str = fl[i].AsString;
						string key = Convert.ToString(val[i]);
						if ((Options & TLocateOptions.loCaseInsensitive) != 0)
							fld_str = fld_str.ToUpper();
						Result = (Options & TLocateOptions.loPartialKey) != 0 ? fld_str.StartsWith(key, StringComparison.Ordinal) : fld_str == key;
					}
					else
					{
						try
						{
							object fld = Convert.ChangeType(fl[i].Value, val[i].GetType(), System.Globalization.CultureInfo.CurrentCulture);
							Result = fld.Equals(val[i]);
						}
						catch (Exception E) when (E is InvalidCastException || E is FormatException || E is OverflowException)
						{
							Result = false;
						}
					}
				}
				if (!Result)
					Next();
			}
			if (!Result)
				Bookmark = CurBookmark;
			else
				CursorPosChanged();
			return Result;
		}

		/// <summary>Prepares one of the live statements (when it has text) and marks its live mode; a role
		/// error of the server leaves the mode off.</summary>
		private static void eu(TIBCustomDataSet Self, TIBSQL iSQL, TStrings SQLText, TLiveMode lm)
		{
			try
			{
				if (Elrevia.Vcl.Units.SysUtils.Trim(SQLText.Text) != "")
				{
					if (!iSQL.Prepared)
						iSQL.Prepare();
					Self.FLiveMode = Self.FLiveMode | (TLiveModes)(1 << (int)lm);
				}
			}
			catch (EIBInterbaseRoleError)
			{
			}
		}
	}

	/// <summary>The master link of a detail data set: a change of the master's row refreshes the parameters.</summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public partial class TIBDataLink : TDetailDataLink
	{
		internal TIBCustomDataSet FDataSet;

		public TIBDataLink(TIBCustomDataSet ADataSet)
		{
			FDataSet = ADataSet;
		}

		protected internal override void ActiveChanged()
		{
			if (FDataSet.Active)
				FDataSet.RefreshParams();
		}

		protected internal override void RecordChanged(TField Field)
		{
			if (Field == null && FDataSet.Active)
				FDataSet.RefreshParams();
		}

		protected internal override TDataSet GetDetailDataSet()
		{
			return FDataSet;
		}
	}

	/// <summary>Base of the update objects that supply a data set's insert/modify/delete/refresh SQL.</summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public abstract partial class TIBDataSetUpdateObject : TComponent
	{
		internal TIBCustomDataSet FDataSet;
		internal TStrings FRefreshSQL = new TStringList();

		protected TIBDataSetUpdateObject(Component AOwner) : base(AOwner) { }

		public TIBCustomDataSet DataSet { get { return FDataSet; } set { FDataSet = value; } }
		public TStrings RefreshSQL { get { return FRefreshSQL; } set { FRefreshSQL.Assign(value); } }

		protected internal abstract TStrings GetSQL(TUpdateKind UpdateKind);
		protected internal abstract void Apply(TUpdateKind UpdateKind);
	}

	/// <summary>Fills a field from a generator (GEN_ID) on new record, on post, or leaves it to the server.</summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public partial class TIBGeneratorField
	{
		internal TIBCustomDataSet FDataSet;
		public string Field = "";
		public string Generator = "";
		public int IncrementBy = 1;
		public TIBGeneratorApplyEvent ApplyEvent = TIBGeneratorApplyEvent.gamOnNewRecord;

		public TIBGeneratorField(TIBCustomDataSet ADataSet)
		{
			FDataSet = ADataSet;
		}

		public bool IsComplete()
		{
			return Generator != "" && Field != "";
		}

		public void Assign(TIBGeneratorField Source)
		{
			Field = Source.Field;
			Generator = Source.Generator;
			IncrementBy = Source.IncrementBy;
			ApplyEvent = Source.ApplyEvent;
		}

		public void Free() { }

		/// <summary>Reads GEN_ID(Generator, IncrementBy) in the data set's transaction into Field.</summary>
		public void Apply()
		{
			if (!IsComplete() || FDataSet.FindField(Field) == null)
				return;
			TIBSQL SQL = new TIBSQL(FDataSet.Database);
			try
			{
				SQL.Transaction = FDataSet.Transaction;
				bool Started = !SQL.Transaction.InTransaction;
				if (Started)
					SQL.Transaction.StartTransaction();
				SQL.SQL.Text = "SELECT GEN_ID(" + IBUtils.QuoteIdentifier(FDataSet.Database.SQLDialect, Generator) + ", " +
					IncrementBy.ToString() + ") FROM RDB$DATABASE";
				SQL.ExecQuery();
				FDataSet.FieldByName(Field).AsLargeInt = SQL.Current()[0].AsInt64;
				SQL.Close();
				if (Started)
					SQL.Transaction.Commit();
			}
			finally
			{
				SQL.Free();
			}
		}
	}

	/// <summary>The published data set of IBX: the five statements, cached updates and ExecSQL.</summary>
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public partial class TIBDataSet : TIBCustomDataSet
	{
		public TIBDataSet(Component AOwner) : base(AOwner) { }

		public new TIBSQL QSelect { get { return base.QSelect; } }
		public new TStrings SelectSQL { get { return base.SelectSQL; } set { base.SelectSQL = value; } }
		public new TStrings InsertSQL { get { return base.InsertSQL; } set { base.InsertSQL = value; } }
		public new TStrings ModifySQL { get { return base.ModifySQL; } set { base.ModifySQL = value; } }
		public new TStrings DeleteSQL { get { return base.DeleteSQL; } set { base.DeleteSQL = value; } }
		public new TStrings RefreshSQL { get { return base.RefreshSQL; } set { base.RefreshSQL = value; } }
		public new bool CachedUpdates { get { return base.CachedUpdates; } set { base.CachedUpdates = value; } }
		public TIBXSQLDA Params { get { return SQLParams; } }
		public bool Prepared { get { return InternalPrepared; } }

		public void Prepare() { InternalPrepare(); }
		public void UnPrepare() { InternalUnPrepare(); }
		public void ExecSQL() { InternalExecQuery(); }
	}
}

namespace Elrevia.Vcl.Units
{
	[TUnitName("Elrevia.Vcl.IBCustomDataSet")]
	public sealed partial class IBCustomDataSet
	{
		/// <summary>Size of one TFieldData descriptor in a record image.</summary>
		public static readonly int FieldDataSize = Marshal.SizeOf(typeof(TFieldData));

		/// <summary>The field class of each field type: Db's, with IBX's own string and BCD fields.</summary>
		public static readonly TField.MetaTField[] DefaultFieldClasses = MakeDefaultFieldClasses();

		static TField.MetaTField[] MakeDefaultFieldClasses()
		{
			TFieldType[] Types = (TFieldType[])Enum.GetValues(typeof(TFieldType));
			TField.MetaTField[] Result = new TField.MetaTField[(int)Types[Types.Length - 1] + 1];
			foreach (TFieldType T in Types)
				Result[(int)T] = TFieldDef.DefaultFieldClass(T);
			Result[(int)TFieldType.ftString] = new TField.MetaTField(typeof(TIBStringField));
			Result[(int)TFieldType.ftBCD] = new TField.MetaTField(typeof(TIBBCDField));
			return Result;
		}
	}
}
