// Replacement of the ADO COM objects (msado15.dll: Connection, Command, Recordset, Parameter, Fields/Field, Errors/Error,
// Properties, Parameters) as managed COM classes over ADO.NET, PostgreSQL through Npgsql. Connection strings take the
// OLE DB keys (Data Source, Initial Catalog, User ID, Password, Port) or Npgsql's own; the Provider key is ignored.
// A recordset holds the rows it read (a client-side static cursor).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Npgsql;
using Math = System.Math;

namespace Elrevia.AdoDb
{
	/// <summary>Loading this assembly registers its classes with ComObj (the registry stand-in looks in loaded assemblies).</summary>
	public static class AdoServer
	{
		public static void Register() { }
	}

	static class Sql
	{
		/// <summary>SQL with each '?' marker outside quotes replaced by @p1, @p2...</summary>
		internal static string NumberMarkers(string SQL)
		{
			StringBuilder B = new StringBuilder();
			int Count = 0;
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
				else if (C == '?') B.Append("@p").Append(++Count);
				else B.Append(C);
			}
			return B.ToString();
		}

		/// <summary>The ADO DataTypeEnum of a server column.</summary>
		internal static uint AdoType(Type T, string PgType)
		{
			if (T == typeof(short)) return 2;
			if (T == typeof(int)) return 3;
			if (T == typeof(long)) return 20;
			if (T == typeof(bool)) return 11;
			if (T == typeof(float) || T == typeof(double)) return 5;
			if (T == typeof(decimal)) return 131;
			if (T == typeof(DateTime)) return PgType == "date" ? 133u : 135u;
			if (T == typeof(TimeSpan)) return 134;
			if (T == typeof(byte[])) return 204;
			if (T == typeof(Guid)) return 72;
			return 202;
		}

		internal static object Plain(object V)
		{
			if (V == null || V is DBNull) return DBNull.Value;
			if (V is TimeSpan) return new TDateTime(((TimeSpan)V).TotalDays);
			if (V is DateTime) return new TDateTime((DateTime)V);
			if (V is Guid) return ((Guid)V).ToString("B").ToUpperInvariant();
			return V;
		}

