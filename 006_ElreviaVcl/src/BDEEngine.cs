// Stand-in for the Borland Database Engine (the BDE unit's Dbi* calls that DBTables makes), over ADO.NET with
// PostgreSQL through Npgsql. Handles are numbers in a handle table: databases (a connection, its transaction and
// properties), statements (SQL, bound values, rows affected) and cursors (the rows a statement read). Aliases and
// drivers are the engine's configuration: driver POSTGRESQL with SERVER NAME, PORT, DATABASE NAME, USER NAME.
// The BDE types (in Unit1.cs and here) stay in this part, so the stand-in lives beside them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;
using Npgsql;

namespace Elrevia.Vcl
{
    public enum CBRType : uint { cbrUSEDEF, cbrCONTINUE, cbrABORT, cbrCHKINPUT, cbrYES, cbrNO, cbrPARTIAL, cbrSKIP, cbrRETRY }

    public enum CBType : uint { cbGENERAL, cbRESERVED1, cbRESERVED2, cbINPUTREQ, cbRESERVED4, cbRESERVED5, cbBATCHRESULT, cbRESERVED7, cbRESTRUCTURE, cbRESERVED9, cbRESERVED10, cbRESERVED11, cbRESERVED12, cbRESERVED13, cbRESERVED14, cbRESERVED15, cbRESERVED16, cbRESERVED17, cbTABLECHANGED, cbRESERVED19, cbCANCELQRY, cbSERVERCALL, cbRESERVED22, cbGENPROGRESS, cbDBASELOGIN, cbDELAYEDUPD, cbFIELDRECALC, cbTRACE, cbDBLOGIN, cbDETACHNOTIFY, cbNBROFCBS }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public partial struct DataSources
    {
        public string szDbName;
        public string szType;
    }

    public delegate void TFNTimerProc(IntPtr hWnd, uint uMsg, IntPtr idEvent, uint dwTime);

    /// <summary>BDE's database description (DBDesc).</summary>
    public partial struct DBDesc
    {
        public string szName, szText, szPhyName, szDbType;
    }

