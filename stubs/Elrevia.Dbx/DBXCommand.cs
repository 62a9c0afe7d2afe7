// Replacement of the dbExpress framework unit DBXCommon (commands and readers): TDBXCommand runs SQL, table,
// stored-procedure and metadata commands through Npgsql; TDBXReader holds the rows read; TDBXByteReader hands each
// value out in the dbExpress native layouts; TDBXDatabaseMetaData describes the server.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Npgsql;

namespace Elrevia.Data
{
	/// <summary>TDBXCommand: one command of a connection.</summary>
	public partial class TDBXCommand : IDisposable
	{
		internal readonly TDBXConnection FConnection;
		internal string FText = "", FCommandType = TDBXCommandTypes.DbxSQL;
		internal long FRowsAffected, FRowSetSize = -1, FMaxBlobSize = -1;
		internal readonly TDBXParameterList FParameters = new TDBXParameterList();
		internal bool FPrepared;

		public TDBXCommand(TDBXConnection Connection) { FConnection = Connection; }

		public string Text { get { return FText; } set { FText = value ?? ""; FPrepared = false; } }
		public string CommandType { get { return FCommandType; } set { FCommandType = string.IsNullOrEmpty(value) ? TDBXCommandTypes.DbxSQL : value; } }
		public long RowsAffected { get { return FRowsAffected; } }
		public long RowSetSize { get { return FRowSetSize; } set { FRowSetSize = value; } }
		public long MaxBlobSize { get { return FMaxBlobSize; } set { FMaxBlobSize = value; } }
		public TDBXParameterList Parameters { get { return FParameters; } }
		public TDBXParameter CreateParameter() { return new TDBXParameter(); }

		public void Prepare()
		{
			if (string.IsNullOrEmpty(FText.Trim())) throw new TDBXError(TDBXErrorCodes.InvalidParameter, "No statement to prepare");
			FPrepared = true;
			FConnection.Trace(TDBXTraceFlags.Prepare, "Prepare: " + FText);
		}

		/// <summary>A driver or server error as the dbExpress error (TDBXError) with the server's message.</summary>
		internal static TDBXError Wrap(Exception E, int Code)
		{
			if (E is TDBXError) return (TDBXError)E;
			PostgresException P = E as PostgresException;
			return new TDBXError(P != null ? TDBXErrorCodes.VendorError : Code, P != null ? P.MessageText : E.Message, E);
		}

		static bool IsInput(TDBXParameter P) { return P != null && (P.ParameterDirection == 0 || P.ParameterDirection == 1 || P.ParameterDirection == 3); }

		/// <summary>SQL with each '?' marker outside quotes and comments replaced by @p1, @p2...</summary>
		internal static string NumberMarkers(string SQL, out int Count)
		{
			StringBuilder B = new StringBuilder();
			Count = 0;
			for (int I = 0; I < SQL.Length; I++)
			{
				char C = SQL[I];
				if (C == '\'' || C == '"')
				{
					int J = I + 1;
					while (J < SQL.Length && SQL[J] != C) J++;
					B.Append(SQL, I, Math.Min(J + 1, SQL.Length) - I);
					I = J;
				}
				else if (C == '-' && I + 1 < SQL.Length && SQL[I + 1] == '-')
				{
					int J = SQL.IndexOf('\n', I);
					if (J < 0) J = SQL.Length - 1;
					B.Append(SQL, I, J - I + 1);
					I = J;
				}
				else if (C == '?') B.Append("@p").Append(++Count);
				else B.Append(C);
			}
			return B.ToString();
		}

