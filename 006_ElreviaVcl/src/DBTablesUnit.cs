// The DBTables unit's classes and routines that the translated files name and do not hold: TSession, TBDEDataSet and
// TDBDataSet (data sets over a BDE cursor), TTable, TDataSetUpdateObject, EDBEngineError, the DBTables routines
// (Check, SetQueryParams, properties, OEM/ANSI) and the BDEConst messages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>An error the database engine reported: its code and message.</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class EDBEngineError : EDatabaseError
    {
        internal ushort FErrorCode;
        public EDBEngineError(ushort ErrorCode, string Message) : base(Message) { FErrorCode = ErrorCode; }
        public ushort ErrorCode { get { return FErrorCode; } }
    }

    /// <summary>TSession: the engine session that owns the databases and the session aliases.</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TSession : TComponent
    {
        internal readonly List<TDatabase> FDatabases = new List<TDatabase>();
        internal string FSessionName = "Default";
        internal TConfigMode FConfigMode = TConfigMode.cfmVirtual | TConfigMode.cfmPersistent;
        internal TTraceFlags FTraceFlags;
        internal nint FLocale = 1;
        internal IntPtr FHandle = new IntPtr(1);
        internal bool FActive = true;
        internal readonly object FLock = new object();

        public TSession(Component AOwner) : base(AOwner) { }

        public string SessionName { get { return FSessionName; } set { FSessionName = value ?? ""; } }
        public TConfigMode ConfigMode { get { return FConfigMode; } set { FConfigMode = value; } }
        public nint Locale { get { return FLocale; } }
        public IntPtr Handle { get { return FHandle; } }
        public bool Active { get { return FActive; } set { FActive = value; } }

        internal void LockSession() { System.Threading.Monitor.Enter(FLock); }
        internal void UnlockSession() { System.Threading.Monitor.Exit(FLock); }
        internal void AddDatabase(TDatabase Value) { FDatabases.Add(Value); DBNotification(TDatabaseEvent.dbAdd, Value); }
        internal void RemoveDatabase(TDatabase Value) { FDatabases.Remove(Value); DBNotification(TDatabaseEvent.dbRemove, Value); }
        internal void DBNotification(TDatabaseEvent DBEvent, object Param) { }
        internal void LoadSMClient(bool DesignTime) { }
        internal bool GetPassword() { return false; }

        public TDatabase FindDatabase(string DatabaseName)
        {
            foreach (TDatabase D in FDatabases) if (string.Equals(D.DatabaseName, DatabaseName, StringComparison.OrdinalIgnoreCase)) return D;
            return null;
        }

        internal IntPtr FindDatabaseHandle(string DatabaseName)
        {
            foreach (TDatabase D in FDatabases)
                if (D.HandleShared && D.Handle != IntPtr.Zero && string.Equals(D.DatabaseName, DatabaseName, StringComparison.OrdinalIgnoreCase)) return D.Handle;
            return IntPtr.Zero;
        }

        internal void CloseDatabaseHandle(TDatabase Database) { }

        /// <summary>The database of that name, opened (a temporary one on the alias when none exists).</summary>
        public TDatabase OpenDatabase(string DatabaseName)
        {
            TDatabase D = FindDatabase(DatabaseName);
            if (D == null)
            {
                D = new TDatabase(this);
                D.DatabaseName = DatabaseName;
                D.FTemporary = true;
            }
            D.Open();
            D.FRefCount++;
            return D;
        }

        public void CloseDatabase(TDatabase Database)
        {
            if (Database == null) return;
            if (Database.FRefCount > 0) Database.FRefCount--;
            if (Database.FRefCount == 0 && !Database.KeepConnection) Database.Close();
        }

        public void GetAliasParams(string AliasName, TStrings List)
        {
            List.Clear();
            KeyValuePair<string, TStringList> A;
            if (BDE.Aliases.TryGetValue(AliasName, out A)) List.AddStrings(A.Value);
        }

        public void GetDriverParams(string DriverName, TStrings List)
        {
            List.Clear();
            TStringList P;
            if (BDE.Drivers.TryGetValue(DriverName, out P)) List.AddStrings(P);
            else Db.DatabaseErrorFmt("Driver not found: %s", new object[] { DriverName }, this);
        }

        internal void InternalAddAlias(string Name, string Driver, TStrings List, TConfigMode CfgMode, bool RestoreMode)
        {
            TStringList P = new TStringList();
            P.AddStrings(List);
            BDE.Aliases[Name] = new KeyValuePair<string, TStringList>(Driver, P);
        }

        internal void InternalDeleteAlias(string Name, TConfigMode CfgMode, bool RestoreMode) { BDE.Aliases.Remove(Name); }

        public void GetTableNames(string DatabaseName, string Pattern, bool Extensions, bool SystemTables, TStrings List)
        {
            TDatabase D = OpenDatabase(DatabaseName);
            try { GetNames(D, "", List); }
            finally { CloseDatabase(D); }
        }

        static void GetNames(TDatabase D, string TableName, TStrings List)
        {
            List<string> Names = new List<string>();
            DBTables.Check(BDE.GetNames(D.Handle, TableName, Names));
            List.BeginUpdate();
            try { List.Clear(); foreach (string N in Names) List.Add(N); }
            finally { List.EndUpdate(); }
        }

        public void GetFieldNames(string DatabaseName, string TableName, TStrings List)
        {
            TDatabase D = OpenDatabase(DatabaseName);
            try { GetNames(D, TableName, List); }
            finally { CloseDatabase(D); }
        }
    }

    /// <summary>The object that applies cached updates (TUpdateSQL...).</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public abstract partial class TDataSetUpdateObject : TComponent
    {
        protected TDataSetUpdateObject(Component AOwner) : base(AOwner) { }
        protected internal abstract TDataSet GetDataSet();
        protected internal abstract void SetDataSet(TDataSet ADataSet);
        protected internal abstract void Apply(TUpdateKind UpdateKind);
        public TDataSet DataSet { get { return GetDataSet(); } set { SetDataSet(value); } }
    }

    /// <summary>TBDEDataSet: a data set over an engine cursor; each record buffer holds its row number.</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TBDEDataSet : TDataSet
    {
        const int BufferSize = 8;
        internal IntPtr FHandle;
        internal int FCurrent;
        internal TDataSetUpdateObject FUpdateObject;
        internal TUpdateMode FUpdateMode;
        internal bool FCachedUpdates;

        public TBDEDataSet(Component AOwner) : base(AOwner) { }

        public IntPtr Handle { get { return FHandle; } }
        public TDataSetUpdateObject UpdateObject { get { return FUpdateObject; } set { FUpdateObject = value; } }
        public TUpdateMode UpdateMode { get { return FUpdateMode; } set { FUpdateMode = value; } }
        public bool CachedUpdates { get { return FCachedUpdates; } set { FCachedUpdates = value; } }
        public new TCheckConstraints Constraints { get { return base.Constraints; } set { base.Constraints.Assign(value); } }
        public virtual nint Locale { get { return 1; } }

        protected internal bool ConstraintsStored() { return base.Constraints.Count > 0; }

        void CheckCachedUpdateMode() { if (!FCachedUpdates) Db.DatabaseError(DBTables.SNoCachedUpdates, this); }

        /// <summary>Applies the cached changes: the data set is read-only, so none are pending.</summary>
        public void ApplyUpdates() { CheckCachedUpdateMode(); }
        public void CommitUpdates() { CheckCachedUpdateMode(); }
        public void CancelUpdates() { CheckCachedUpdateMode(); }

        protected internal virtual IntPtr CreateHandle() { return IntPtr.Zero; }
        protected internal virtual void DestroyHandle() { BDE.DbiCloseCursor(ref FHandle); }
        protected internal virtual bool ForceUpdateCallback() { return FUpdateObject != null; }

        /// <summary>True when the call succeeded; an engine error is raised.</summary>
        protected internal bool CheckOpen(ushort Status)
        {
            if (Status == 0) return true;
            DBTables.Check(Status);
            return false;
        }

        protected internal override void OpenCursor(bool InfoQuery)
        {
            if (FHandle == IntPtr.Zero) FHandle = CreateHandle();
            if (FHandle == IntPtr.Zero) Db.DatabaseError(DBTables.SHandleError, this);
            base.OpenCursor(InfoQuery);
        }

        protected internal override void CloseCursor()
        {
            base.CloseCursor();
            if (FHandle != IntPtr.Zero) DestroyHandle();
        }

        protected internal override void InternalOpen()
        {
            FieldDefs.Update();
            if (DefaultFields) CreateFields();
            BindFields(true);
            FCurrent = 0;
        }

        protected internal override void InternalClose()
        {
            BindFields(false);
            if (DefaultFields) DestroyFields();
        }

        protected internal override bool IsCursorOpen() { return FHandle != IntPtr.Zero; }

        protected internal override void InternalInitFieldDefs()
        {
            FieldDefs.Clear();
            BDE.CursorHandle C = BDE.Cursor(FHandle);
            if (C == null) return;
            foreach (BDEFLDDesc F in C.Fields)
            {
                TFieldDef D = FieldDefs.AddFieldDef();
                D.Name = F.szName;
                TFieldType T = F.iFldType < DBTables.DataTypeMap.Length ? DBTables.DataTypeMap[F.iFldType] : TFieldType.ftUnknown;
                if (F.iFldType == 12) T = TFieldType.ftBlob;
                D.DataType = T;
                if (T == TFieldType.ftString) D.Size = F.iUnits1;
                if (T == TFieldType.ftBCD) { D.Size = F.iUnits2; D.Precision = F.iUnits1; T = TFieldType.ftFMTBcd; D.DataType = T; }
            }
        }

        protected internal override IntPtr AllocRecordBuffer() { return DBPlatform.TPlatformValueBuffer.CreateValueBuffer(BufferSize); }
        protected internal override void FreeRecordBuffer(ref IntPtr Buffer) { DBPlatform.TPlatformValueBuffer.Free(Buffer); Buffer = IntPtr.Zero; }
        protected internal override ushort GetRecordSize() { return BufferSize; }

        protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            BDE.CursorHandle C = BDE.Cursor(FHandle);
            int Count = C == null ? 0 : C.Rows.Count;
            int Row = GetMode == TGetMode.gmNext ? FCurrent + 1 : GetMode == TGetMode.gmPrior ? FCurrent - 1 : FCurrent;
            if (Row > Count) { FCurrent = Count + 1; return TGetResult.grEOF; }
            if (Row < 1) { FCurrent = 0; return TGetResult.grBOF; }
            FCurrent = Row;
            Marshal.WriteInt32(Buffer, Row);
            Marshal.WriteInt32(Buffer, 4, (int)TBookmarkFlag.bfCurrent);
            return TGetResult.grOK;
        }

        protected internal override void InternalFirst() { FCurrent = 0; }
        protected internal override void InternalLast() { BDE.CursorHandle C = BDE.Cursor(FHandle); FCurrent = (C == null ? 0 : C.Rows.Count) + 1; }
        protected internal override void InternalSetToRecord(IntPtr Buffer) { FCurrent = Marshal.ReadInt32(Buffer); }
        protected internal override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return (TBookmarkFlag)Marshal.ReadInt32(Buffer, 4); }
        protected internal override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { Marshal.WriteInt32(Buffer, 4, (int)Value); }
        protected internal override int GetRecordCount() { BDE.CursorHandle C = BDE.Cursor(FHandle); return C == null ? 0 : C.Rows.Count; }
        protected internal override bool GetCanModify() { return false; }

        internal object CurrentValue(TField Field)
        {
            IntPtr Rec = ActiveBuffer();
            BDE.CursorHandle C = BDE.Cursor(FHandle);
            if (Rec == IntPtr.Zero || IsEmpty() || C == null || Field.FieldNo < 1) return null;
            return C.Rows[Marshal.ReadInt32(Rec) - 1][Field.FieldNo - 1];
        }

        public override bool GetFieldData(TField Field, IntPtr Buffer)
        {
            object V = CurrentValue(Field);
            if (V is TimeSpan) V = new TDateTime(((TimeSpan)V).TotalDays);
            return DBPlatform.TPlatformValueBuffer.PutValue(Field, V, Buffer);
        }

        public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
        {
            TMemoryStream S = new TMemoryStream();
            object V = CurrentValue(Field);
            byte[] B = V as byte[] ?? (V == null ? new byte[0] : Encoding.Default.GetBytes(Convert.ToString(V)));
            S.Write(B, 0, B.Length);
            S.Position = 0;
            return S;
        }
    }

    /// <summary>TDBDataSet: a BDE data set bound to a named database of a session.</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TDBDataSet : TBDEDataSet
    {
        internal TDatabase FDatabase;
        internal string FDatabaseName = "", FSessionName = "";

        public TDBDataSet(Component AOwner) : base(AOwner) { }

        public string DatabaseName { get { return FDatabaseName; } set { CheckInactive(); FDatabaseName = value ?? ""; } }
        public string SessionName { get { return FSessionName; } set { CheckInactive(); FSessionName = value ?? ""; } }
        public TDatabase Database { get { return FDatabase; } }
        public TSession DBSession { get { return FDatabase != null ? FDatabase.Session : DBTables.DefaultSession(); } }
        public override nint Locale { get { return FDatabase != null ? FDatabase.Locale : DBTables.DefaultSession().Locale; } }
        public nint DBLocale { get { return Locale; } }

        /// <summary>The handle of the opened database (the database is opened on first use).</summary>
        public IntPtr DBHandle
        {
            get
            {
                if (FDatabase == null) OpenDatabase();
                return FDatabase.Handle;
            }
        }

        protected internal void OpenDatabase()
        {
            if (FDatabase != null) return;
            TSession S = DBTables.DefaultSession();
            FDatabase = S.OpenDatabase(FDatabaseName);
            FDatabase.RegisterClient(this, null);
        }

        protected internal void CloseDatabase()
        {
            if (FDatabase == null) return;
            TDatabase D = FDatabase;
            FDatabase = null;
            D.UnRegisterClient(this);
            D.Session.CloseDatabase(D);
        }

        protected internal override void OpenCursor(bool InfoQuery)
        {
            OpenDatabase();
            base.OpenCursor(InfoQuery);
        }

        protected internal override void CloseCursor()
        {
            base.CloseCursor();
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                base.Destroy();
                CloseDatabase();
            }
        }
    }

    /// <summary>TTable: all rows of one table.</summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TTable : TDBDataSet
    {
        internal string FTableName = "";
        public TTable(Component AOwner) : base(AOwner) { FIndexDefs = new TIndexDefs(this); }
        public string TableName { get { return FTableName; } set { CheckInactive(); FTableName = value ?? ""; } }
        internal readonly TIndexDefs FIndexDefs;
        public TIndexDefs IndexDefs { get { return FIndexDefs; } }

        /// <summary>dBASE index files: a server table has none.</summary>
        public void OpenIndexFile(string IndexName) { Db.DatabaseErrorFmt("Index file %s is not supported by this database", new object[] { IndexName }, this); }
        public void CloseIndexFile(string IndexFileName) { Db.DatabaseErrorFmt("Index file %s is not supported by this database", new object[] { IndexFileName }, this); }

        protected internal override IntPtr CreateHandle()
        {
            IntPtr Cursor;
            DBTables.Check(BDE.DbiQExecDirect(DBHandle, DBIQryLang.qrylangSQL, "select * from " + FTableName, out Cursor));
            return Cursor;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class BDEConst
    {
        public const string SEmptySQLStatement = "No SQL statement available";
        public const string SResultName = "Result";
        public const string STruncationError = "Parameter '%s' truncated on output";
        public const string SDatabaseClosed = "Cannot perform this operation on a closed database";
        public const string SDatabaseHandleSet = "Database handle owned by a different session";
        public const string SDatabaseNameMissing = "Database name missing";
        public const string SDatabaseOpen = "Cannot perform this operation on an open database";
        public const string SDuplicateDatabaseName = "Duplicate database name '%s'";
        public const string SLocalTransDirty = "The transaction isolation level must be dirty read for local databases";
        public const string SLoginError = "Cannot connect to database '%s'";
        public const string SUpdateWrongDB = "Cannot update, %s is not owned by %s";
    }

    public sealed partial class DBTables
    {
        public const string SHandleError = "Error creating cursor handle";
        public const string SNoCachedUpdates = "Not in cached update mode";
        static TSession FDefaultSession;

        /// <summary>The open modes and share modes of TDatabase.ReadOnly / Exclusive.</summary>
        public static readonly uint[] OpenModes = { 0, 1 };
        public static readonly DBIShareMode[] ShareModes = { 0, (DBIShareMode)1 };
        /// <summary>The live-result statement property values (canned / live).</summary>
        public static readonly int[] DataType = { 0, 1 };
        /// <summary>BDE field types (fldZSTRING = 1 ...) to VCL field types.</summary>
        public static readonly TFieldType[] DataTypeMap = {
            TFieldType.ftUnknown, TFieldType.ftString, TFieldType.ftDate, TFieldType.ftBlob, TFieldType.ftBoolean, TFieldType.ftBCD,
            TFieldType.ftSmallint, TFieldType.ftInteger, TFieldType.ftFloat, TFieldType.ftFloat, TFieldType.ftTime, TFieldType.ftDateTime,
            TFieldType.ftBytes, TFieldType.ftVarBytes, TFieldType.ftUnknown, TFieldType.ftUnknown, TFieldType.ftUnknown,
            TFieldType.ftUnknown, TFieldType.ftUnknown, TFieldType.ftLargeint };
        public static readonly TFieldType[] BlobTypeMap = {
            TFieldType.ftMemo, TFieldType.ftBlob, TFieldType.ftFmtMemo, TFieldType.ftParadoxOle, TFieldType.ftGraphic,
            TFieldType.ftDBaseOle, TFieldType.ftTypedBinary };
        public static readonly TBDEBuffers BDEBuffers = new TBDEBuffers();
        public static readonly TSessionList Sessions = new TSessionList();

        public static TSession DefaultSession()
        {
            if (FDefaultSession == null) FDefaultSession = new TSession(null);
            return FDefaultSession;
        }

        /// <summary>Raises the engine error of a failed call.</summary>
        public static void Check(ushort Status)
        {
            if (Status != 0) DbiError(Status);
        }

        public static void DbiError(ushort ErrorCode)
        {
            throw new EDBEngineError(ErrorCode, BDE.LastErrorMessage == "" ? string.Format("BDE error ${0:X4}", ErrorCode) : BDE.LastErrorMessage);
        }

        public static void SetBoolProp(IntPtr Handle, int PropName, LongBool Value) { Check(BDE.DbiSetProp(Handle, PropName, Value ? 1 : 0)); }

        public static int GetIntProp(IntPtr Handle, int PropName)
        {
            int V;
            ushort L;
            Check(BDE.DbiGetProp(Handle, PropName, out V, 4, out L));
            return V;
        }

        /// <summary>Binds the parameter values of a query to its statement, in order.</summary>
        public static void SetQueryParams(object Sender, IntPtr StmtHandle, TParams Params)
        {
            object[] Values = new object[Params.Count];
            for (int I = 0; I < Params.Count; I++)
            {
                TParam P = Params.get_Items(I);
                object V = P.IsNull ? null : P.Value;
                if (V is TDateTime) V = ((TDateTime)V).ToDateTime();
                if (V is Currency) V = ((Currency)V).Value;
                Values[I] = V;
            }
            Check(BDE.DbiQSetParams(StmtHandle, Values));
        }

        public static int GetParamDataSize(TParam Param) { return Param.GetDataSize(); }

        public static string StrToOem(string S) { return S ?? ""; }
        public static string AnsiToNative(nint Locale, string AnsiStr, int MaxLen) { AnsiStr = AnsiStr ?? ""; return AnsiStr.Length > MaxLen ? AnsiStr.Substring(0, MaxLen) : AnsiStr; }
        public static void NativeToAnsi(nint Locale, string NativeStr, ref string AnsiStr) { AnsiStr = NativeStr ?? ""; }
        public static void NativeToAnsiBuf(nint Locale, IntPtr Source, IntPtr Dest, int Len) { }
        public static bool IsDirectory(string DatabaseName) { return !string.IsNullOrEmpty(DatabaseName) && (DatabaseName.IndexOf('\\') >= 0 || DatabaseName.IndexOf('/') >= 0) && System.IO.Directory.Exists(DatabaseName); }
    }
}
