// Replacement of the dbExpress framework unit DBXCommon (Elrevia.Data.DBXCommon): connection factory, connection,
// transaction, command, parameters, values, reader, byte reader, metadata and trace types, over ADO.NET. The driver is
// PostgreSQL through Npgsql: connection properties HostName, Port (default 5432), Database, User_Name, Password.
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
	/// <summary>The dbExpress value type codes (TDBXDataTypes).</summary>
	public static partial class TDBXDataTypes
	{
		public const int UnknownType = 0, AnsiStringType = 1, DateType = 2, BlobType = 3, BooleanType = 4, Int16Type = 5,
			Int32Type = 6, DoubleType = 7, BcdType = 8, BytesType = 9, TimeType = 10, DateTimeType = 11, UInt16Type = 12,
			UInt32Type = 13, VarBytesType = 15, CursorType = 17, Int64Type = 18, UInt64Type = 19, AdtType = 20,
			ArrayType = 21, RefType = 22, TableType = 23, TimeStampType = 24, CurrencyType = 25, WideStringType = 26,
			SingleType = 27;
	}

	/// <summary>The command types a TDBXCommand runs.</summary>
	public static partial class TDBXCommandTypes
	{
		public const string DbxSQL = "Dbx.SQL", DbxStoredProcedure = "Dbx.StoredProcedure", DbxTable = "Dbx.Table",
			DbxMetaData = "Dbx.MetaData";
	}

	/// <summary>The answer of a trace callback.</summary>
	public enum CBRType { cbrUSEDEF, cbrCONTINUE, cbrABORT, cbrCHKINPUT, cbrYES, cbrNO, cbrPARTIAL, cbrSKIP, cbrRETRY }

	/// <summary>One traced event: its message and its category flag.</summary>
	public partial class TDBXTraceInfo
	{
		public string Message = "";
		public int TraceFlag;
		public int TraceLevel;
		public TDBXTraceInfo() { }
		public TDBXTraceInfo(string AMessage, int AFlag) { Message = AMessage; TraceFlag = AFlag; }
	}

	/// <summary>The trace flag categories (TDBXTraceFlags).</summary>
	public static partial class TDBXTraceFlags
	{
		public const int None = 0, Prepare = 1, Execute = 2, Error = 4, Command = 8, Connect = 16, Transact = 32,
			Blob = 64, Misc = 128, Vendor = 256, Parameter = 512, Reader = 1024, DriverLoad = 2048, MetaData = 4096;
	}

	public delegate CBRType TDBXTraceEvent(TDBXTraceInfo TraceInfo);

	/// <summary>TDBXError: an error the driver reports, with its dbExpress error code.</summary>
	public partial class TDBXError : Exception
	{
		internal int FErrorCode;
		public TDBXError(int AErrorCode, string AMessage, Exception Inner = null) : base(AMessage, Inner) { FErrorCode = AErrorCode; }
		public int ErrorCode { get { return FErrorCode; } }
	}

	/// <summary>Transaction isolation levels (TDBXIsolations).</summary>
	public sealed partial class TDBXIsolations
	{
		public const int ReadCommitted = 0, RepeatableRead = 1, DirtyRead = 2, SnapShot = 3, Serializable = 4;
	}

	/// <summary>TDBXDriver: a loaded driver (the PostgreSQL driver is built in).</summary>
	public partial class TDBXDriver { }

	/// <summary>TDBXProperties: the name=value properties of a connection or driver.</summary>
	public partial class TDBXProperties
	{
		internal readonly TStringList FList = new TStringList();
		public TDBXProperties() { }
		public void Add(string Name, string Value) { FList.set_Values(Name, Value); }
		public void AddProperties(TStrings Strings) { for (int I = 0; I < Strings.Count; I++) FList.set_Values(Strings.get_Names(I), Strings.get_ValueFromIndex(I)); }
		public string get_Values(string Name) { return FList.get_Values(Name); }
		public void set_Values(string Name, string Value) { FList.set_Values(Name, Value); }
		public TStrings Properties { get { return FList; } }
		public TDBXProperties Clone() { TDBXProperties R = new TDBXProperties(); R.FList.Assign(FList); return R; }
	}

	/// <summary>TDBXConnectionFactory: opens connections from named connections (dbxconnections.ini) or from properties.</summary>
	public partial class TDBXConnectionFactory
	{
		/// <summary>A dbExpress file: the path the registry names (HKCU\Software\Elrevia\BDS\5.0\dbExpress), else the file beside
		/// the program.</summary>
		static string RegistryFile(string Setting, string Default)
		{
			using (Microsoft.Win32.RegistryKey K = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Elrevia\BDS\5.0\dbExpress"))
			{
				string V = K == null ? null : K.GetValue(Setting) as string;
				return string.IsNullOrEmpty(V) ? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Default) : V;
			}
		}

		/// <summary>The application's factory over the connections and drivers files; raises when there is no connections file.</summary>
		public static TDBXConnectionFactory GetConnectionFactory()
		{
			string File = RegistryFile("Connection Registry File", "dbxconnections.ini");
			if (!System.IO.File.Exists(File)) throw new TDBXError(TDBXErrorCodes.ConnectionFailed, "Connection definition file not found: " + File);
			TDBXIniFileConnectionFactory F = new TDBXIniFileConnectionFactory(File, RegistryFile("Driver Registry File", "dbxdrivers.ini"));
			F.Open();
			return F;
		}

		public virtual void Open() { }
		public virtual void Close() { }

		public virtual TDBXProperties GetConnectionProperties(string Name)
		{
			throw new TDBXError(TDBXErrorCodes.InvalidParameter, "Connection not found: " + Name);
		}

		public virtual TDBXProperties GetDriverProperties(string DriverName) { return new TDBXProperties(); }

		/// <summary>Opens a connection with the properties (driver defaults filled in from the driver section).</summary>
		public virtual TDBXConnection GetConnection(TDBXProperties Properties)
		{
			TDBXProperties P = Properties.Clone();
			TDBXProperties D = GetDriverProperties(P.get_Values("DriverName"));
			for (int I = 0; I < D.FList.Count; I++)
				if (string.IsNullOrEmpty(P.get_Values(D.FList.get_Names(I)))) P.set_Values(D.FList.get_Names(I), D.FList.get_ValueFromIndex(I));
			TDBXConnectionEx C = new TDBXConnectionEx(P);
			C.Open();
			return C;
		}
	}

	/// <summary>A factory over the connections and drivers ini files.</summary>
	public partial class TDBXIniFileConnectionFactory : TDBXConnectionFactory
	{
		readonly string FConnectionsFile, FDriversFile;
		public TDBXIniFileConnectionFactory(string ConnectionsFile, string DriversFile) { FConnectionsFile = ConnectionsFile; FDriversFile = DriversFile; }

		static TDBXProperties ReadSection(string File, string Section)
		{
			TDBXProperties P = new TDBXProperties();
			if (string.IsNullOrEmpty(File) || !System.IO.File.Exists(File)) return P;
			bool In = false;
			foreach (string Line in System.IO.File.ReadAllLines(File))
			{
				string L = Line.Trim();
				if (L.StartsWith("[")) { In = string.Equals(L.Trim('[', ']'), Section, StringComparison.OrdinalIgnoreCase); continue; }
				int Eq = L.IndexOf('=');
				if (In && Eq > 0 && !L.StartsWith(";")) P.Add(L.Substring(0, Eq).Trim(), L.Substring(Eq + 1).Trim());
			}
			return P;
		}

		public override TDBXProperties GetConnectionProperties(string Name)
		{
			TDBXProperties P = ReadSection(FConnectionsFile, Name);
			if (P.FList.Count == 0) return base.GetConnectionProperties(Name);
			return P;
		}

		public override TDBXProperties GetDriverProperties(string DriverName) { return ReadSection(FDriversFile, DriverName); }
	}

	/// <summary>A factory without files: connections come only from the properties given.</summary>
	public partial class TDBXMemoryConnectionFactory : TDBXConnectionFactory
	{
		public TDBXMemoryConnectionFactory() { }
	}

	/// <summary>dbExpress error codes (TDBXErrorCodes).</summary>
	public static partial class TDBXErrorCodes
	{
		public const int None = 0, Warning = 1, NoMemory = 2, UnsupportedFieldType = 3, InvalidHandle = 4, NotSupported = 5,
			InvalidTime = 6, InvalidType = 7, OutOfRange = 8, InvalidParameter = 9, EOF = 10, ParameterNotSet = 11,
			InvalidUserOrPassword = 12, InvalidPrecision = 13, InvalidLength = 14, InvalidIsolationLevel = 15,
			InvalidTransactionId = 16, DuplicateTransactionId = 17, DriverRestricted = 18, TransactionActive = 19,
			MultipleTransactionNotEnabled = 20, ConnectionFailed = 21, DriverInitFailed = 22, OptimisticLockFailed = 23,
			InvalidReference = 24, NoTable = 25, MissingParameterMarker = 26, NotImplemented = 27, DriverIncompatible = 28,
			NoData = 100, VendorError = 101;
	}

	/// <summary>TDBXTransaction: a transaction begun on a connection.</summary>
	public partial class TDBXTransaction
	{
		internal DbTransaction FTransaction;
		internal TDBXConnection FConnection;
		internal int FIsolation;
		public TDBXTransaction(TDBXConnection Connection, DbTransaction Transaction, int Isolation) { FConnection = Connection; FTransaction = Transaction; FIsolation = Isolation; }
		public TDBXConnection Connection { get { return FConnection; } }
		public int IsolationLevel { get { return FIsolation; } }
	}

	/// <summary>TDBXConnection: an open database connection.</summary>
	public partial class TDBXConnection : IDisposable
	{
		internal NpgsqlConnection FConnection;
		internal readonly List<TDBXTransaction> FTransactions = new List<TDBXTransaction>();
		internal TDBXProperties FProperties;
		internal TDBXDatabaseMetaData FMetaData;
		internal TDBXTraceEvent FOnTrace;

		public TDBXConnection(TDBXProperties Properties) { FProperties = Properties; }

		public TDBXProperties ConnectionProperties { get { return FProperties; } }
		public TDBXTraceEvent OnTrace { get { return FOnTrace; } set { FOnTrace = value; } }

		internal void Trace(int Flag, string Message)
		{
			if (FOnTrace != null) FOnTrace(new TDBXTraceInfo(Message, Flag));
		}

		/// <summary>The ADO.NET connection string of the dbExpress properties.</summary>
		internal static string ConnectionString(TDBXProperties P)
		{
			NpgsqlConnectionStringBuilder B = new NpgsqlConnectionStringBuilder();
			string Host = P.get_Values("HostName");
			string Database = P.get_Values("Database") ?? "";
			// A Database of the form host[:port]/database names the server too, as in the dbExpress drivers.
			int Slash = Database.IndexOf('/');
			if (Slash > 0 && string.IsNullOrEmpty(Host)) { Host = Database.Substring(0, Slash); Database = Database.Substring(Slash + 1); }
			int Colon = (Host ?? "").IndexOf(':');
			string Port = P.get_Values("Port");
			if (Colon > 0) { Port = Host.Substring(Colon + 1); Host = Host.Substring(0, Colon); }
			B.Host = string.IsNullOrEmpty(Host) ? "127.0.0.1" : Host;
			B.Port = string.IsNullOrEmpty(Port) ? 5432 : int.Parse(Port, CultureInfo.InvariantCulture);
			B.Database = Database.Trim();
			B.Username = P.get_Values("User_Name");
			B.Password = P.get_Values("Password");
			B.Pooling = false;
			string Timeout = P.get_Values("ConnectTimeout");
			if (!string.IsNullOrEmpty(Timeout)) B.Timeout = int.Parse(Timeout, CultureInfo.InvariantCulture);
			return B.ConnectionString;
		}

		public virtual void Open()
		{
			try
			{
				FConnection = new NpgsqlConnection(ConnectionString(FProperties));
				FConnection.Open();
			}
			catch (Exception E)
			{
				if (FConnection != null) { FConnection.Dispose(); FConnection = null; }
				throw TDBXCommand.Wrap(E, TDBXErrorCodes.ConnectionFailed);
			}
			Trace(TDBXTraceFlags.Connect, "Connect: " + FConnection.Database);
		}

		public TDBXDatabaseMetaData DatabaseMetaData
		{
			get { if (FMetaData == null) FMetaData = new TDBXDatabaseMetaDataEx(this); return FMetaData; }
		}

		public TDBXCommand CreateCommand() { return new TDBXCommand(this); }

		internal DbTransaction CurrentTransaction { get { return FTransactions.Count == 0 ? null : FTransactions[FTransactions.Count - 1].FTransaction; } }

		public TDBXTransaction BeginTransaction() { return BeginTransaction(TDBXIsolations.ReadCommitted); }

		public TDBXTransaction BeginTransaction(int Isolation)
		{
			IsolationLevel L;
			switch (Isolation)
			{
				case TDBXIsolations.RepeatableRead: L = System.Data.IsolationLevel.RepeatableRead; break;
				case TDBXIsolations.DirtyRead: L = System.Data.IsolationLevel.ReadUncommitted; break;
				case TDBXIsolations.SnapShot: case TDBXIsolations.Serializable: L = System.Data.IsolationLevel.Serializable; break;
				default: L = System.Data.IsolationLevel.ReadCommitted; break;
			}
			if (FTransactions.Count > 0) throw new TDBXError(TDBXErrorCodes.MultipleTransactionNotEnabled, Elrevia.Vcl.Units.SqlConst.SMULTIPLETRANSNOTENABLED);
			TDBXTransaction T;
			try { T = new TDBXTransaction(this, FConnection.BeginTransaction(L), Isolation); }
			catch (Exception E) { throw TDBXCommand.Wrap(E, TDBXErrorCodes.VendorError); }
			FTransactions.Add(T);
			Trace(TDBXTraceFlags.Transact, "BeginTransaction");
			return T;
		}

		public void CommitFreeAndNil(ref TDBXTransaction Transaction) { EndTransaction(ref Transaction, true); }
		public void RollbackFreeAndNil(ref TDBXTransaction Transaction) { EndTransaction(ref Transaction, false); }

		void EndTransaction(ref TDBXTransaction Transaction, bool Commit)
		{
			if (Transaction == null || !FTransactions.Contains(Transaction)) throw new TDBXError(TDBXErrorCodes.InvalidTransactionId, "Invalid transaction object");
			try
			{
				if (Commit) Transaction.FTransaction.Commit(); else Transaction.FTransaction.Rollback();
			}
			catch (Exception E) { throw TDBXCommand.Wrap(E, TDBXErrorCodes.VendorError); }
			finally
			{
				FTransactions.Remove(Transaction);
				Transaction.FTransaction.Dispose();
			}
			Trace(TDBXTraceFlags.Transact, Commit ? "Commit" : "Rollback");
			Transaction = null;
		}

		public void GetCommandTypes(TStrings List)
		{
			List.Clear();
			List.Add(TDBXCommandTypes.DbxSQL); List.Add(TDBXCommandTypes.DbxStoredProcedure); List.Add(TDBXCommandTypes.DbxTable); List.Add(TDBXCommandTypes.DbxMetaData);
		}

		public void GetCommands(string CommandType, TStrings List)
		{
			List.Clear();
			if (CommandType == TDBXCommandTypes.DbxMetaData)
				foreach (string S in TDBXMetaDataReaders.Commands) List.Add(S);
		}

		public virtual void Close()
		{
			if (FConnection != null)
			{
				foreach (TDBXTransaction T in FTransactions.ToArray()) { try { T.FTransaction.Rollback(); } catch (Exception) { } }
				FTransactions.Clear();
				FConnection.Dispose();
				FConnection = null;
				Trace(TDBXTraceFlags.Connect, "Disconnect");
			}
		}

		public void Dispose() { Close(); }
	}

	/// <summary>TDBXConnectionEx: the connection with its product name and version.</summary>
	public partial class TDBXConnectionEx : TDBXConnection
	{
		public TDBXConnectionEx(TDBXProperties Properties) : base(Properties) { }
		public string ProductName { get { return "PostgreSQL"; } }
		/// <summary>A driver property of the vendor: PostgreSQL is SQL based.</summary>
		public string GetVendorProperty(string Name) { return Name == "IsSQLBased" ? "true" : ""; }
	}

	/// <summary>TDBXValueType: the description of a column or parameter.</summary>
	public partial class TDBXValueType
	{
		public string Name = "";
		public int DataType, SubType, ChildPosition, ParameterDirection;
		public long Size, Precision;
		public int Scale;
		public bool Nullable = true, ReadOnly;
	}

	public partial class TDBXValueTypeEx : TDBXValueType
	{
		static readonly string[] Names = { "UnknownType", "AnsiStringType", "DateType", "BlobType", "BooleanType", "Int16Type",
			"Int32Type", "DoubleType", "BcdType", "BytesType", "TimeType", "DateTimeType", "UInt16Type", "UInt32Type", "", "VarBytesType",
			"", "CursorType", "Int64Type", "UInt64Type", "AdtType", "ArrayType", "RefType", "TableType", "TimeStampType", "CurrencyType",
			"WideStringType", "SingleType" };
		public static string DataTypeName(int DataType) { return DataType >= 0 && DataType < Names.Length ? Names[DataType] : "UnknownType(" + DataType + ")"; }
	}

	/// <summary>TDBXValue / TDBXWritableValue: a value held as a .NET object, written and read in dbExpress forms.</summary>
	public partial class TDBXWritableValue
	{
		internal object FValue;
		internal bool FNull = true;
		internal readonly TDBXValueType FValueType;
		public TDBXWritableValue(TDBXValueType ValueType) { FValueType = ValueType; }
		public TDBXValueType ValueType { get { return FValueType; } }
		public bool IsNull() { return FNull; }
		internal void Set(object V) { FValue = V; FNull = V == null || V is DBNull; }
		public void SetNull() { Set(null); }
		public void SetAnsiString(string V) { Set(V); }
		public void SetWideString(string V) { Set(V); }
		public void SetInt16(short V) { Set(V); }
		public void SetInt32(int V) { Set(V); }
		public void SetDouble(double V) { Set(V); }
		public void SetBoolean(bool V) { Set(V); }
		/// <summary>A date as its day number (TTimeStamp.Date: days since 0001-01-01, plus one).</summary>
		public void SetDate(int V) { Set(new DateTime(1, 1, 1).AddDays(V - 1)); }
		/// <summary>A time as milliseconds since midnight.</summary>
		public void SetTime(int V) { Set(TimeSpan.FromMilliseconds(V)); }
		public void SetBcd(TBcd V) { Set(Elrevia.Vcl.Units.FMTBcd.BcdToDecimal(V)); }
		public void SetTimeStamp(TSQLTimeStamp V) { Set(Elrevia.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(V).ToDateTime()); }
		public void SetDynamicBytes(long Offset, byte[] Buffer, long BufferOffset, long Length)
		{
			byte[] B = new byte[Offset + Length];
			if (Buffer != null) Array.Copy(Buffer, BufferOffset, B, Offset, Length);
			Set(B);
		}

		public string GetAnsiString() { return FNull ? "" : Convert.ToString(FValue, CultureInfo.InvariantCulture); }
		public string GetWideString() { return GetAnsiString(); }
		public short GetInt16() { return FNull ? (short)0 : FValue is bool ? (short)((bool)FValue ? -1 : 0) : Convert.ToInt16(FValue); }
		public int GetInt32() { return FNull ? 0 : Convert.ToInt32(FValue); }
		public long GetInt64() { return FNull ? 0 : Convert.ToInt64(FValue); }
		public double GetDouble() { return FNull ? 0 : Convert.ToDouble(FValue); }
		public bool GetBoolean() { return !FNull && Convert.ToBoolean(FValue); }
		public int GetDate() { return FNull ? 0 : (int)(ToDateTime(FValue).Date - new DateTime(1, 1, 1)).TotalDays + 1; }
		public int GetTime() { return FNull ? 0 : FValue is TimeSpan ? (int)((TimeSpan)FValue).TotalMilliseconds : (int)ToDateTime(FValue).TimeOfDay.TotalMilliseconds; }
		public TBcd GetBcd() { return Elrevia.Vcl.Units.FMTBcd.DecimalToBcd(FNull ? 0m : Convert.ToDecimal(FValue, CultureInfo.InvariantCulture)); }
		public TSQLTimeStamp GetTimeStamp() { return Elrevia.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(new TDateTime(ToDateTime(FValue))); }
		public byte[] GetBytes() { return FNull ? new byte[0] : FValue as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(FValue, CultureInfo.InvariantCulture)); }
		/// <summary>Copies up to Length bytes of the value from Offset into Buffer at BufferOffset; the count copied.</summary>
		public long GetBytes(long Offset, byte[] Buffer, long BufferOffset, long Length)
		{
			byte[] B = GetBytes();
			long N = Math.Max(0, Math.Min(Length, Math.Min(B.Length - Offset, Buffer.Length - BufferOffset)));
			Array.Copy(B, Offset, Buffer, BufferOffset, N);
			return N;
		}

		internal static DateTime ToDateTime(object V)
		{
			if (V is DateTime) return (DateTime)V;
			if (V is DateTimeOffset) return ((DateTimeOffset)V).LocalDateTime;
			if (V is TimeSpan) return new DateTime(1, 1, 1) + (TimeSpan)V;
			return Convert.ToDateTime(V, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>TDBXParameter: a command parameter: its description and its value.</summary>
	public partial class TDBXParameter : TDBXValueType
	{
		internal readonly TDBXWritableValue FValue;
		public TDBXParameter() { FValue = new TDBXWritableValue(this); }
		public TDBXWritableValue Value { get { return FValue; } }
	}

	/// <summary>TDBXParameterList: the parameter slots of a command.</summary>
	public partial class TDBXParameterList
	{
		internal readonly List<TDBXParameter> FList = new List<TDBXParameter>();
		public int Count { get { return FList.Count; } }
		public void SetCount(int Count)
		{
			while (FList.Count > Count) FList.RemoveAt(FList.Count - 1);
			while (FList.Count < Count) FList.Add(null);
		}
		public TDBXParameter get_Parameter(int Index) { return Index >= 0 && Index < FList.Count ? FList[Index] : null; }
		public void SetParameter(int Index, TDBXParameter Parameter) { while (FList.Count <= Index) FList.Add(null); FList[Index] = Parameter; }
	}
}

namespace Elrevia.Data
{
	/// <summary>Free of the DBX objects: like Delphi's TObject.Free it accepts nil.</summary>
	public static class TDBXObjectHelper
	{
		public static void Free(this TDBXReader Self) { if (Self != null) Self.Close(); }
		public static void Free(this TDBXCommand Self) { if (Self != null) Self.Dispose(); }
		public static void Free(this TDBXConnection Self) { if (Self != null) Self.Close(); }
		public static void Free(this TDBXConnectionFactory Self) { if (Self != null) Self.Close(); }
		public static void Free(this TDBXTransaction Self) { }
		public static void Free(this TDBXError Self) { }
		public static void Free(this TDBXProperties Self) { }
		public static void Free(this TDBXValueType Self) { }
	}
}