		static NpgsqlParameter ToNpgsql(string Name, TDBXParameter P)
		{
			NpgsqlParameter R = new NpgsqlParameter(Name, P.Value.IsNull() ? DBNull.Value : P.Value.FValue);
			switch (P.DataType)
			{
				case TDBXDataTypes.AnsiStringType: case TDBXDataTypes.WideStringType: R.DbType = DbType.String; break;
				case TDBXDataTypes.Int16Type: case TDBXDataTypes.UInt16Type: R.DbType = DbType.Int16; break;
				case TDBXDataTypes.Int32Type: case TDBXDataTypes.UInt32Type: R.DbType = DbType.Int32; break;
				case TDBXDataTypes.Int64Type: R.DbType = DbType.Int64; break;
				case TDBXDataTypes.DoubleType: R.DbType = DbType.Double; break;
				case TDBXDataTypes.BcdType: case TDBXDataTypes.CurrencyType: R.DbType = DbType.Decimal; break;
				case TDBXDataTypes.BooleanType: R.DbType = DbType.Boolean; break;
				case TDBXDataTypes.DateType: R.DbType = DbType.Date; break;
				case TDBXDataTypes.TimeType: R.DbType = DbType.Time; break;
				case TDBXDataTypes.TimeStampType: case TDBXDataTypes.DateTimeType: R.DbType = DbType.DateTime; break;
				case TDBXDataTypes.BlobType: case TDBXDataTypes.BytesType: case TDBXDataTypes.VarBytesType:
					if (P.SubType == 22 || P.SubType == 23 || P.SubType == 32 || P.SubType == 33) { R.DbType = DbType.String; if (R.Value is byte[]) R.Value = Encoding.Default.GetString((byte[])R.Value).TrimEnd('\0'); }
					else R.DbType = DbType.Binary;
					break;
			}
			return R;
		}

		NpgsqlCommand BuildCommand(out List<TDBXParameter> Outputs)
		{
			Outputs = new List<TDBXParameter>();
			NpgsqlCommand C = FConnection.FConnection.CreateCommand();
			C.Transaction = (NpgsqlTransaction)FConnection.CurrentTransaction;
			string Text = FText.Trim();
			if (FCommandType == TDBXCommandTypes.DbxStoredProcedure)
			{
				StringBuilder Args = new StringBuilder();
				int N = 0;
				foreach (TDBXParameter P in FParameters.FList)
				{
					if (P == null) continue;
					if (IsInput(P))
					{
						if (N > 0) Args.Append(", ");
						Args.Append("@p").Append(++N);
						C.Parameters.Add(ToNpgsql("p" + N, P));
					}
					if (P.ParameterDirection == 2 || P.ParameterDirection == 3 || P.ParameterDirection == 4) Outputs.Add(P);
				}
				bool IsProcedure = TDBXMetaDataReaders.IsProcedure(FConnection, Text);
				C.CommandText = IsProcedure ? "call " + Text + "(" + Args + ")" : "select * from " + Text + "(" + Args + ")";
			}
			else
			{
				if (FCommandType == TDBXCommandTypes.DbxTable && !Text.StartsWith("select", StringComparison.OrdinalIgnoreCase)) Text = "select * from " + Text;
				int Count;
				C.CommandText = NumberMarkers(Text, out Count);
				int N = 0;
				foreach (TDBXParameter P in FParameters.FList)
				{
					if (!IsInput(P)) continue;
					if (++N > Count) break;
					C.Parameters.Add(ToNpgsql("p" + N, P));
				}
				if (N < Count) throw new TDBXError(TDBXErrorCodes.ParameterNotSet, Elrevia.Vcl.Units.SqlConst.SSQLPARAMNOTSET);
			}
			return C;
		}

		/// <summary>Runs the command; a reader of its rows, or null when it returns none.</summary>
		public TDBXReader ExecuteQuery()
		{
			if (FConnection.FConnection == null) throw new TDBXError(TDBXErrorCodes.InvalidHandle, "Connection closed");
			FRowsAffected = 0;
			if (FCommandType == TDBXCommandTypes.DbxMetaData)
			{
				FConnection.Trace(TDBXTraceFlags.MetaData, FText);
				return TDBXMetaDataReaders.Execute(FConnection, FText);
			}
			List<TDBXParameter> Outputs;
			using (NpgsqlCommand C = BuildCommand(out Outputs))
			{
				FConnection.Trace(TDBXTraceFlags.Execute, C.CommandText);
				TDBXReader Result = null;
				try
				{
					using (NpgsqlDataReader R = C.ExecuteReader())
					{
						if (R.FieldCount > 0) Result = TDBXReader.Read(R);
						while (R.NextResult()) { }
						FRowsAffected = R.RecordsAffected;
					}
				}
				catch (Exception E)
				{
					TDBXError Err = Wrap(E, TDBXErrorCodes.VendorError);
					FConnection.Trace(TDBXTraceFlags.Error, Err.Message);
					throw Err;
				}
				if (Outputs.Count > 0 && Result != null && Result.FRows.Count > 0)
				{
					object[] Row = Result.FRows[0];
					for (int I = 0; I < Outputs.Count; I++)
					{
						int Col = Result.IndexOf(Outputs[I].Name);
						if (Col < 0) Col = I < Row.Length ? I : -1;
						Outputs[I].Value.Set(Col < 0 ? null : Row[Col]);
					}
				}
				if (FRowsAffected < 0 && Result != null) FRowsAffected = 0;
				return Result;
			}
		}

