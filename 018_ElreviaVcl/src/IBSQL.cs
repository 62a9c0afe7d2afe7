// The IBX unit IBSQL: TIBSQL (a DSQL statement over the isc_dsql_* calls), its XSQLDA wrappers TIBXSQLDA,
// TIBXSQLVAR and TSQLVAR (the native XSQLVAR), TIBOutputXML (ibxml.dll) and the batch I/O bases.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>An 8-byte blob/array id: the high word, then the low word.</summary>
	[StructLayout(LayoutKind.Sequential)]
	[TUnitName("Elrevia.Vcl.IBExternals")]
	public struct TGDS_QUAD
	{
		public int gds_quad_high;
		public uint gds_quad_low;
	}

	/// <summary>One native XSQLVAR, read and written in place.</summary>
	[TUnitName("Elrevia.Vcl.IBHeader")]
	public partial class TSQLVAR
	{
		internal static readonly int OfsData = 8;
		internal static readonly int OfsInd = 8 + IntPtr.Size;
		internal static readonly int OfsNames = 8 + 2 * IntPtr.Size;
		/// <summary>Size of one XSQLVAR: the four shorts, two pointers and four (length, char[32]) names.</summary>
		internal static readonly int Size = OfsNames + 4 * 34;

		internal IntPtr FXSQLVAR;

		public TSQLVAR(IntPtr P) { FXSQLVAR = P; }

		public short SqlType { get { return Marshal.ReadInt16(FXSQLVAR, 0); } set { Marshal.WriteInt16(FXSQLVAR, 0, value); } }
		public short SqlScale { get { return Marshal.ReadInt16(FXSQLVAR, 2); } set { Marshal.WriteInt16(FXSQLVAR, 2, value); } }
		public short SqlSubtype { get { return Marshal.ReadInt16(FXSQLVAR, 4); } set { Marshal.WriteInt16(FXSQLVAR, 4, value); } }
		public short SqlLen { get { return Marshal.ReadInt16(FXSQLVAR, 6); } set { Marshal.WriteInt16(FXSQLVAR, 6, value); } }
		public IntPtr SqlData { get { return Marshal.ReadIntPtr(FXSQLVAR, OfsData); } set { Marshal.WriteIntPtr(FXSQLVAR, OfsData, value); } }
		public IntPtr SqlInd { get { return Marshal.ReadIntPtr(FXSQLVAR, OfsInd); } set { Marshal.WriteIntPtr(FXSQLVAR, OfsInd, value); } }
		/// <summary>The type without the nullable bit.</summary>
		public short SqlDef { get { return (short)(SqlType & ~1); } }

		string ReadName(int n)
		{
			int Ofs = OfsNames + n * 34;
			int Len = Marshal.ReadInt16(FXSQLVAR, Ofs);
			return Marshal.PtrToStringAnsi(FXSQLVAR + Ofs + 2, System.Math.Max(0, System.Math.Min(Len, 32)));
		}

		public string SqlName { get { return ReadName(0); } }
		public string RelName { get { return ReadName(1); } }
		public string OwnName { get { return ReadName(2); } }
		public string AliasName { get { return ReadName(3); } }

		/// <summary>Firebird's XSQLDA carries no precision: the widest of the storage type is taken.</summary>
		public int SqlPrecision
		{
			get
			{
				switch (SqlDef)
				{
					case 500: return 4;
					case 496: return 9;
					case 580: return 18;
					default: return 0;
				}
			}
		}
	}

	/// <summary>An XSQLDA: the output columns or input parameters of a statement.</summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public partial class TIBXSQLDA
	{
		internal static readonly int HeaderSize = IntPtr.Size == 8 ? 24 : 20;
		internal TIBSQL FSQL;
		internal IntPtr FXSQLDA;
		internal int FSize;
		internal List<TIBXSQLVAR> FXSQLVARs = new List<TIBXSQLVAR>();
		internal List<string> FNames = new List<string>();
		internal bool FIsInput;

		public TIBXSQLDA(TIBSQL Query, bool IsInput)
		{
			FSQL = Query;
			FIsInput = IsInput;
			Count = 0;
		}

		/// <summary>(Re)allocates the native block for Value variables and sets sqln.</summary>
		internal void SetCount(int Value)
		{
			int NewSize = HeaderSize + System.Math.Max(Value, 1) * TSQLVAR.Size;
			FreeData();
			FXSQLVARs.Clear();
			if (NewSize > FSize)
			{
				IB.IBAlloc(ref FXSQLDA, FSize, NewSize);
				FSize = NewSize;
			}
			Marshal.WriteInt16(FXSQLDA, 0, IBHeader.SQLDA_VERSION1);
			Marshal.WriteInt16(FXSQLDA, 16, (short)System.Math.Max(Value, 1));
			Marshal.WriteInt16(FXSQLDA, 18, (short)Value);
		}

		public IntPtr AsXSQLDA { get { return FXSQLDA; } }

		/// <summary>Number of described variables (sqld).</summary>
		public int Count
		{
			get { return FXSQLVARs.Count; }
			set { SetCount(value); }
		}

		internal short SqlD { get { return Marshal.ReadInt16(FXSQLDA, 18); } }
		internal short SqlN { get { return Marshal.ReadInt16(FXSQLDA, 16); } }

		/// <summary>Wraps the described variables and gives each its data and indicator buffer.</summary>
		internal void Initialize(IList<string> ParamNames)
		{
			FreeData();
			FXSQLVARs.Clear();
			FNames.Clear();
			int n = SqlD;
			for (int i = 0; i < n; i++)
			{
				TIBXSQLVAR V = new TIBXSQLVAR(this, i, new TSQLVAR(FXSQLDA + HeaderSize + i * TSQLVAR.Size));
				string Name = FIsInput ? (ParamNames != null && i < ParamNames.Count ? ParamNames[i] : "") : V.Data.AliasName;
				V.FName = Name;
				FNames.Add(Name.ToUpperInvariant());
				if (FIsInput)
					V.Data.SqlType = (short)(V.Data.SqlType | 1);
				V.AllocData();
				if (FIsInput)
					V.IsNull = true;
				FXSQLVARs.Add(V);
			}
		}

		internal void FreeData()
		{
			foreach (TIBXSQLVAR V in FXSQLVARs)
				V.FreeData();
		}

		internal void Release()
		{
			FreeData();
			FXSQLVARs.Clear();
			if (FXSQLDA != IntPtr.Zero)
				Marshal.FreeHGlobal(FXSQLDA);
			FXSQLDA = IntPtr.Zero;
			FSize = 0;
		}

		public TIBXSQLVAR this[int Idx]
		{
			get
			{
				if (Idx < 0 || Idx >= FXSQLVARs.Count)
					IB.IBError(TIBClientError.ibxeXSQLDAIndexOutOfRange, new object[] { null });
				return FXSQLVARs[Idx];
			}
		}

		public TIBXSQLVAR GetXSQLVarByName(string Idx)
		{
			int i = FNames.IndexOf(Idx.ToUpperInvariant());
			return i < 0 ? null : FXSQLVARs[i];
		}

		public TIBXSQLVAR ByName(string Idx)
		{
			TIBXSQLVAR Result = GetXSQLVarByName(Idx);
			if (Result == null)
				IB.IBError(TIBClientError.ibxeFieldNotFound, new object[] { Idx });
			return Result;
		}
	}

	/// <summary>One column or parameter value, converted to and from the native XSQLVAR.</summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public partial class TIBXSQLVAR
	{
		const short SQL_VARYING = 448, SQL_TEXT = 452, SQL_DOUBLE = 480, SQL_FLOAT = 482, SQL_LONG = 496,
			SQL_SHORT = 500, SQL_TIMESTAMP = 510, SQL_BLOB = 520, SQL_D_FLOAT = 530, SQL_ARRAY = 540, SQL_QUAD = 550,
			SQL_TYPE_TIME = 560, SQL_TYPE_DATE = 570, SQL_INT64 = 580, SQL_BOOLEAN = 32764, SQL_BOOLEAN_IB = 590;
		/// <summary>Days from 17 Nov 1858 (the InterBase day 0) to 30 Dec 1899 (TDateTime 0).</summary>
		const int DateDelta = 15018;

		internal TIBXSQLDA FParent;
		internal int FIndex;
		internal string FName;
		internal TSQLVAR FXSQLVAR;
		/// <summary>The data and indicator buffers this variable allocated (freed by FreeData).</summary>
		internal IntPtr FData, FInd;

		public TIBXSQLVAR(TIBXSQLDA Parent, int Index, TSQLVAR Data)
		{
			FParent = Parent;
			FIndex = Index;
			FXSQLVAR = Data;
		}

		public int Index { get { return FIndex; } }
		public string Name { get { return FName; } }
		public TSQLVAR Data { get { return FXSQLVAR; } }
		public TSQLVAR SqlVar { get { return FXSQLVAR; } }
		public int Size { get { return FXSQLVAR.SqlLen; } }
		public int SQLType { get { return FXSQLVAR.SqlDef; } }
		public IntPtr AsIntPtr { get { return FXSQLVAR.SqlData; } }
		public bool IsNullable { get { return (FXSQLVAR.SqlType & 1) == 1; } }

		internal void AllocData()
		{
			int Len = FXSQLVAR.SqlLen;
			if (FXSQLVAR.SqlDef == SQL_VARYING)
				Len += 2;
			FData = Marshal.AllocHGlobal(System.Math.Max(Len, 1) + 1);
			FInd = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(FInd, 0);
			FXSQLVAR.SqlData = FData;
			FXSQLVAR.SqlInd = FInd;
		}

		internal void FreeData()
		{
			if (FData != IntPtr.Zero)
				Marshal.FreeHGlobal(FData);
			if (FInd != IntPtr.Zero)
				Marshal.FreeHGlobal(FInd);
			FData = IntPtr.Zero;
			FInd = IntPtr.Zero;
		}

		/// <summary>Gives the variable a new native type and a fresh data buffer of Len bytes (a parameter
		/// takes the type of the value assigned; the server converts).</summary>
		void SetType(short SqlType, int Len, short Scale)
		{
			if (FData != IntPtr.Zero)
				Marshal.FreeHGlobal(FData);
			FXSQLVAR.SqlType = (short)(SqlType | 1);
			FXSQLVAR.SqlLen = (short)Len;
			FXSQLVAR.SqlScale = Scale;
			FData = Marshal.AllocHGlobal(System.Math.Max(Len, 1) + 2);
			FXSQLVAR.SqlData = FData;
			IsNull = false;
		}

		public bool IsNull
		{
			get { return IsNullable && FXSQLVAR.SqlInd != IntPtr.Zero && Marshal.ReadInt16(FXSQLVAR.SqlInd) == -1; }
			set
			{
				if (value)
				{
					if (!IsNullable)
						FXSQLVAR.SqlType = (short)(FXSQLVAR.SqlType | 1);
				}
				if (FXSQLVAR.SqlInd != IntPtr.Zero)
					Marshal.WriteInt16(FXSQLVAR.SqlInd, (short)(value ? -1 : 0));
			}
		}

		static decimal Scaled(long Value, int Scale)
		{
			decimal d = Value;
			for (int i = 0; i < -Scale; i++)
				d /= 10m;
			for (int i = 0; i < Scale; i++)
				d *= 10m;
			return d;
		}

		long RawInteger()
		{
			IntPtr P = FXSQLVAR.SqlData;
			switch (FXSQLVAR.SqlDef)
			{
				case SQL_SHORT: return Marshal.ReadInt16(P);
				case SQL_LONG: return Marshal.ReadInt32(P);
				default: return Marshal.ReadInt64(P);
			}
		}

		/// <summary>The value as a .NET object (null for SQL NULL); every As... getter starts here.</summary>
		internal object GetValue()
		{
			if (IsNull)
				return null;
			IntPtr P = FXSQLVAR.SqlData;
			switch (FXSQLVAR.SqlDef)
			{
				case SQL_TEXT:
					return AnsiString(P, FXSQLVAR.SqlLen);
				case SQL_VARYING:
					return AnsiString(P + 2, Marshal.ReadInt16(P));
				case SQL_SHORT:
				case SQL_LONG:
				case SQL_INT64:
					if (FXSQLVAR.SqlScale == 0)
						return RawInteger();
					return Scaled(RawInteger(), FXSQLVAR.SqlScale);
				case SQL_FLOAT:
					return (double)BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(P)), 0);
				case SQL_DOUBLE:
				case SQL_D_FLOAT:
					return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(P));
				case SQL_TIMESTAMP:
					return DecodeDate(Marshal.ReadInt32(P)) + DecodeTime(Marshal.ReadInt32(P, 4));
				case SQL_TYPE_DATE:
					return DecodeDate(Marshal.ReadInt32(P));
				case SQL_TYPE_TIME:
					return DecodeTime(Marshal.ReadInt32(P));
				case SQL_BOOLEAN:
				case SQL_BOOLEAN_IB:
					return Marshal.ReadByte(P) != 0;
				case SQL_BLOB:
				case SQL_ARRAY:
				case SQL_QUAD:
					TGDS_QUAD Q = new TGDS_QUAD();
					Q.gds_quad_high = Marshal.ReadInt32(P);
					Q.gds_quad_low = (uint)Marshal.ReadInt32(P, 4);
					return Q;
				default:
					IB.IBError(TIBClientError.ibxeUnknownSQLDataType, new object[] { (int)FXSQLVAR.SqlDef });
					return null;
			}
		}

		static string AnsiString(IntPtr P, int Len)
		{
			byte[] B = new byte[System.Math.Max(Len, 0)];
			Marshal.Copy(P, B, 0, B.Length);
			return Encoding.Default.GetString(B);
		}

		/// <summary>InterBase date (days from 1858-11-17) to TDateTime days.</summary>
		static double DecodeDate(int Days) { return Days - DateDelta; }
		/// <summary>InterBase time (1/10000 s since midnight) to a TDateTime fraction.</summary>
		static double DecodeTime(int Time) { return (uint)Time / 864000000.0; }

		static double ToDouble(object V)
		{
			if (V is TGDS_QUAD || V is string && ((string)V).Trim() == "")
				IB.IBError(TIBClientError.ibxeInvalidDataConversion, new object[] { null });
			if (V is string)
				return double.Parse((string)V, System.Globalization.CultureInfo.CurrentCulture);
			return Convert.ToDouble(V);
		}

		public string AsString
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return "";
				if (V is string)
					return (string)V;
				if (FXSQLVAR.SqlDef == SQL_TIMESTAMP || FXSQLVAR.SqlDef == SQL_TYPE_DATE || FXSQLVAR.SqlDef == SQL_TYPE_TIME)
					return Elrevia.Vcl.Units.SysUtils.DateTimeToStr(AsDateTime);
				if (V is bool)
					return (bool)V ? "True" : "False";
				if (V is TGDS_QUAD)
				{
					if (FXSQLVAR.SqlDef == SQL_BLOB)
						return TIBBlobStream.ReadBlobAsString(FParent.FSQL.Database, FParent.FSQL.Transaction, (TGDS_QUAD)V);
					IB.IBError(TIBClientError.ibxeInvalidDataConversion, new object[] { null });
				}
				return Convert.ToString(V, System.Globalization.CultureInfo.CurrentCulture);
			}
			set
			{
				byte[] B = Encoding.Default.GetBytes(value ?? "");
				SetType(SQL_TEXT, B.Length, 0);
				Marshal.Copy(B, 0, FXSQLVAR.SqlData, B.Length);
			}
		}

		public string AsTrimString { get { return AsString.TrimEnd(); } }

		public double AsDouble
		{
			get { object V = GetValue(); return V == null ? 0 : ToDouble(V); }
			set { SetType(SQL_DOUBLE, 8, 0); Marshal.WriteInt64(FXSQLVAR.SqlData, BitConverter.DoubleToInt64Bits(value)); }
		}

		public float AsFloat
		{
			get { return (float)AsDouble; }
			set { AsDouble = value; }
		}

		public long AsInt64
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return 0;
				if (V is long)
					return (long)V;
				return (long)System.Math.Round(ToDouble(V));
			}
			set { SetType(SQL_INT64, 8, 0); Marshal.WriteInt64(FXSQLVAR.SqlData, value); }
		}

		public int AsLong
		{
			get { return (int)AsInt64; }
			set { SetType(SQL_LONG, 4, 0); Marshal.WriteInt32(FXSQLVAR.SqlData, value); }
		}

		public int AsInteger
		{
			get { return AsLong; }
			set { AsLong = value; }
		}

		public short AsShort
		{
			get { return (short)AsInt64; }
			set { SetType(SQL_SHORT, 2, 0); Marshal.WriteInt16(FXSQLVAR.SqlData, value); }
		}

		public bool AsBoolean
		{
			get { object V = GetValue(); return V is bool ? (bool)V : V != null && AsInt64 != 0; }
			set { SetType(SQL_BOOLEAN, 1, 0); Marshal.WriteByte(FXSQLVAR.SqlData, (byte)(value ? 1 : 0)); }
		}

		decimal AsDecimal
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return 0m;
				if (V is decimal)
					return (decimal)V;
				if (V is string)
					return decimal.Parse((string)V, System.Globalization.CultureInfo.CurrentCulture);
				return Convert.ToDecimal(V);
			}
			set
			{
				int Scale = (decimal.GetBits(value)[3] >> 16) & 0xFF;
				decimal Unscaled = value;
				for (int i = 0; i < Scale; i++)
					Unscaled *= 10m;
				SetType(SQL_INT64, 8, (short)-Scale);
				Marshal.WriteInt64(FXSQLVAR.SqlData, (long)Unscaled);
			}
		}

		public Currency AsCurrency
		{
			get { return Currency.FromOACurrency((long)System.Math.Round(AsDecimal * 10000m)); }
			set
			{
				SetType(SQL_INT64, 8, -4);
				Marshal.WriteInt64(FXSQLVAR.SqlData, value.ToOACurrency());
			}
		}

		public TBcd AsBcd
		{
			get { return FMTBcd.DecimalToBcd(AsDecimal); }
			set { AsDecimal = FMTBcd.BcdToDecimal(value); }
		}

		/// <summary>Days (and fraction) since 30 Dec 1899, the TDateTime scale.</summary>
		double AsDays
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return 0;
				if (V is double && FXSQLVAR.SqlDef != SQL_DOUBLE && FXSQLVAR.SqlDef != SQL_FLOAT && FXSQLVAR.SqlDef != SQL_D_FLOAT)
					return (double)V;
				if (V is string)
					return (double)Elrevia.Vcl.Units.SysUtils.StrToDateTime((string)V);
				IB.IBError(TIBClientError.ibxeInvalidDataConversion, new object[] { null });
				return 0;
			}
		}

		static int EncodeDays(double Days) { return (int)System.Math.Floor(Days) + DateDelta; }
		static int EncodeTime(double Days) { return (int)System.Math.Round((Days - System.Math.Floor(Days)) * 864000000.0); }

		public TDateTime AsDateTime
		{
			get { return (TDateTime)AsDays; }
			set
			{
				double d = (double)value;
				SetType(SQL_TIMESTAMP, 8, 0);
				Marshal.WriteInt32(FXSQLVAR.SqlData, EncodeDays(d));
				Marshal.WriteInt32(FXSQLVAR.SqlData, 4, EncodeTime(d));
			}
		}

		public TDateTime AsDate
		{
			get { return (TDateTime)System.Math.Floor(AsDays); }
			set { SetType(SQL_TYPE_DATE, 4, 0); Marshal.WriteInt32(FXSQLVAR.SqlData, EncodeDays((double)value)); }
		}

		public TDateTime AsTime
		{
			get { double d = AsDays; return (TDateTime)(d - System.Math.Floor(d)); }
			set { SetType(SQL_TYPE_TIME, 4, 0); Marshal.WriteInt32(FXSQLVAR.SqlData, EncodeTime((double)value)); }
		}

		public TGDS_QUAD AsQuad
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return new TGDS_QUAD();
				if (!(V is TGDS_QUAD))
					IB.IBError(TIBClientError.ibxeInvalidDataConversion, new object[] { null });
				return (TGDS_QUAD)V;
			}
			set
			{
				short T = FXSQLVAR.SqlDef == SQL_ARRAY || FXSQLVAR.SqlDef == SQL_QUAD ? FXSQLVAR.SqlDef : SQL_BLOB;
				SetType(T, 8, 0);
				Marshal.WriteInt32(FXSQLVAR.SqlData, value.gds_quad_high);
				Marshal.WriteInt32(FXSQLVAR.SqlData, 4, (int)value.gds_quad_low);
			}
		}

		/// <summary>The value as a Variant; setting picks the native type from the value's type.</summary>
		[return: Variant]
		public object AsVariant
		{
			get
			{
				object V = GetValue();
				if (V == null)
					return Elrevia.Vcl.Units.Variants.Null();
				switch (FXSQLVAR.SqlDef)
				{
					case SQL_TIMESTAMP:
					case SQL_TYPE_DATE:
					case SQL_TYPE_TIME:
						return AsDateTime;
					case SQL_BLOB:
						return AsString;
				}
				return V;
			}
			set
			{
				object V = value;
				if (V == null || V is DBNull || Elrevia.Vcl.Units.Variants.VarIsNull(V))
					IsNull = true;
				else if (V is string)
					AsString = (string)V;
				else if (V is int || V is short || V is byte || V is sbyte || V is ushort)
					AsLong = Convert.ToInt32(V);
				else if (V is long || V is uint || V is ulong)
					AsInt64 = Convert.ToInt64(V);
				else if (V is double || V is float)
					AsDouble = Convert.ToDouble(V);
				else if (V is decimal)
					AsDecimal = (decimal)V;
				else if (V is Currency)
					AsCurrency = (Currency)V;
				else if (V is TDateTime)
					AsDateTime = (TDateTime)V;
				else if (V is DateTime)
					AsDateTime = (TDateTime)((DateTime)V).ToOADate();
				else if (V is bool)
					AsBoolean = (bool)V;
				else
					AsString = Convert.ToString(V, System.Globalization.CultureInfo.CurrentCulture);
			}
		}

		[Variant]
		public object Value
		{
			get { return AsVariant; }
			set { AsVariant = value; }
		}

		/// <summary>Writes the stream into a new blob and gives this parameter its id.</summary>
		public void LoadFromStream(TStream Stream)
		{
			TIBBlobStream Blob = new TIBBlobStream();
			try
			{
				Blob.Database = FParent.FSQL.Database;
				Blob.Transaction = FParent.FSQL.Transaction;
				Blob.Mode = TBlobStreamMode.bmWrite;
				Blob.LoadFromStream(Stream);
				Blob.FinalizeBlob();
				AsQuad = Blob.DBBlobID;
			}
			finally
			{
				Blob.Free();
			}
		}
	}

	/// <summary>Writes the rows of an open query as XML through ibxml.dll (InterBase only).</summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public partial class TIBOutputXML
	{
		public string HeaderTag = "";
		public string DatabaseTag = "";
		public string TableTag = "";
		public string RowTag = "";
		public TStream Stream;
		public TIBXMLFlags Flags;

		/// <summary>Fetches the remaining rows through isc_dsql_xml_buffer_fetch into Stream. Without the
		/// ibxml library (Firebird has none) this raises ibxeInterBaseMissing.</summary>
		public void WriteXML(TIBSQL SQL)
		{
			Tib_xmlda xmlda = new Tib_xmlda();
			IntPtr[] Tags = { Marshal.StringToHGlobalAnsi(HeaderTag), Marshal.StringToHGlobalAnsi(DatabaseTag),
				Marshal.StringToHGlobalAnsi(TableTag), Marshal.StringToHGlobalAnsi(RowTag) };
			int BufferSize = 1024;
			IntPtr Buffer = Marshal.AllocHGlobal(BufferSize);
			try
			{
				xmlda.xmlda_header_tag = Tags[0];
				xmlda.xmlda_database_tag = Tags[1];
				xmlda.xmlda_table_tag = Tags[2];
				xmlda.xmlda_row_tag = Tags[3];
				if ((Flags & TIBXMLFlags.xmlAttribute) != 0) xmlda.xmlda_flags |= IBXMLHeader.XMLDA_ATTRIBUTE_FLAG;
				if ((Flags & TIBXMLFlags.xmlDisplayNull) != 0) xmlda.xmlda_flags |= IBXMLHeader.XMLDA_DISPLAY_NULL_FLAG;
				if ((Flags & TIBXMLFlags.xmlNoHeader) != 0) xmlda.xmlda_flags |= IBXMLHeader.XMLDA_NO_HEADER_FLAG;
				while (true)
				{
					int Size;
					try
					{
						Size = IBXMLHeader._isc_dsql_xml_buffer_fetch(IB.StatusVector, SQL.Handle, Buffer, BufferSize, 1, SQL.Current().AsXSQLDA, ref xmlda);
						IBIntf.IBXMLLibraryAvailable = true;
					}
					catch (DllNotFoundException)
					{
						IBIntf.IBXMLLibraryAvailable = false;
						IB.IBError(TIBClientError.ibxeInterBaseMissing, new object[] { IBXMLHeader.IBXML_DLL });
						return;
					}
					if (Size == IBXMLHeader.ERR_BUFFERSIZE_NOT_ENOUGH)
					{
						BufferSize *= 2;
						Buffer = Marshal.ReAllocHGlobal(Buffer, (IntPtr)BufferSize);
						continue;
					}
					if (Size < 0)
						IB.IBDataBaseError();
					if (Size > 0)
					{
						byte[] B = new byte[Size];
						Marshal.Copy(Buffer, B, 0, Size);
						Stream.WriteBuffer(B, Size);
					}
					if (xmlda.xmlda_more_data == 0)
						break;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
				foreach (IntPtr T in Tags)
					Marshal.FreeHGlobal(T);
			}
		}
	}

	/// <summary>Base of the batch readers that feed a statement's parameters row by row.</summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public abstract partial class TIBBatchInput
	{
		public TIBXSQLDA Params;
		public string FileName;
		public abstract void ReadyFile();
		public abstract bool ReadParameters();
	}

	/// <summary>Base of the batch writers that take a query's rows one by one.</summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public abstract partial class TIBBatchOutput
	{
		public TIBXSQLDA Columns;
		public string FileName;
		public abstract void ReadyFile();
		public abstract bool WriteColumns();
	}
}