		internal static EADOError Error(Connection C, Exception E)
		{
			string Msg = E is PostgresException ? ((PostgresException)E).MessageText : E.Message;
			if (C != null) C.FErrors.FList.Add(new AdoError(Msg, E is PostgresException ? ((PostgresException)E).SqlState : ""));
			return new EADOError(Msg, E);
		}
	}

	/// <summary>ADO Error: one error of the provider.</summary>
	public partial class AdoError : Error
	{
		readonly string FDescription, FSQLState;
		public AdoError() { }
		public AdoError(string Description, string SQLState) { FDescription = Description; FSQLState = SQLState; }
		public int Number { get { return unchecked((int)0x80004005); } }
		public string Source { get { return "Microsoft OLE DB Provider for PostgreSQL"; } }
		public string Description { get { return FDescription; } }
		public string HelpFile { get { return ""; } }
		public int HelpContext { get { return 0; } }
		public string SQLState { get { return FSQLState; } }
		public int NativeError { get { return 0; } }
	}

	public partial class AdoErrors : Errors
	{
		internal readonly List<Error> FList = new List<Error>();
		public int Count { get { return FList.Count; } }
		public object _NewEnum() { return FList.GetEnumerator(); }
		public void Refresh() { }
		public Error this[object Index] { get { return FList[Convert.ToInt32(Index)]; } }
		public void Clear() { FList.Clear(); }
	}

	/// <summary>ADO Properties: the provider-specific properties (none here).</summary>
	public partial class AdoProperties : Properties
	{
		public int Count { get { return 0; } }
		public object _NewEnum() { return new object[0].GetEnumerator(); }
		public void Refresh() { }
		public Property_ this[object Index] { get { throw new EADOError("Item cannot be found in the collection corresponding to the requested name or ordinal."); } }
	}

	/// <summary>The connection point a connection's event sinks are advised on.</summary>
	public partial class AdoConnectionPoint : IConnectionPoint
	{
		internal readonly Dictionary<int, ConnectionEventsVt> FSinks = new Dictionary<int, ConnectionEventsVt>();
		int FNext = 1;
		public void Advise(object UnkSink, out int Cookie) { Cookie = FNext++; FSinks[Cookie] = (ConnectionEventsVt)UnkSink; }
		public void Unadvise(int Cookie) { FSinks.Remove(Cookie); }
	}

	/// <summary>ADO Connection.</summary>
	[ComVisible(true), Guid("00000514-0000-0010-8000-00AA006D2EA4"), ProgId("ADODB.Connection")]
	public partial class Connection : _Connection, IConnectionPointContainer
	{
		internal NpgsqlConnection FConnection;
		internal NpgsqlTransaction FTransaction;
		internal readonly AdoErrors FErrors = new AdoErrors();
		readonly AdoConnectionPoint FEvents = new AdoConnectionPoint();
		string FConnectionString = "", FDefaultDatabase = "", FProvider = "MSDASQL";
		int FCommandTimeout = 30, FConnectionTimeout = 15, FAttributes;
		uint FIsolationLevel = 0x1000, FCursorLocation = 2, FMode;

		public void FindConnectionPoint(Guid IID, out IConnectionPoint CP) { CP = FEvents; }

		void Fire(Action<ConnectionEventsVt> Event) { foreach (ConnectionEventsVt S in new List<ConnectionEventsVt>(FEvents.FSinks.Values)) Event(S); }

		public Properties Properties { get { return new AdoProperties(); } }
		public string ConnectionString { get { return FConnectionString; } set { FConnectionString = value ?? ""; } }
		public int CommandTimeout { get { return FCommandTimeout; } set { FCommandTimeout = value; } }
		public int ConnectionTimeout { get { return FConnectionTimeout; } set { FConnectionTimeout = value; } }
		public string Version { get { return "2.8"; } }
		public Errors Errors { get { return FErrors; } }
		public string DefaultDatabase { get { return FConnection != null ? FConnection.Database : FDefaultDatabase; } set { FDefaultDatabase = value ?? ""; if (FConnection != null && FDefaultDatabase != "" && FDefaultDatabase != FConnection.Database) FConnection.ChangeDatabase(FDefaultDatabase); } }
		public uint IsolationLevel { get { return FIsolationLevel; } set { FIsolationLevel = value; } }
		public int Attributes { get { return FAttributes; } set { FAttributes = value; } }
		public uint CursorLocation { get { return FCursorLocation; } set { FCursorLocation = value; } }
		public uint Mode { get { return FMode; } set { FMode = value; } }
		public string Provider { get { return FProvider; } set { FProvider = value ?? ""; } }
		/// <summary>adStateOpen (1) while connected, adStateClosed (0) otherwise.</summary>
		public int State { get { return FConnection != null && FConnection.State == ConnectionState.Open ? 1 : 0; } }

		/// <summary>The Npgsql connection string of an OLE DB / ADO connection string.</summary>
		static string Translate(string ConnectionString, string UserID, string Password)
		{
			NpgsqlConnectionStringBuilder B = new NpgsqlConnectionStringBuilder();
			B.Host = "127.0.0.1";
			B.Pooling = false;
			foreach (string Part in (ConnectionString ?? "").Split(';'))
			{
				int Eq = Part.IndexOf('=');
				if (Eq <= 0) continue;
				string K = Part.Substring(0, Eq).Trim().ToLowerInvariant(), V = Part.Substring(Eq + 1).Trim();
				switch (K)
				{
					case "provider": case "persist security info": case "extended properties": break;
					case "data source": case "server": case "host": B.Host = V; break;
					case "initial catalog": case "database": B.Database = V; break;
					case "user id": case "uid": case "username": case "user name": B.Username = V; break;
					case "password": case "pwd": B.Password = V; break;
					case "port": B.Port = int.Parse(V, CultureInfo.InvariantCulture); break;
					default: B[Part.Substring(0, Eq).Trim()] = V; break;
				}
			}
			if (!string.IsNullOrEmpty(UserID)) B.Username = UserID;
			if (!string.IsNullOrEmpty(Password)) B.Password = Password;
			return B.ConnectionString;
		}

		public void Open(string ConnectionString, string UserID, string Password, int Options)
		{
			if (State != 0) throw new EADOError("Operation is not allowed when the object is open.");
			string CS = string.IsNullOrEmpty(ConnectionString) ? FConnectionString : ConnectionString;
			uint Status = 1;
			Fire(S => S.WillConnect(ref CS, ref UserID, ref Password, ref Options, ref Status, this));
			if (Status == 4) throw new EADOError("Operation has been cancelled by the user.");
			FConnectionString = CS;
			Exception Err = null;
			try
			{
				FConnection = new NpgsqlConnection(Translate(CS, UserID, Password));
				FConnection.Open();
			}
			catch (Exception E)
			{
				if (FConnection != null) { FConnection.Dispose(); FConnection = null; }
				Err = E;
			}
			Error AdoErr = Err == null ? null : new AdoError(Err.Message, "");
			Status = Err == null ? 1u : 2u;
			Fire(S => S.ConnectComplete(AdoErr, ref Status, this));
			if (Err != null) throw Sql.Error(this, Err);
		}

		public void Close()
		{
			if (FConnection == null) return;
			if (FTransaction != null) { FTransaction.Rollback(); FTransaction = null; }
			FConnection.Dispose();
			FConnection = null;
			uint Status = 1;
			Fire(S => S.Disconnect(ref Status, this));
		}

		internal void CheckOpen() { if (State == 0) throw new EADOError("Operation is not allowed when the object is closed."); }

		internal NpgsqlCommand CreateNpgsqlCommand(string Text)
		{
			CheckOpen();
			NpgsqlCommand C = FConnection.CreateCommand();
			C.Transaction = FTransaction;
			C.CommandTimeout = FCommandTimeout;
			C.CommandText = Text;
			return C;
		}

		/// <summary>Runs a command: the recordset of its rows, or null when it returns none.</summary>
		internal Recordset Run(NpgsqlCommand C, out int RecordsAffected, _Command Command)
		{
			string Source = C.CommandText;
			uint CursorType = 3, LockType = 1, Status = 1;
			int Options = 1;
			Fire(S => S.WillExecute(ref Source, ref CursorType, ref LockType, ref Options, ref Status, Command, null, this));
			C.CommandText = Source;
			Recordset Result = null;
			Exception Err = null;
			RecordsAffected = 0;
			try
			{
				using (NpgsqlDataReader R = C.ExecuteReader())
				{
					if (R.FieldCount > 0) Result = Recordset.Read(R, this, Source);
					while (R.NextResult()) { }
					RecordsAffected = R.RecordsAffected;
				}
			}
			catch (Exception E) { Err = E; }
			int Affected = RecordsAffected;
			Error AdoErr = Err == null ? null : new AdoError(Err.Message, "");
			Status = Err == null ? 1u : 2u;
			Fire(S => S.ExecuteComplete(Affected, AdoErr, ref Status, Command, Result, this));
			if (Err != null) throw Sql.Error(this, Err);
			return Result;
		}

		public _Recordset Execute(string CommandText, out object RecordsAffected, int Options)
		{
			int Affected;
			string Text = (Options & 2) != 0 ? "select * from " + CommandText : (Options & 4) != 0 ? "select * from " + CommandText + "()" : CommandText;
			using (NpgsqlCommand C = CreateNpgsqlCommand(Text))
			{
				Recordset R = Run(C, out Affected, null);
				RecordsAffected = Affected;
				return (Options & 0x80) != 0 ? null : R;
			}
		}

		public int BeginTrans()
		{
			CheckOpen();
			if (FTransaction != null) throw new EADOError("Only one transaction can be active on this session.");
			FTransaction = FConnection.BeginTransaction(FIsolationLevel >= 0x100000 ? System.Data.IsolationLevel.Serializable :
				FIsolationLevel >= 0x10000 ? System.Data.IsolationLevel.RepeatableRead : FIsolationLevel == 0x100 ? System.Data.IsolationLevel.ReadUncommitted :
				System.Data.IsolationLevel.ReadCommitted);
			uint Status = 1;
			Fire(S => S.BeginTransComplete(1, null, ref Status, this));
			return 1;
		}

		public void CommitTrans()
		{
			if (FTransaction == null) throw new EADOError("No transaction is active.");
			try { FTransaction.Commit(); }
			finally { FTransaction.Dispose(); FTransaction = null; }
			uint Status = 1;
			Fire(S => S.CommitTransComplete(null, ref Status, this));
		}

		public void RollbackTrans()
		{
			if (FTransaction == null) throw new EADOError("No transaction is active.");
			try { FTransaction.Rollback(); }
			finally { FTransaction.Dispose(); FTransaction = null; }
			uint Status = 1;
			Fire(S => S.RollbackTransComplete(null, ref Status, this));
		}

		/// <summary>The OLE DB schema rowsets: siTables (20), siColumns (4), siProcedures (16) with the OLE DB column names.
		/// Restrictions: catalog, schema, name.</summary>
		public _Recordset OpenSchema(uint Schema, object Restrictions, object SchemaID)
		{
			object[] R = Restrictions as object[] ?? new object[0];
			Func<int, string> Restr = I => I < R.Length && R[I] != null && !(R[I] is DBNull) && !(R[I] is System.Reflection.Missing) ? Convert.ToString(R[I]) : "%";
			string SQL;
			switch (Schema)
			{
				case 20:
					SQL = "select current_database()::text as \"TABLE_CATALOG\", n.nspname::text as \"TABLE_SCHEMA\", c.relname::text as \"TABLE_NAME\", " +
						"case when n.nspname in ('pg_catalog','information_schema') then 'SYSTEM TABLE' when c.relkind in ('v','m') then 'VIEW' else 'TABLE' end as \"TABLE_TYPE\" " +
						"from pg_class c join pg_namespace n on n.oid = c.relnamespace where c.relkind in ('r','p','v','m') and n.nspname like @a1 and c.relname like @a2 order by 4, 2, 3";
					break;
				case 4:
					SQL = "select table_catalog::text as \"TABLE_CATALOG\", table_schema::text as \"TABLE_SCHEMA\", table_name::text as \"TABLE_NAME\", " +
						"column_name::text as \"COLUMN_NAME\", ordinal_position::int as \"ORDINAL_POSITION\", (is_nullable = 'YES') as \"IS_NULLABLE\", data_type::text as \"DATA_TYPE_NAME\" " +
						"from information_schema.columns where table_schema like @a1 and table_name like @a2 order by table_schema, table_name, ordinal_position";
					break;
				case 16:
					SQL = "select current_database()::text as \"PROCEDURE_CATALOG\", n.nspname::text as \"PROCEDURE_SCHEMA\", p.proname::text as \"PROCEDURE_NAME\", " +
						"case when p.prokind = 'p' then 2 else 3 end as \"PROCEDURE_TYPE\" from pg_proc p join pg_namespace n on n.oid = p.pronamespace " +
						"where p.prokind in ('f','p') and n.nspname like @a1 and p.proname like @a2 and n.nspname not in ('pg_catalog','information_schema') order by 3";
					break;
				default:
					throw new EADOError("Object or provider is not capable of performing requested operation.");
			}
			using (NpgsqlCommand C = CreateNpgsqlCommand(SQL))
			{
				C.Parameters.AddWithValue("a1", Restr(1));
				C.Parameters.AddWithValue("a2", Restr(2));
				int Affected;
				return Run(C, out Affected, null);
			}
		}

		public void Cancel() { }
	}

	/// <summary>ADO Parameter.</summary>
	[ComVisible(true), Guid("0000050B-0000-0010-8000-00AA006D2EA4"), ProgId("ADODB.Parameter")]
	public partial class Parameter : _Parameter
	{
		string FName = "";
		TOleVarData FValue;
		uint FType, FDirection = 1;
		byte FPrecision, FNumericScale;
		int FSize, FAttributes;

		public Properties Properties { get { return new AdoProperties(); } }
		public string Name { get { return FName; } set { FName = value ?? ""; } }
		public TOleVarData Value { get { return FValue; } set { FValue = value; } }
		public uint Type_ { get { return FType; } set { FType = value; } }
		public uint Direction { get { return FDirection; } set { FDirection = value; } }
		public byte Precision { get { return FPrecision; } set { FPrecision = value; } }
		public byte NumericScale { get { return FNumericScale; } set { FNumericScale = value; } }
		public int Size { get { return FSize; } set { FSize = value; } }
		public int Attributes { get { return FAttributes; } set { FAttributes = value; } }

		/// <summary>Appends data to a long value (bytes to a binary one, text to a string one).</summary>
		public void AppendChunk(object Val)
		{
			object Cur = ADODB.OleVarDataToVariant(FValue);
			object Add = Val is TOleVarData ? ADODB.OleVarDataToVariant((TOleVarData)Val) : Val;
			object Result;
			if (Add is byte[] || Cur is byte[])
			{
				byte[] A = Cur as byte[] ?? new byte[0], B = Add as byte[] ?? Encoding.Default.GetBytes(Convert.ToString(Add));
				byte[] C = new byte[A.Length + B.Length];
				A.CopyTo(C, 0); B.CopyTo(C, A.Length);
				Result = C;
			}
			else Result = (Cur is DBNull ? "" : Convert.ToString(Cur)) + Convert.ToString(Add);
			FValue = ADODB.VariantToOleVarData(Result);
		}

		internal NpgsqlParameter ToNpgsql(string Name)
		{
			object V = ADODB.OleVarDataToVariant(FValue);
			if (V is Currency) V = ((Currency)V).Value;
			if (V is TDateTime) V = ((TDateTime)V).ToDateTime();
			NpgsqlParameter P = new NpgsqlParameter(Name, V ?? DBNull.Value);
			switch (FType)
			{
				case 200: case 201: case 202: case 203: case 129: case 130: case 8: P.DbType = DbType.String; if (V is byte[]) P.Value = Encoding.Default.GetString((byte[])V); break;
				case 2: P.DbType = DbType.Int16; break;
				case 3: P.DbType = DbType.Int32; break;
				case 20: P.DbType = DbType.Int64; break;
				case 5: P.DbType = DbType.Double; break;
				case 6: case 131: P.DbType = DbType.Decimal; break;
				case 11: P.DbType = DbType.Boolean; break;
				case 133: P.DbType = DbType.Date; break;
				case 135: case 7: P.DbType = DbType.DateTime; break;
				case 128: case 204: case 205: P.DbType = DbType.Binary; break;
			}
			return P;
		}
	}

	public partial class AdoParameters : Parameters
	{
		internal readonly List<_Parameter> FList = new List<_Parameter>();
		public int Count { get { return FList.Count; } }
		public object _NewEnum() { return FList.GetEnumerator(); }
		public void Refresh() { }
		public void Append(object Object_) { FList.Add((_Parameter)Object_); }
		public void Delete(object Index)
		{
			if (Index is string) FList.RemoveAll(P => string.Equals(P.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
			else FList.RemoveAt(Convert.ToInt32(Index));
		}
		public _Parameter this[object Index]
		{
			get { return Index is string ? FList.Find(P => string.Equals(P.Name, (string)Index, StringComparison.OrdinalIgnoreCase)) : FList[Convert.ToInt32(Index)]; }
		}
	}

	/// <summary>ADO Command.</summary>
	[ComVisible(true), Guid("00000507-0000-0010-8000-00AA006D2EA4"), ProgId("ADODB.Command")]
	public partial class Command : _Command
	{
		_Connection FActiveConnection;
		readonly AdoParameters FParameters = new AdoParameters();
		string FCommandText = "", FName = "";
		int FCommandTimeout = 30;
		uint FCommandType = 8;
		WordBool FPrepared;

		public Properties Properties { get { return new AdoProperties(); } }
		public _Connection get_ActiveConnection() { return FActiveConnection; }
		public void set_ActiveConnection(_Connection ppvObject) { FActiveConnection = ppvObject; }
		public void _set_ActiveConnection(object ppvObject) { FActiveConnection = ppvObject as _Connection; }
		public string CommandText { get { return FCommandText; } set { FCommandText = value ?? ""; } }
		public int CommandTimeout { get { return FCommandTimeout; } set { FCommandTimeout = value; } }
		public WordBool Prepared { get { return FPrepared; } set { FPrepared = value; } }
		public Parameters Parameters { get { return FParameters; } }
		public uint CommandType { get { return FCommandType; } set { FCommandType = value; } }
		public string Name { get { return FName; } set { FName = value ?? ""; } }
		public int State { get { return 0; } }
		public void Cancel() { }

		public _Parameter CreateParameter(string Name, uint Type_, uint Direction, int Size, object Value)
		{
			Parameter P = new Parameter { Name = Name, Type_ = Type_, Direction = Direction, Size = Size };
			if (Value != null && !(Value is System.Reflection.Missing)) P.Value = ADODB.VariantToOleVarData(Value);
			return P;
		}

		/// <summary>Runs the command with the input parameters bound to its '?' markers in order.</summary>
		public _Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
		{
			Connection C = FActiveConnection as Connection;
			if (C == null) throw new EADOError("The connection cannot be used to perform this operation. It is either closed or invalid in this context.");
			string Text = (FCommandType & 2) != 0 ? "select * from " + FCommandText : Sql.NumberMarkers(FCommandText);
			using (NpgsqlCommand Cmd = C.CreateNpgsqlCommand(Text))
			{
				int N = 0;
				foreach (Parameter P in FParameters.FList)
					if (P.Direction == 1 || P.Direction == 3 || P.Direction == 0) Cmd.Parameters.Add(P.ToNpgsql("p" + ++N));
				int Affected;
				Recordset R = C.Run(Cmd, out Affected, this);
				RecordsAffected = Affected;
				return (Options & 0x80) != 0 ? null : R;
			}
		}
	}

	/// <summary>ADO Field: one column of a recordset's current row.</summary>
	public partial class AdoField : Field
	{
		internal readonly Recordset FRecordset;
		internal readonly int FIndex;
		internal string FName;
		internal uint FType;
		internal int FDefinedSize;
		internal byte FPrecision, FNumericScale;
		public AdoField(Recordset R, int Index) { FRecordset = R; FIndex = Index; }

		object Current { get { return FRecordset.CurrentValue(FIndex); } }
		public Properties Properties { get { return new AdoProperties(); } }
		public int ActualSize { get { object V = Current; return V is byte[] ? ((byte[])V).Length : V is string ? ((string)V).Length : FDefinedSize; } }
		public int Attributes { get { return 0x60; } set { } }
		public int DefinedSize { get { return FDefinedSize; } set { FDefinedSize = value; } }
		public string Name { get { return FName; } }
		public uint Type_ { get { return FType; } set { FType = value; } }
		public TOleVarData Value { get { return ADODB.VariantToOleVarData(Current); } set { throw new EADOError("Current Recordset does not support updating."); } }
		public byte Precision { get { return FPrecision; } set { FPrecision = value; } }
		public byte NumericScale { get { return FNumericScale; } set { FNumericScale = value; } }
		public object OriginalValue { get { return Current; } }
		public object UnderlyingValue { get { return Current; } }
		public object DataFormat { get; set; }
		public object GetChunk(int Length)
		{
			object V = Current;
			if (V is byte[]) { byte[] B = (byte[])V; byte[] R = new byte[Math.Min(Length, B.Length)]; Array.Copy(B, R, R.Length); return R; }
			string S = Convert.ToString(V);
			return S.Length > Length ? S.Substring(0, Length) : S;
		}
		public void AppendChunk(object Data) { throw new EADOError("Current Recordset does not support updating."); }
	}

	public partial class AdoFields : Fields
	{
		internal readonly List<AdoField> FList = new List<AdoField>();
		public int Count { get { return FList.Count; } }
		public object _NewEnum() { return FList.GetEnumerator(); }
		public void Refresh() { }
		public Field this[object Index]
		{
			get
			{
				if (Index is string)
				{
					AdoField F = FList.Find(X => string.Equals(X.FName, (string)Index, StringComparison.OrdinalIgnoreCase));
					if (F == null) throw new EADOError("Item cannot be found in the collection corresponding to the requested name or ordinal.");
					return F;
				}
				return FList[Convert.ToInt32(Index)];
			}
		}
		public void Append(string Name, uint Type_, int DefinedSize, uint Attrib) { throw new EADOError("Operation is not allowed in this context."); }
		public void Delete(object Index) { throw new EADOError("Operation is not allowed in this context."); }
	}

	/// <summary>ADO Recordset: a static client-side cursor over the rows read.</summary>
	[ComVisible(true), Guid("00000535-0000-0010-8000-00AA006D2EA4"), ProgId("ADODB.Recordset")]
	public partial class Recordset : _Recordset
	{
		internal readonly AdoFields FFields = new AdoFields();
		internal readonly List<object[]> FRows = new List<object[]>();
		internal int FPos;
		internal bool FOpen;
		object FActiveConnection, FSource = "";
		uint FCursorType = 3, FLockType = 1, FCursorLocation = 3;
		int FMaxRecords, FCacheSize = 1;

		internal static Recordset Read(DbDataReader R, Connection Conn, string Source)
		{
			Recordset Result = new Recordset();
			Result.FActiveConnection = Conn;
			Result.FSource = Source;
			for (int I = 0; I < R.FieldCount; I++)
			{
				AdoField F = new AdoField(Result, I);
				F.FName = R.GetName(I);
				F.FType = Sql.AdoType(R.GetFieldType(I), R.GetDataTypeName(I));
				if (F.FType == 131) { F.FPrecision = 32; F.FNumericScale = 8; }
				Result.FFields.FList.Add(F);
			}
			while (R.Read())
			{
				object[] Row = new object[R.FieldCount];
				for (int I = 0; I < R.FieldCount; I++) Row[I] = Sql.Plain(R.GetValue(I));
				Result.FRows.Add(Row);
			}
			foreach (AdoField F in Result.FFields.FList)
			{
				int Max = F.FType == 72 ? 38 : 1;
				foreach (object[] Row in Result.FRows)
				{
					object V = Row[F.FIndex];
					if (V is string) Max = Math.Max(Max, ((string)V).Length);
					else if (V is byte[]) Max = Math.Max(Max, ((byte[])V).Length);
				}
				F.FDefinedSize = F.FType == 202 || F.FType == 204 || F.FType == 72 ? Max : 8;
			}
			Result.FOpen = true;
			Result.FPos = Result.FRows.Count > 0 ? 0 : -1;
			return Result;
		}

		internal object CurrentValue(int Index)
		{
			if (!FOpen) throw new EADOError("Operation is not allowed when the object is closed.");
			if (FPos < 0 || FPos >= FRows.Count) throw new EADOError("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.");
			return FRows[FPos][Index];
		}

		public Properties Properties { get { return new AdoProperties(); } }
		/// <summary>1-based position of the current row.</summary>
		public uint AbsolutePosition { get { return (uint)(FPos + 1); } set { FPos = (int)value - 1; } }
		public void set_ActiveConnection(object pvar) { FActiveConnection = pvar; }
		public void _set_ActiveConnection(object pvar) { FActiveConnection = pvar; }
		public object get_ActiveConnection() { return FActiveConnection; }
		public WordBool BOF { get { return FRows.Count == 0 || FPos < 0; } }
		public WordBool EOF { get { return FRows.Count == 0 || FPos >= FRows.Count; } }
		public object Bookmark { get { return FPos; } set { FPos = Convert.ToInt32(value); } }
		public int CacheSize { get { return FCacheSize; } set { FCacheSize = value; } }
		public uint CursorType { get { return FCursorType; } set { FCursorType = value; } }
		public Fields Fields { get { return FFields; } }
		public uint LockType { get { return FLockType; } set { FLockType = value; } }
		public int MaxRecords { get { return FMaxRecords; } set { FMaxRecords = value; } }
		public int RecordCount { get { return FOpen ? FRows.Count : -1; } }
		public void set_Source(object pvSource) { FSource = pvSource; }
		public void _set_Source(string pvSource) { FSource = pvSource; }
		public object get_Source() { return FSource; }
		public int State { get { return FOpen ? 1 : 0; } }
		public uint CursorLocation { get { return FCursorLocation; } set { FCursorLocation = value; } }

		public void Close()
		{
			if (!FOpen) throw new EADOError("Operation is not allowed when the object is closed.");
			FOpen = false;
			FRows.Clear();
		}

		public void MoveNext() { if (FPos < FRows.Count) FPos++; }
		public void MovePrevious() { if (FPos >= 0) FPos--; }
		public void MoveFirst() { FPos = 0; }
		public void MoveLast() { FPos = FRows.Count - 1; }
		public void Move(int NumRecords, object Start) { FPos = Math.Max(-1, Math.Min(FRows.Count, FPos + NumRecords)); }

		/// <summary>Opens the rows of Source (SQL text, or a table name with adCmdTable) on the connection given.</summary>
		public void Open(object Source, object ActiveConnection, uint CursorType, uint LockType, int Options)
		{
			Connection C = (ActiveConnection ?? FActiveConnection) as Connection;
			if (C == null) throw new EADOError("The connection cannot be used to perform this operation. It is either closed or invalid in this context.");
			object Affected;
			Recordset R = (Recordset)C.Execute(Convert.ToString(Source ?? FSource), out Affected, Options & 0x7F);
			if (R == null) throw new EADOError("Operation is not allowed when the object is closed.");
			FFields.FList.Clear();
			foreach (AdoField F in R.FFields.FList) { AdoField N = new AdoField(this, F.FIndex) { FName = F.FName, FType = F.FType, FDefinedSize = F.FDefinedSize, FPrecision = F.FPrecision, FNumericScale = F.FNumericScale }; FFields.FList.Add(N); }
			FRows.Clear();
			FRows.AddRange(R.FRows);
			FActiveConnection = C;
			FSource = Source;
			FOpen = true;
			FPos = FRows.Count > 0 ? 0 : -1;
		}

		public void Requery(int Options) { Open(FSource, FActiveConnection, FCursorType, FLockType, Options); }

		public object GetRows(int Rows, object Start, object Fields)
		{
			int N = Rows < 0 ? FRows.Count - Math.Max(FPos, 0) : Math.Min(Rows, FRows.Count - Math.Max(FPos, 0));
			object[,] R = new object[FFields.Count, Math.Max(N, 0)];
			for (int J = 0; J < N; J++, FPos++)
				for (int I = 0; I < FFields.Count; I++) R[I, J] = FRows[FPos][I];
			return R;
		}

		public WordBool Supports(uint CursorOptions) { return (CursorOptions & (0x100 | 0x200 | 0x400 | 0x1000000 | 0x4000 | 0x2000)) == CursorOptions; }

		public _Recordset _xClone() { return Clone(FLockType); }
		public _Recordset Clone(uint LockType)
		{
			Recordset R = new Recordset { FActiveConnection = FActiveConnection, FSource = FSource, FOpen = FOpen };
			foreach (AdoField F in FFields.FList) R.FFields.FList.Add(new AdoField(R, F.FIndex) { FName = F.FName, FType = F.FType, FDefinedSize = F.FDefinedSize, FPrecision = F.FPrecision, FNumericScale = F.FNumericScale });
			R.FRows.AddRange(FRows);
			R.FPos = FRows.Count > 0 ? 0 : -1;
			return R;
		}

		public _Recordset NextRecordset(out object RecordsAffected) { RecordsAffected = 0; return null; }

		// The recordset is read-only (a static cursor over the rows read): the updating members raise ADO's error.
		const string SReadOnly = "Current Recordset does not support updating. This may be a limitation of the provider, or of the selected locktype.";
		public void AddNew(object FieldList, object Values) { throw new EADOError(SReadOnly); }
		public void CancelUpdate() { }
		public void Delete(uint AffectRecords) { throw new EADOError(SReadOnly); }
		public void Update(object Fields, object Values) { throw new EADOError(SReadOnly); }
		public void UpdateBatch(uint AffectRecords) { throw new EADOError(SReadOnly); }
		public void CancelBatch(uint AffectRecords) { }
		public void _xResync(uint AffectRecords) { }
		public void Resync(uint AffectRecords, uint ResyncValues) { }
		public void Cancel() { }
		public uint EditMode { get { return 0; } }
		public int Status { get { return 0; } }
		object FFilter = 0;
		public object Filter { get { return FFilter; } set { FFilter = value; } }
		string FSort = "";
		public string Sort { get { return FSort; } set { FSort = value ?? ""; } }
		int FPageSize = 10;
		public int PageSize { get { return FPageSize; } set { FPageSize = value; } }
		public int PageCount { get { return (FRows.Count + FPageSize - 1) / FPageSize; } }
		public uint AbsolutePage { get { return (uint)(FPos / FPageSize + 1); } set { FPos = ((int)value - 1) * FPageSize; } }
		public uint MarshalOptions { get; set; }
		public object DataSource { get; set; }
		public object ActiveCommand { get { return null; } }
		public WordBool StayInSync { get; set; }
		public string DataMember { get; set; }
		[System.Runtime.CompilerServices.IndexerName("Collect")]
		public object this[object Index] { get { return ADODB.OleVarDataToVariant(FFields[Index].Value); } set { throw new EADOError(SReadOnly); } }
		public uint CompareBookmarks(object Bookmark1, object Bookmark2) { int A = Convert.ToInt32(Bookmark1), B = Convert.ToInt32(Bookmark2); return A < B ? 0u : A == B ? 1u : 2u; }

		/// <summary>Moves to the next row (SearchDirection 1, else the prior) matching "Field = value" or "Field LIKE 'x*'".</summary>
		public void Find(string Criteria, int SkipRecords, uint SearchDirection, object Start)
		{
			string[] Parts = Criteria.Split(new[] { '=' }, 2);
			bool Like = Parts.Length < 2;
			if (Like) Parts = System.Text.RegularExpressions.Regex.Split(Criteria, @"\s+like\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			int Col = FFields.FList.FindIndex(F => string.Equals(F.FName, Parts[0].Trim(), StringComparison.OrdinalIgnoreCase));
			string Value = Parts.Length > 1 ? Parts[1].Trim().Trim('\'', '#') : "";
			int Step = SearchDirection == 1 ? 1 : -1;
			for (int I = FPos + SkipRecords * Step; I >= 0 && I < FRows.Count; I += Step)
			{
				string V = Convert.ToString(FRows[I][Col], CultureInfo.InvariantCulture);
				if (Like ? V.StartsWith(Value.TrimEnd('*', '%'), StringComparison.OrdinalIgnoreCase) : V == Value) { FPos = I; return; }
			}
			FPos = Step > 0 ? FRows.Count : -1;
		}

		/// <summary>Saves the rows from the current one as tab-separated text (the ADTG and XML layouts are not produced).</summary>
		public void Save(string FileName, uint PersistFormat)
		{
			System.IO.File.WriteAllText(FileName, GetString(2, -1, "\t", "\r\n", ""));
		}

		/// <summary>The rows from the current one as text (adClipString).</summary>
		public string GetString(uint StringFormat, int NumRows, string ColumnDelimeter, string RowDelimeter, string NullExpr)
		{
			StringBuilder B = new StringBuilder();
			int N = 0;
			for (; FPos >= 0 && FPos < FRows.Count && (NumRows < 0 || N < NumRows); FPos++, N++)
			{
				for (int I = 0; I < FFields.Count; I++)
				{
					if (I > 0) B.Append(ColumnDelimeter);
					object V = FRows[FPos][I];
					B.Append(V is DBNull ? NullExpr : Convert.ToString(V, CultureInfo.InvariantCulture));
				}
				B.Append(RowDelimeter);
			}
			return B.ToString();
		}
	}
}