		public TDBXReader GetNextReader() { return null; }

		public void Dispose() { }
	}

	/// <summary>TDBXReader: the rows a command returned, read forward.</summary>
	public partial class TDBXReader : IDisposable
	{
		internal readonly List<TDBXValueType> FColumns = new List<TDBXValueType>();
		internal readonly List<object[]> FRows = new List<object[]>();
		internal int FRow = -1;
		internal bool FClosed;
		internal TDBXByteReader FByteReader;

		public TDBXReader() { FByteReader = new TDBXByteReader(this); }

		internal static TDBXReader Read(DbDataReader R)
		{
			TDBXReader Result = new TDBXReader();
			DataTable Schema = null;
			try { Schema = R.GetSchemaTable(); } catch (Exception) { }
			for (int I = 0; I < R.FieldCount; I++)
			{
				TDBXValueType T = new TDBXValueType();
				T.Name = R.GetName(I);
				string PgType = R.GetDataTypeName(I).ToLowerInvariant();
				Type ClrType = R.GetFieldType(I);
				long Len = -1, Prec = -1; int Scale = 0;
				if (Schema != null && I < Schema.Rows.Count)
				{
					DataRow S = Schema.Rows[I];
					if (S["ColumnSize"] != DBNull.Value) Len = Convert.ToInt64(S["ColumnSize"]);
					if (S.Table.Columns.Contains("NumericPrecision") && S["NumericPrecision"] != DBNull.Value) Prec = Convert.ToInt64(S["NumericPrecision"]);
					if (S.Table.Columns.Contains("NumericScale") && S["NumericScale"] != DBNull.Value) Scale = Convert.ToInt32(S["NumericScale"]);
					if (S.Table.Columns.Contains("AllowDBNull") && S["AllowDBNull"] != DBNull.Value) T.Nullable = Convert.ToBoolean(S["AllowDBNull"]);
					if (S.Table.Columns.Contains("IsReadOnly") && S["IsReadOnly"] != DBNull.Value) T.ReadOnly = Convert.ToBoolean(S["IsReadOnly"]);
				}
				Describe(T, PgType, ClrType, Len, Prec, Scale);
				Result.FColumns.Add(T);
			}
			while (R.Read())
			{
				object[] Row = new object[R.FieldCount];
				for (int I = 0; I < R.FieldCount; I++)
				{
					object V;
					try { V = R.GetValue(I); } catch (InvalidCastException) { V = R.GetProviderSpecificValue(I).ToString(); }
					Row[I] = V is DBNull ? null : V;
				}
				Result.FRows.Add(Row);
			}
			// Strings and byte strings without a declared length take the longest value read.
			for (int I = 0; I < Result.FColumns.Count; I++)
			{
				TDBXValueType T = Result.FColumns[I];
				if ((T.DataType == TDBXDataTypes.WideStringType || T.DataType == TDBXDataTypes.VarBytesType) && T.Precision <= 0)
				{
					long Max = 1;
					foreach (object[] Row in Result.FRows)
						if (Row[I] != null) Max = Math.Max(Max, Row[I] is byte[] ? ((byte[])Row[I]).Length : Convert.ToString(Row[I], CultureInfo.InvariantCulture).Length);
					T.Precision = Max;
					T.Size = Max;
				}
			}
			return Result;
		}