    /// <summary>BDE's transaction information (XInfo).</summary>
    public partial struct XInfo
    {
        public eXState exState;
        public eXILType eXIL;
        public ushort uNests;
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class BDE
    {
        public const ushort DBIERR_NONE = 0, DBIERR_EOF = 0x2202, DBIERR_INVALIDHNDL = 0x2106, DBIERR_OBJNOTFOUND = 0x2108,
            DBIERR_UNKNOWNDB = 0x2B03, DBIERR_INVALIDPASSWORD = 0x2902, DBIERR_CANTEXEC = 0x3B03, DBIERR_NOTSUPPORTED = 0x3E04,
            DBIERR_ACTIVETRAN = 0x2B04, DBIERR_NOACTIVETRAN = 0x2B05, DBIERR_INVALIDPARAM = 0x2102;

        internal sealed class DbHandle
        {
            public NpgsqlConnection Connection;
            public NpgsqlTransaction Transaction;
            public eXILType Isolation;
            public string Directory = "";
            public string DbType = "POSTGRESQL";
            public readonly Dictionary<int, object> Props = new Dictionary<int, object>();
        }

        internal sealed class StmtHandle
        {
            public DbHandle Db;
            public string SQL = "";
            public object[] Values = new object[0];
            public int RowsAffected = -1;
            public readonly Dictionary<int, object> Props = new Dictionary<int, object>();
            /// <summary>Receives the first row of the result (a stored procedure's output values).</summary>
            public Action<object[]> OnFirstRow;
        }

        internal sealed class CursorHandle
        {
            public readonly List<BDEFLDDesc> Fields = new List<BDEFLDDesc>();
            public readonly List<object[]> Rows = new List<object[]>();
            public readonly List<object> Records = new List<object>();
            public int Pos = -1;
        }

        static readonly Dictionary<IntPtr, object> Handles = new Dictionary<IntPtr, object>();
        static int FNextHandle = 1;
        /// <summary>The message of the last failed call, which DbiGetErrorString reports.</summary>
        [ThreadStatic] static string FLastError;

        /// <summary>Engine configuration: the installed drivers and their default parameters.</summary>
        internal static readonly Dictionary<string, TStringList> Drivers = new Dictionary<string, TStringList>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Engine configuration: aliases (name to driver and parameters).</summary>
        internal static readonly Dictionary<string, KeyValuePair<string, TStringList>> Aliases = new Dictionary<string, KeyValuePair<string, TStringList>>(StringComparer.OrdinalIgnoreCase);

        static BDE()
        {
            TStringList P = new TStringList();
            P.Add("SERVER NAME=127.0.0.1");
            P.Add("PORT=5432");
            P.Add("DATABASE NAME=");
            P.Add("USER NAME=");
            Drivers["POSTGRESQL"] = P;
        }

        internal static IntPtr NewHandle(object H)
        {
            lock (Handles) { IntPtr R = new IntPtr(FNextHandle++); Handles[R] = H; return R; }
        }

        public static T Get<T>(IntPtr H) where T : class
        {
            object O;
            lock (Handles) Handles.TryGetValue(H, out O);
            return O as T;
        }

        static void Free(ref IntPtr H) { lock (Handles) Handles.Remove(H); H = IntPtr.Zero; }

        static ushort Fail(ushort Code, string Message) { FLastError = Message; return Code; }

        static ushort Fail(Exception E)
        {
            FLastError = E is PostgresException ? ((PostgresException)E).MessageText : E.Message;
            return DBIERR_CANTEXEC;
        }

        public static string LastErrorMessage { get { return FLastError ?? ""; } }

        // ---- databases ----

        /// <summary>Opens the database of an alias (its driver's defaults overlaid with the alias parameters).</summary>
        public static ushort DbiOpenDatabase(string DbName, IntPtr DbType, DBIOpenMode OpenMode, DBIShareMode ShareMode, string Password,
            ushort NumOptParams, nint OptFldDesc, nint OptParams, out IntPtr hDb)
        {
            hDb = IntPtr.Zero;
            KeyValuePair<string, TStringList> Alias;
            if (!Aliases.TryGetValue(DbName ?? "", out Alias)) return Fail(DBIERR_UNKNOWNDB, "Unknown database: " + DbName);
            TStringList P = Alias.Value;
            NpgsqlConnectionStringBuilder B = new NpgsqlConnectionStringBuilder();
            string Server = P.get_Values("SERVER NAME");
            B.Host = string.IsNullOrEmpty(Server) ? "127.0.0.1" : Server;
            string Port = P.get_Values("PORT");
            if (!string.IsNullOrEmpty(Port)) B.Port = int.Parse(Port, CultureInfo.InvariantCulture);
            B.Database = P.get_Values("DATABASE NAME");
            B.Username = P.get_Values("USER NAME");
            B.Password = string.IsNullOrEmpty(Password) ? P.get_Values("PASSWORD") : Password;
            B.Pooling = false;
            DbHandle H = new DbHandle { DbType = Alias.Key };
            try
            {
                H.Connection = new NpgsqlConnection(B.ConnectionString);
                H.Connection.Open();
            }
            catch (Exception E)
            {
                if (H.Connection != null) H.Connection.Dispose();
                return E is PostgresException && ((PostgresException)E).SqlState == "28P01" ? Fail(DBIERR_INVALIDPASSWORD, ((PostgresException)E).MessageText) : Fail(E);
            }
            hDb = NewHandle(H);
            return DBIERR_NONE;
        }

        public static ushort DbiCloseDatabase(ref IntPtr hDb)
        {
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            if (H.Transaction != null) H.Transaction.Rollback();
            H.Connection.Dispose();
            Free(ref hDb);
            return DBIERR_NONE;
        }

        public static ushort DbiGetDatabaseDesc(string DbName, out DBDesc Desc)
        {
            Desc = default(DBDesc);
            KeyValuePair<string, TStringList> Alias;
            if (!Aliases.TryGetValue(DbName ?? "", out Alias)) return Fail(DBIERR_OBJNOTFOUND, "Alias not found: " + DbName);
            Desc.szName = DbName;
            Desc.szDbType = Alias.Key;
            Desc.szText = "";
            Desc.szPhyName = Alias.Value.get_Values("DATABASE NAME");
            return DBIERR_NONE;
        }

        public static ushort DbiGetDirectory(IntPtr hDb, LongBool Default, StringBuilder Dir)
        {
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            Dir.Clear().Append(H.Directory);
            return DBIERR_NONE;
        }

        public static ushort DbiSetDirectory(IntPtr hDb, string Dir)
        {
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            H.Directory = Dir ?? "";
            return DBIERR_NONE;
        }

        public static ushort DbiGetLdNameFromDb(IntPtr hDb, IntPtr hTable, StringBuilder LdName)
        {
            LdName.Clear().Append("ascii");
            return DBIERR_NONE;
        }

        public static ushort OsLdLoadBySymbName(string Name, ref nint hLocale) { hLocale = 1; return DBIERR_NONE; }
        public static ushort OsLdUnloadObj(ref nint hLocale) { hLocale = 0; return DBIERR_NONE; }

        public static ushort DbiGetObjFromObj(IntPtr hObj, DBIOBJType eObjType, out IntPtr hObjOut)
        {
            hObjOut = hObj;
            return Get<object>(hObj) == null ? DBIERR_INVALIDHNDL : DBIERR_NONE;
        }

        public static ushort DbiSchemaCacheFlush(IntPtr hDb, string TableName) { return DBIERR_NONE; }

        // ---- properties ----

        public static ushort DbiSetProp(IntPtr hObj, int iProp, int iPropValue)
        {
            DbHandle D = Get<DbHandle>(hObj);
            StmtHandle S = Get<StmtHandle>(hObj);
            if (D == null && S == null) return DBIERR_INVALIDHNDL;
            (D != null ? D.Props : S.Props)[iProp] = iPropValue;
            return DBIERR_NONE;
        }

        static ushort GetProp(IntPtr hObj, int iProp, out object Value)
        {
            Value = null;
            DbHandle D = Get<DbHandle>(hObj);
            StmtHandle S = Get<StmtHandle>(hObj);
            if (D == null && S == null) return DBIERR_INVALIDHNDL;
            if (S != null && iProp == 0x00060014) { Value = S.RowsAffected; return DBIERR_NONE; }
            if (D != null && iProp == 0x00040002) { Value = D.DbType; return DBIERR_NONE; }
            if (!(D != null ? D.Props : S.Props).TryGetValue(iProp, out Value)) return Fail(DBIERR_NOTSUPPORTED, "Property not supported");
            return DBIERR_NONE;
        }

        public static ushort DbiGetProp(IntPtr hObj, int iProp, out int Value, ushort iMaxLen, out ushort iLen)
        {
            object V;
            ushort R = GetProp(hObj, iProp, out V);
            Value = V == null ? 0 : Convert.ToInt32(V);
            iLen = 4;
            return R;
        }

        public static ushort DbiGetProp(IntPtr hObj, int iProp, out LongBool Value, ushort iMaxLen, out ushort iLen)
        {
            object V;
            ushort R = GetProp(hObj, iProp, out V);
            Value = V != null && Convert.ToInt32(V) != 0;
            iLen = 4;
            return R;
        }

        public static ushort DbiGetProp(IntPtr hObj, int iProp, StringBuilder Value, ushort iMaxLen, out ushort iLen)
        {
            object V;
            ushort R = GetProp(hObj, iProp, out V);
            Value.Clear().Append(Convert.ToString(V));
            iLen = (ushort)Value.Length;
            return R;
        }

        // ---- transactions ----

        public static ushort DbiBeginTran(IntPtr hDb, eXILType eXIL, out IntPtr hXact)
        {
            hXact = IntPtr.Zero;
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            if (H.Transaction != null) return Fail(DBIERR_ACTIVETRAN, "A user transaction is already in progress");
            try
            {
                H.Transaction = H.Connection.BeginTransaction(eXIL == eXILType.xilREPEATABLEREAD ? System.Data.IsolationLevel.RepeatableRead :
                    eXIL == eXILType.xilDIRTYREAD ? System.Data.IsolationLevel.ReadUncommitted : System.Data.IsolationLevel.ReadCommitted);
            }
            catch (Exception E) { return Fail(E); }
            H.Isolation = eXIL;
            hXact = hDb;
            return DBIERR_NONE;
        }

        public static ushort DbiEndTran(IntPtr hDb, IntPtr hXact, eXEnd eEnd)
        {
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            if (H.Transaction == null) return Fail(DBIERR_NOACTIVETRAN, "No user transaction is currently in progress");
            try
            {
                if (eEnd == eXEnd.xendCOMMIT || eEnd == eXEnd.xendCOMMITKEEP) H.Transaction.Commit(); else H.Transaction.Rollback();
            }
            catch (Exception E) { return Fail(E); }
            finally
            {
                H.Transaction.Dispose();
                H.Transaction = null;
            }
            return DBIERR_NONE;
        }

        public static ushort DbiGetTranInfo(IntPtr hDb, IntPtr hXact, out XInfo Info)
        {
            Info = default(XInfo);
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            Info.exState = H.Transaction != null ? eXState.xsACTIVE : eXState.xsINACTIVE;
            Info.eXIL = H.Isolation;
            Info.uNests = (ushort)(H.Transaction != null ? 1 : 0);
            return DBIERR_NONE;
        }

        // ---- statements ----

        public static ushort DbiQAlloc(IntPtr hDb, DBIQryLang eQryLang, out IntPtr hStmt)
        {
            hStmt = IntPtr.Zero;
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            hStmt = NewHandle(new StmtHandle { Db = H });
            return DBIERR_NONE;
        }

        public static ushort DbiQPrepare(IntPtr hStmt, string Query)
        {
            StmtHandle S = Get<StmtHandle>(hStmt);
            if (S == null) return DBIERR_INVALIDHNDL;
            S.SQL = Query ?? "";
            return DBIERR_NONE;
        }

        /// <summary>Binds the statement's '?' markers to Values, in order.</summary>
        public static ushort DbiQSetParams(IntPtr hStmt, object[] Values)
        {
            StmtHandle S = Get<StmtHandle>(hStmt);
            if (S == null) return DBIERR_INVALIDHNDL;
            S.Values = Values ?? new object[0];
            return DBIERR_NONE;
        }

        public static ushort DbiQFree(ref IntPtr hStmt)
        {
            if (Get<StmtHandle>(hStmt) == null) return DBIERR_INVALIDHNDL;
            Free(ref hStmt);
            return DBIERR_NONE;
        }

        public static ushort DbiQExec(IntPtr hStmt)
        {
            IntPtr Cursor;
            ushort R = DbiQExec(hStmt, out Cursor);
            if (Cursor != IntPtr.Zero) DbiCloseCursor(ref Cursor);
            return R;
        }

        /// <summary>Runs the statement; a cursor over its rows when it returns any.</summary>
        public static ushort DbiQExec(IntPtr hStmt, out IntPtr hCur)
        {
            hCur = IntPtr.Zero;
            StmtHandle S = Get<StmtHandle>(hStmt);
            if (S == null) return DBIERR_INVALIDHNDL;
            CursorHandle C;
            int Affected;
            ushort R = Run(S.Db, S.SQL, S.Values, out C, out Affected);
            S.RowsAffected = Affected;
            if (R == DBIERR_NONE && S.OnFirstRow != null) S.OnFirstRow(C != null && C.Rows.Count > 0 ? C.Rows[0] : null);
            if (C != null) hCur = NewHandle(C);
            return R;
        }

        public static ushort DbiQExecDirect(IntPtr hDb, DBIQryLang eQryLang, string Query, out IntPtr hCur)
        {
            hCur = IntPtr.Zero;
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            CursorHandle C;
            int Affected;
            ushort R = Run(H, Query, new object[0], out C, out Affected);
            if (C != null) hCur = NewHandle(C);
            return R;
        }

        static string NumberMarkers(string SQL)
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
                    B.Append(SQL, I, global::System.Math.Min(J + 1, SQL.Length) - I);
                    I = J;
                }
                else if (C == '?') B.Append("@p").Append(++Count);
                else B.Append(C);
            }
            return B.ToString();
        }

        /// <summary>The BDE field type (fldZSTRING...) and size of a server column.</summary>
        static BDEFLDDesc Describe(ushort Num, string Name, Type T)
        {
            BDEFLDDesc D = new BDEFLDDesc { iFldNum = Num, szName = Name };
            if (T == typeof(short)) { D.iFldType = 6; D.iLen = 2; }
            else if (T == typeof(int)) { D.iFldType = 7; D.iLen = 4; }
            else if (T == typeof(long)) { D.iFldType = 19; D.iLen = 8; }
            else if (T == typeof(bool)) { D.iFldType = 4; D.iLen = 2; }
            else if (T == typeof(float) || T == typeof(double)) { D.iFldType = 8; D.iLen = 8; }
            else if (T == typeof(decimal)) { D.iFldType = 5; D.iUnits1 = 32; D.iUnits2 = 8; D.iLen = 34; }
            else if (T == typeof(DateTime)) { D.iFldType = 11; D.iLen = 8; }
            else if (T == typeof(TimeSpan)) { D.iFldType = 10; D.iLen = 4; }
            else if (T == typeof(byte[])) { D.iFldType = 12; D.iSubType = 21; }
            else { D.iFldType = 1; }
            return D;
        }

        static ushort Run(DbHandle H, string SQL, object[] Values, out CursorHandle Cursor, out int Affected)
        {
            Cursor = null;
            Affected = -1;
            try
            {
                using (NpgsqlCommand C = H.Connection.CreateCommand())
                {
                    C.Transaction = H.Transaction;
                    C.CommandText = NumberMarkers(SQL);
                    for (int I = 0; I < Values.Length; I++) C.Parameters.AddWithValue("p" + (I + 1), Values[I] ?? DBNull.Value);
                    using (NpgsqlDataReader R = C.ExecuteReader())
                    {
                        if (R.FieldCount > 0)
                        {
                            Cursor = new CursorHandle();
                            for (int I = 0; I < R.FieldCount; I++) Cursor.Fields.Add(Describe((ushort)(I + 1), R.GetName(I), R.GetFieldType(I)));
                            while (R.Read())
                            {
                                object[] Row = new object[R.FieldCount];
                                for (int I = 0; I < R.FieldCount; I++) { object V = R.GetValue(I); Row[I] = V is DBNull ? null : V; }
                                Cursor.Rows.Add(Row);
                            }
                            for (int I = 0; I < Cursor.Fields.Count; I++)
                            {
                                BDEFLDDesc D = Cursor.Fields[I];
                                if (D.iFldType != 1) continue;
                                int Max = 1;
                                foreach (object[] Row in Cursor.Rows) if (Row[I] != null) Max = global::System.Math.Max(Max, Convert.ToString(Row[I], CultureInfo.InvariantCulture).Length);
                                D.iUnits1 = (short)global::System.Math.Min(Max, 8192);
                                D.iLen = (ushort)(D.iUnits1 + 1);
                                Cursor.Fields[I] = D;
                            }
                        }
                        while (R.NextResult()) { }
                        Affected = R.RecordsAffected;
                    }
                }
            }
            catch (Exception E) { return Fail(E); }
            return DBIERR_NONE;
        }

        // ---- cursors ----

        public static ushort DbiCloseCursor(ref IntPtr hCursor)
        {
            if (Get<CursorHandle>(hCursor) == null) return DBIERR_INVALIDHNDL;
            Free(ref hCursor);
            return DBIERR_NONE;
        }

        internal static CursorHandle Cursor(IntPtr hCursor) { return Get<CursorHandle>(hCursor); }

        /// <summary>The parameters of a stored procedure (function): inputs in order, then a RET parameter for a function's value.</summary>
        public static ushort DbiOpenSPParamList(IntPtr hDb, string SPName, bool bPhyTypes, uint uOverload, out IntPtr hCur)
        {
            hCur = IntPtr.Zero;
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            CursorHandle C = new CursorHandle();
            try
            {
                using (NpgsqlCommand Cmd = H.Connection.CreateCommand())
                {
                    Cmd.Transaction = H.Transaction;
                    Cmd.CommandText = "select coalesce(p.parameter_name, '')::text, p.parameter_mode::text, p.data_type::text from information_schema.routines r " +
                        "join information_schema.parameters p on p.specific_schema = r.specific_schema and p.specific_name = r.specific_name " +
                        "where r.routine_name = @n order by p.ordinal_position";
                    Cmd.Parameters.AddWithValue("n", SPName);
                    using (NpgsqlDataReader R = Cmd.ExecuteReader())
                        while (R.Read())
                            C.Records.Add(new BDESPParamDesc { uParamNum = (ushort)(C.Records.Count + 1), szName = R.GetString(0),
                                eParamType = R.GetString(1) == "OUT" ? STMTParamType.paramOUT : R.GetString(1) == "INOUT" ? STMTParamType.paramINOUT : STMTParamType.paramIN,
                                uFldType = FieldTypeOfName(R.GetString(2)) });
                    Cmd.CommandText = "select data_type::text from information_schema.routines where routine_name = @n and routine_type = 'FUNCTION' and data_type not in ('record', 'void')";
                    object Ret = Cmd.ExecuteScalar();
                    if (Ret != null && !C.Records.Exists(P => ((BDESPParamDesc)P).eParamType != STMTParamType.paramIN))
                        C.Records.Add(new BDESPParamDesc { uParamNum = 0, szName = "Result", eParamType = STMTParamType.paramRET, uFldType = FieldTypeOfName((string)Ret) });
                }
            }
            catch (Exception E) { return Fail(E); }
            hCur = NewHandle(C);
            return DBIERR_NONE;
        }

        static ushort FieldTypeOfName(string TypeName)
        {
            switch ((TypeName ?? "").ToLowerInvariant())
            {
                case "smallint": return 6;
                case "integer": return 7;
                case "bigint": return 19;
                case "boolean": return 4;
                case "real": case "double precision": return 8;
                case "numeric": return 5;
                case "date": return 2;
                case "time without time zone": return 10;
                case "timestamp without time zone": case "timestamp with time zone": return 11;
                case "bytea": return 12;
                default: return 1;
            }
        }

        public static ushort DbiGetNextRecord(IntPtr hCursor, DBILockType eLock, out BDESPParamDesc Rec, IntPtr RecProps)
        {
            Rec = default(BDESPParamDesc);
            CursorHandle C = Get<CursorHandle>(hCursor);
            if (C == null) return DBIERR_INVALIDHNDL;
            if (C.Pos + 1 >= C.Records.Count) return DBIERR_EOF;
            Rec = (BDESPParamDesc)C.Records[++C.Pos];
            return DBIERR_NONE;
        }

        /// <summary>The table names of a database, or the column names of one table.</summary>
        internal static ushort GetNames(IntPtr hDb, string TableName, List<string> Names)
        {
            DbHandle H = Get<DbHandle>(hDb);
            if (H == null) return DBIERR_INVALIDHNDL;
            try
            {
                using (NpgsqlCommand C = H.Connection.CreateCommand())
                {
                    C.Transaction = H.Transaction;
                    if (string.IsNullOrEmpty(TableName))
                        C.CommandText = "select table_name::text from information_schema.tables where table_schema = current_schema() order by 1";
                    else
                    {
                        C.CommandText = "select column_name::text from information_schema.columns where table_schema = current_schema() and table_name = @t order by ordinal_position";
                        C.Parameters.AddWithValue("t", TableName);
                    }
                    using (NpgsqlDataReader R = C.ExecuteReader()) while (R.Read()) Names.Add(R.GetString(0));
                }
            }
            catch (Exception E) { return Fail(E); }
            return DBIERR_NONE;
        }
    }
}