		/// <summary>The dbExpress type of a server column.</summary>
		internal static void Describe(TDBXValueType T, string PgType, Type ClrType, long Len, long Prec, int Scale)
		{
			if (ClrType == typeof(short)) { T.DataType = TDBXDataTypes.Int16Type; T.Size = 2; }
			else if (ClrType == typeof(int)) { T.DataType = TDBXDataTypes.Int32Type; T.Size = 4; }
			else if (ClrType == typeof(long)) { T.DataType = TDBXDataTypes.Int64Type; T.Size = 8; }
			else if (ClrType == typeof(bool)) { T.DataType = TDBXDataTypes.BooleanType; T.Size = 2; }
			else if (ClrType == typeof(float) || ClrType == typeof(double)) { T.DataType = TDBXDataTypes.DoubleType; T.Size = 8; }
			else if (ClrType == typeof(decimal))
			{
				T.DataType = PgType == "money" ? TDBXDataTypes.DoubleType : TDBXDataTypes.BcdType;
				T.Size = PgType == "money" ? 8 : 34;
				T.Precision = Prec > 0 && Prec <= 64 ? Prec : 32;
				T.Scale = Prec > 0 && Prec <= 64 ? Scale : 8;
			}
			else if (ClrType == typeof(DateTime) && PgType == "date") { T.DataType = TDBXDataTypes.DateType; T.Size = 4; }
			else if (ClrType == typeof(DateTime) || ClrType == typeof(DateTimeOffset)) { T.DataType = TDBXDataTypes.TimeStampType; T.Size = 16; }
			else if (ClrType == typeof(TimeSpan) && PgType.StartsWith("time")) { T.DataType = TDBXDataTypes.TimeType; T.Size = 4; }
			else if (ClrType == typeof(byte[])) { T.DataType = TDBXDataTypes.VarBytesType; T.Precision = Len > 0 ? Len : 0; T.Size = T.Precision; }
			else
			{
				T.DataType = TDBXDataTypes.WideStringType;
				if (PgType.StartsWith("character") || PgType.StartsWith("char") || PgType.StartsWith("varchar"))
				{
					int Open = PgType.IndexOf('('), Close = PgType.IndexOf(')');
					if (Open > 0 && Close > Open) long.TryParse(PgType.Substring(Open + 1, Close - Open - 1), out Len);
				}
				else if (PgType == "uuid") Len = 38;
				else Len = -1;
				T.Precision = Len > 0 ? Len : 0;
				T.Size = T.Precision;
			}
		}

		internal int IndexOf(string Name)
		{
			for (int I = 0; I < FColumns.Count; I++) if (string.Equals(FColumns[I].Name, Name, StringComparison.OrdinalIgnoreCase)) return I;
			return -1;
		}

		internal object Current(int Ordinal)
		{
			if (FRow < 0 || FRow >= FRows.Count) return null;
			return FRows[FRow][Ordinal];
		}

		public int ColumnCount { get { return FColumns.Count; } }
		public TDBXValueType get_ValueType(int Ordinal) { return FColumns[Ordinal]; }
		public bool Closed { get { return FClosed; } }
		public TDBXByteReader ByteReader { get { return FByteReader; } }

		public bool Next()
		{
			if (FClosed) return false;
			if (FRow < FRows.Count) FRow++;
			return FRow < FRows.Count;
		}

		public TDBXWritableValue get_Value(int Ordinal)
		{
			TDBXWritableValue V = new TDBXWritableValue(FColumns[Ordinal]);
			V.Set(Current(Ordinal));
			return V;
		}

		public TDBXWritableValue get_Value(string Name)
		{
			int I = IndexOf(Name);
			if (I < 0) throw new TDBXError(TDBXErrorCodes.InvalidParameter, "Column not found: " + Name);
			return get_Value(I);
		}

		public string GetObjectTypeName(int Ordinal) { return ""; }

		public void Close() { FClosed = true; }
		public void Dispose() { Close(); }
	}

	/// <summary>TDBXByteReader: the current row's values as bytes in the dbExpress layouts.</summary>
	public partial class TDBXByteReader
	{
		readonly TDBXReader FReader;
		public TDBXByteReader(TDBXReader Reader) { FReader = Reader; }

		object Get(int Ordinal, ref LongBool IsNull)
		{
			object V = FReader.Current(Ordinal);
			IsNull = V == null ? unchecked((LongBool)(-1)) : (LongBool)0;
			return V;
		}

		static void Put(byte[] Src, byte[] Dest, int Offset)
		{
			Array.Copy(Src, 0, Dest, Offset, Math.Min(Src.Length, Dest.Length - Offset));
		}

		public void GetAnsiString(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V == null) return;
			byte[] B = Encoding.Default.GetBytes(Convert.ToString(V, CultureInfo.InvariantCulture));
			Array.Clear(Value, Offset, Value.Length - Offset);
			Put(B, Value, Offset);
		}

		public void GetWideString(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V == null) return;
			string S = V is Guid ? ((Guid)V).ToString("B") : V is DateTime ? ((DateTime)V).ToString(CultureInfo.InvariantCulture) : Convert.ToString(V, CultureInfo.InvariantCulture);
			Array.Clear(Value, Offset, Value.Length - Offset);
			Put(Encoding.Unicode.GetBytes(S), Value, Offset);
		}

		public void GetInt16(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V == null) return;
			short S = V is bool ? (short)((bool)V ? -1 : 0) : Convert.ToInt16(V);
			Put(BitConverter.GetBytes(S), Value, Offset);
		}

		public void GetInt32(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(BitConverter.GetBytes(Convert.ToInt32(V)), Value, Offset);
		}

		public void GetInt64(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(BitConverter.GetBytes(Convert.ToInt64(V)), Value, Offset);
		}

		public void GetDouble(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(BitConverter.GetBytes(Convert.ToDouble(V)), Value, Offset);
		}

		public void GetBcd(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(Elrevia.Vcl.Units.FMTBcd.BcdToBytes(Elrevia.Vcl.Units.FMTBcd.DecimalToBcd(Convert.ToDecimal(V, CultureInfo.InvariantCulture))), Value, Offset);
		}

		/// <summary>A date as its day number: days since 0001-01-01, plus one.</summary>
		public void GetDate(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(BitConverter.GetBytes((int)(TDBXWritableValue.ToDateTime(V).Date - new DateTime(1, 1, 1)).TotalDays + 1), Value, Offset);
		}

		/// <summary>A time as milliseconds since midnight.</summary>
		public void GetTime(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V == null) return;
			int MS = V is TimeSpan ? (int)((TimeSpan)V).TotalMilliseconds : (int)TDBXWritableValue.ToDateTime(V).TimeOfDay.TotalMilliseconds;
			Put(BitConverter.GetBytes(MS), Value, Offset);
		}

		public void GetTimeStamp(int Ordinal, byte[] Value, int Offset, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V != null) Put(Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(new TDateTime(TDBXWritableValue.ToDateTime(V))).ToBytes(), Value, Offset);
		}

		/// <summary>Copies up to Length bytes of the value from Offset into Value at ValueOffset; the count copied.</summary>
		public long GetBytes(int Ordinal, long Offset, byte[] Value, long ValueOffset, long Length, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			if (V == null) return 0;
			byte[] B = V as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(V, CultureInfo.InvariantCulture));
			long N = Math.Max(0, Math.Min(Length, Math.Min(B.Length - Offset, Value.Length - ValueOffset)));
			Array.Copy(B, Offset, Value, ValueOffset, N);
			return N;
		}

		public void GetByteLength(int Ordinal, ref long Length, ref LongBool IsNull)
		{
			object V = Get(Ordinal, ref IsNull);
			Length = V == null ? 0 : (V as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(V, CultureInfo.InvariantCulture))).Length;
		}
	}

	/// <summary>TDBXDatabaseMetaData: what the server supports.</summary>
	public partial class TDBXDatabaseMetaData
	{
		internal readonly TDBXConnection FConnection;
		public TDBXDatabaseMetaData(TDBXConnection Connection) { FConnection = Connection; }
		public string QuoteChar { get { return "\""; } }
		public string ProcedureQuoteChar { get { return "\""; } }
		public bool SupportsTransactions { get { return true; } }
		public bool SupportsNestedTransactions { get { return false; } }
		public bool SupportsRowSetSize { get { return false; } }
		/// <summary>0: the connection runs any number of commands at once (readers hold their rows).</summary>
		public int MaxCommands { get { return 0; } }
	}

	/// <summary>TDBXDatabaseMetaDataEx: the dbExpress 4 metadata (collections with the DBX4 column names).</summary>
	public partial class TDBXDatabaseMetaDataEx : TDBXDatabaseMetaData
	{
		public TDBXDatabaseMetaDataEx(TDBXConnection Connection) : base(Connection) { }
		public string MetaDataVersion { get { return "4.0"; } }
		public bool SupportsLowerCaseIdentifiers { get { return true; } }
		public bool SupportsUpperCaseIdentifiers { get { return false; } }
	}
}
