/*
 * Wraps one DBX driver connection: DoConnect builds a property list, either from the named
 * connection in a registry file or from Params and the driver settings, asks a connection factory
 * for the TDBXConnection and copies driver capabilities from its metadata, while DoDisconnect
 * closes datasets and frees it. Transactions are kept as a linked stack of TTransactionItem
 * records, pushed by BeginTransaction and StartTransaction and popped by Commit, Rollback and the
 * FreeAndNil variants, with FTransactionCount kept alongside. The name lookups for tables, fields,
 * indexes, procedures, packages and schemas all go through OpenSchema, which opens a temporary
 * schema dataset with OpenSchemaTable and must release it with FreeSchemaTable so the select
 * counter stays balanced. ExecuteDirect and GetConnectionForStatement compare that counter with
 * MaxStmtsPerConn to decide when a statement runs on a clone made by CloneConnection. Registered
 * TSQLMonitor objects are told about connects, clones and teardown.
 */
namespace Elrevia.Vcl {
    using Elrevia.Data;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.SqlExpr")]
    public partial class TSQLConnection : TCustomConnection
    {
        
        /// <summary>
        /// Open select statements counted against the per-connection limit. OpenSchemaTable and
        /// ExecuteDirect raise it, FreeSchemaTable and ExecuteDirect lower it, and disconnect zeroes it.
        /// </summary>
        internal uint FSelectStatements;
        
        internal uint FActiveStatements;
        
        /// <summary>
        /// The constructor sets this to true. While it is true, GetConnectionForStatement may hand
        /// a statement to a clone once the select limit is reached and no transaction is open.
        /// </summary>
        internal bool FAutoClone;
        
        /// <summary>
        /// The uncloned connection a clone was made from. CloneConnection always stores the root,
        /// so a clone of a clone still points at the first connection, and ClearMonitors hands
        /// monitors back to it.
        /// </summary>
        internal TSQLConnection FCloneParent;
        
        /// <summary>
        /// Lifecycle state. DoConnect moves it from Connecting to Open, Execute sets Executing for
        /// the length of the call and then Open, and DoDisconnect moves it from Disconnecting to
        /// Closed. GetConnected reads it to decide the value of Connected.
        /// </summary>
        internal TConnectionState FConnectionState;
        
        internal string FConnectionName;
        
        /// <summary>
        /// Path of the connection registry file, fixed once in the constructor; it stays empty if
        /// locating the file threw.
        /// </summary>
        internal string FConnectionRegistryFile;
        
        internal string FDriverName;
        
        /// <summary>
        /// Cached driver registry path, filled the first time GetFDriverRegistryFile is called
        /// while it is empty.
        /// </summary>
        internal string FDriverRegistryFile;
        
        internal string FGetDriverFunc;
        
        /// <summary>
        /// Number of open transactions. InTransaction is true when it is above zero, and the public
        /// BeginTransaction uses this count plus one as the next transaction ID.
        /// </summary>
        internal int FTransactionCount;
        
        /// <summary>
        /// Set only on connections made by CloneConnection. It changes how CloneConnection picks
        /// the parent and how ClearMonitors treats the registered monitors.
        /// </summary>
        internal bool FIsCloned;
        
        /// <summary>
        /// The live driver connection; null means closed. CheckActive raises when it is null and
        /// CheckInactive acts when it is not.
        /// </summary>
        internal TDBXConnection FDBXConnection;
        
        /// <summary>
        /// Starts as true. Turning it off through SetKeepConnection closes the connection when
        /// FRefCount is zero, and FreeSchemaTable forces it true for a moment.
        /// </summary>
        internal bool FKeepConnection;
        
        internal TDBXError FLastError;
        
        internal string FLibraryName;
        
        /// <summary>
        /// When true, DoConnect, CheckLoginParams and the library getters read the driver and
        /// connection settings from the registry files at connect time instead of relying only on
        /// the values set on the component.
        /// </summary>
        internal bool FLoadParamsOnConnect;
        
        /// <summary>
        /// Monitors added by RegisterTraceMonitor; every loop over it in this class casts each
        /// entry to TSQLMonitor.
        /// </summary>
        internal TList FMonitorUsers;
        
        internal TSQLConnectionLoginEvent FOnLogin;
        
        internal TStrings FParams;
        
        /// <summary>
        /// Lets LoadParamsFromIniFile read the file only once. Name and driver changes and
        /// DoDisconnect clear it so the next load reads the file again.
        /// </summary>
        internal bool FParamsLoaded;
        
        /// <summary>
        /// The driver's MaxCommands value taken from metadata on connect. Zero means
        /// GetConnectionForStatement never clones.
        /// </summary>
        internal uint FMaxStmtsPerConn;
        
        /// <summary>
        /// Cached identifier quote string, refreshed from metadata by every call to GetQuoteChar.
        /// </summary>
        internal string FQuoteChar;
        
        internal string FProcedureQuoteChar;
        
        internal string FDefaultSchemaName;
        
        internal int FRefCount;
        
        internal IntPtr FSQLDllHandle;
        
        internal TDBXDriver FSQLDriver;
        
        internal bool FSQLHourGlass;
        
        internal TDBXDatabaseMetaData FMetaData;
        
        /// <summary>
        /// Nonzero when metadata reports nested transaction support; BeginTransaction then allows a
        /// new transaction while another is still open.
        /// </summary>
        internal LongBool FSupportsNestedTrans;
        
        internal TTableScopes FTableScope;
        
        internal TDBXTraceEvent FTraceCallbackEvent;
        
        /// <summary>
        /// Nonzero when metadata reports transaction support. When it is zero, the begin and end
        /// methods do nothing and the public BeginTransaction returns null.
        /// </summary>
        internal LongBool FTransactionsSupported;
        
        internal string FVendorLib;
        
        internal TDBXIsolations FTransIsoLevel;
        
        /// <summary>
        /// User name actually used for the last login, taken from the login parameters in
        /// DoConnect; it is also matched against the owner part of SchemaOverride.
        /// </summary>
        internal string FLoginUsername;
        
        /// <summary>
        /// Top of a singly linked stack of open transactions, newest first, linked through FNext.
        /// </summary>
        internal TTransactionItem FTransactionStack;
        
        /// <summary>
        /// Default schema worked out in DoConnect from the product name and the SchemaOverride
        /// setting; it is empty when neither applies.
        /// </summary>
        internal string FDefaultSchema;
        /// <summary>
        /// Opens the connection if needed and pushes a new transaction on the stack. It raises
        /// SDatabaseClosed when the connection is still closed afterwards, and SActiveTrans when a
        /// transaction is already open and the driver has no nested transactions. When the driver
        /// lacks transaction support it does nothing. Callers read the new transaction from
        /// FTransactionStack, since the return value is always default.
        /// </summary>
        private TDBXTransaction BeginTransaction(TTransactionDesc TransDesc, int Isolation)
        {
            CheckConnection(EConnectFlag.eConnect);
            if (Connected) {
                if (FTransactionsSupported != (LongBool)0) {
                    CheckActive();
                    if ((!InTransaction || (FSupportsNestedTrans != (LongBool)0))) {
                        TTransactionItem Item = new TTransactionItem();
                        {
                            Item.FTransactionDesc = TransDesc;
                            // If the driver's BeginTransaction throws, FTransaction stays null,
                            // the finally block frees the item, and the exception passes on with
                            // the stack and the count unchanged.
                            try {
                                Item.FTransaction = FDBXConnection.BeginTransaction(Isolation);
                                // Push: the new item links to the previous top and becomes the new
                                // top.
                                Item.FNext = FTransactionStack;
                                FTransactionStack = Item;
                            }
                            finally {
                                if ((Item.FTransaction == null)) {
                                    Item.Free();
                                }
                            }
                        }
                        // This is reached only after a successful push, so the count and the stack
                        // depth grow together here.
                        FTransactionCount = (FTransactionCount + 1);
                    }
                    else {
                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SActiveTrans"), this);
                    }
                }
            }
            else {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDatabaseClosed"), this);
            }
            return default;
        }
        
        /// <summary>
        /// Raises SDatabaseClosed when there is no driver connection. Unlike CheckConnection, it
        /// never tries to open one.
        /// </summary>
        internal void CheckActive()
        {
            if ((FDBXConnection == null)) {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDatabaseClosed"), this);
            }
        }
        
        /// <summary>
        /// Guards settings that may change only while closed. At design time an open connection is
        /// simply closed so the edit can go ahead; at run time an open connection raises
        /// SDatabaseOpen. SetDriverName and SetParams call it before changing anything.
        /// </summary>
        internal void CheckInactive()
        {
            if ((FDBXConnection != null)) {
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                            != 0)) {
                    Close();
                }
                else {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDatabaseOpen"), this);
                }
            }
        }
        
        /// <summary>
        /// Checks that enough settings exist to connect, reloading them from the registry files
        /// first when LoadParamsOnConnect is set. It raises SMissingDriverName without a driver
        /// name. When Params has no Database entry it raises SConnectionNameMissing if no
        /// connection name is set, and SMissingDataBaseName otherwise. It ends by telling every
        /// registered monitor to apply its streamed active state.
        /// </summary>
        internal void CheckLoginParams()
        {
            if (FLoadParamsOnConnect) {
                LoadParamsFromIniFile("");
                // The driver name comes from the connection's section of the connection registry
                // file and replaces any value set on the component.
                FDriverName = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FConnectionName, "DriverName", ConnectionRegistryFile);
            }
            if (string.IsNullOrEmpty(FDriverName)) {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SMissingDriverName"), null);
            }
            if (LoadParamsOnConnect) {
                // LibraryName is looked up in the registry chosen by design-time state, while
                // VendorLib and GetDriverFunc below always use the run-time registry file. Each
                // value is trimmed after reading.
                FLibraryName = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "LibraryName", Elrevia.Vcl.Units.SqlExpr.GetDriverRegistryFile(((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                                    != 0)));
            }
            if (LoadParamsOnConnect) {
                FLibraryName = Elrevia.Vcl.Units.SysUtils.Trim(FLibraryName);
            }
            if (LoadParamsOnConnect) {
                FVendorLib = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "VendorLib", Elrevia.Vcl.Units.SqlExpr.GetDriverRegistryFile(false));
            }
            if (LoadParamsOnConnect) {
                FVendorLib = Elrevia.Vcl.Units.SysUtils.Trim(FVendorLib);
            }
            if (LoadParamsOnConnect) {
                FGetDriverFunc = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "GetDriverFunc", Elrevia.Vcl.Units.SqlExpr.GetDriverRegistryFile(false));
            }
            if (LoadParamsOnConnect) {
                FGetDriverFunc = Elrevia.Vcl.Units.SysUtils.Trim(FGetDriverFunc);
            }
            // The Database entry is required even when the settings came from the file, so a
            // connection section without one fails here before any driver call is made.
            if (string.IsNullOrEmpty(Params.get_Values("Database"))) {
                if (string.IsNullOrEmpty(FConnectionName)) {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SConnectionNameMissing"), null);
                }
                else {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SMissingDataBaseName"), null);
                }
            }
            {
                int Count = FMonitorUsers.Count;
                for (int I = 0; I < Count; I++) {
                    TSQLMonitor Mon = (FMonitorUsers.get_Items(I) as TSQLMonitor);
                    Mon.SetStreamedActive();
                }
            }
        }
        
        /// <summary>
        /// For a clone, each monitor is switched back to the parent connection; otherwise each is
        /// deactivated and its FSQLConnection is cleared. Destroy calls this after Close.
        /// </summary>
        internal void ClearMonitors()
        {
            {
                int Count = FMonitorUsers.Count;
                for (int I = 0; I < Count; I++) {
                    if (FIsCloned) {
                        (FMonitorUsers.get_Items(I) as TSQLMonitor).SwitchConnection(FCloneParent);
                    }
                    else {
                        (FMonitorUsers.get_Items(I) as TSQLMonitor).SetActive(false);
                        (FMonitorUsers.get_Items(I) as TSQLMonitor).FSQLConnection = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Frees a dataset returned by OpenSchemaTable and lowers the select counter that
        /// OpenSchemaTable raised. KeepConnection is forced to true while the dataset is freed and
        /// restored afterwards, so anything that reads it during the free sees true. A null dataset
        /// only lowers the counter.
        /// </summary>
        internal void FreeSchemaTable(TCustomSQLDataSet DataSet)
        {
            FSelectStatements = (FSelectStatements - 1);
            bool OldKeepConnection = FKeepConnection;
            FKeepConnection = true;
            {
                if ((DataSet != null)) {
                    DataSet.Free();
                }
            }
            FKeepConnection = OldKeepConnection;
        }
        
        /// <summary>
        /// Returns a new clone only when all four hold: a per-connection limit exists, open selects
        /// have reached it, no transaction is open, and AutoClone is on. For example,
        /// MaxStmtsPerConn 1 with one open select and no transaction gives a clone; the same with a
        /// transaction open, or with MaxStmtsPerConn 0, returns this. The caller owns a returned
        /// clone and must free it, as ExecuteDirect does.
        /// </summary>
        internal TSQLConnection GetConnectionForStatement()
        {
            if ((((FMaxStmtsPerConn > 0) 
                        && (FSelectStatements >= FMaxStmtsPerConn)) 
                        && ((FSelectStatements > 0) 
                        && ((FTransactionCount <= 0) && AutoClone)))) {
                return CloneConnection();
            }
            else {
                return this;
            }
        }
        
        internal string GetConnectionName()
        {
            return FConnectionName;
        }
        
        /// <summary>
        /// Resolves the driver registry path on first use and caches it, so only the design-time
        /// state seen at that first call counts.
        /// </summary>
        internal string GetFDriverRegistryFile()
        {
            if (string.IsNullOrEmpty(FDriverRegistryFile)) {
                FDriverRegistryFile = Elrevia.Vcl.Units.SqlExpr.GetDriverRegistryFile(((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                                != 0));
            }
            return FDriverRegistryFile;
        }
        
        /// <summary>
        /// The entry is stored as hex digits without a prefix, so HexDisplayPrefix is put in front
        /// before StrToInt parses it. For example, "0409" gives 1033 and a missing entry gives 0;
        /// text that is not hex makes StrToInt raise.
        /// </summary>
        internal int GetLocaleCode()
        {
            if (!string.IsNullOrEmpty(FParams.get_Values("LocaleCode"))) {
                return Elrevia.Vcl.Units.SysUtils.StrToInt((string.Concat(Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix, FParams.get_Values("LocaleCode"))));
            }
            else {
                return 0;
            }
        }
        
        internal bool GetInTransaction()
        {
            return (FTransactionCount > 0);
        }
        
        /// <summary>
        /// Returns the stored library name. When that is empty and params are loaded on connect or
        /// the component is loading, it returns the trimmed LibraryName entry for the driver from
        /// the driver registry instead. The looked-up value is not stored back, so each call reads
        /// the file again.
        /// </summary>
        internal string GetLibraryName()
        {
            string Name = FLibraryName;
            if (string.IsNullOrEmpty(Name)) {
                if ((FLoadParamsOnConnect 
                            || ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            != 0))) {
                    Name = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "LibraryName", DriverRegistryFile));
                }
            }
            return Name;
        }
        
        /// <summary>
        /// Rebuilds LoginParams from Params, keeping only the Password, User_Name and Database
        /// entries, with Database trimmed; every other parameter is left out. The list is cleared
        /// first inside BeginUpdate and EndUpdate. Afterwards the login prompt or handler runs
        /// through Login when LoginPrompt is set, and it may change these values.
        /// </summary>
        internal void GetLoginParams(TStrings LoginParams)
        {
            LoginParams.BeginUpdate();
            try {
                LoginParams.Clear();
                {
                    int Count = FParams.Count;
                    for (int I = 0; I < Count; I++) {
                        // A line already present word for word is skipped, so a repeated line in
                        // Params is added only once.
                        if ((LoginParams.IndexOf(FParams.get_Strings(I)) < 0)) {
                            string ParamName = FParams.get_Names(I);
                            if ((Elrevia.Vcl.Units.SysUtils.CompareText(ParamName, "Password") == 0)) {
                                LoginParams.Add(Elrevia.Vcl.Units.SysUtils.WideFormat("%s=%s", new object[] {
                                            "Password", FParams.get_Values("Password")}));
                            }
                            else {
                                if ((Elrevia.Vcl.Units.SysUtils.CompareText(ParamName, "User_Name") == 0)) {
                                    LoginParams.Add(Elrevia.Vcl.Units.SysUtils.WideFormat("%s=%s", new object[] {
                                                "User_Name", FParams.get_Values("User_Name")}));
                                }
                                else {
                                    if ((Elrevia.Vcl.Units.SysUtils.CompareText(ParamName, "Database") 
                                                == 0)) {
                                        LoginParams.Add(Elrevia.Vcl.Units.SysUtils.WideFormat("%s=%s", new object[] {
                                                    "Database", Elrevia.Vcl.Units.SysUtils.Trim(FParams.get_Values("Database"))}));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally {
                LoginParams.EndUpdate();
            }
            if (LoginPrompt) {
                Login(LoginParams);
            }
        }
        
        /// <summary>
        /// Reads the quote string from metadata on every call and caches it for the QuoteChar
        /// property. It needs FMetaData, which only DoConnect sets, so it is valid only on an open
        /// connection.
        /// </summary>
        internal string GetQuoteChar()
        {
            FQuoteChar = FMetaData.QuoteChar;
            return FQuoteChar;
        }
        
        /// <summary>
        /// Works like GetLibraryName, for the VendorLib entry of the driver's registry section; the
        /// looked-up value is not stored back.
        /// </summary>
        internal string GetVendorLib()
        {
            string Name = FVendorLib;
            if (string.IsNullOrEmpty(Name)) {
                if ((FLoadParamsOnConnect 
                            || ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            != 0))) {
                    Name = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "VendorLib", DriverRegistryFile));
                }
            }
            return Name;
        }
        
        /// <summary>
        /// If an OnLogin handler is assigned, it receives the properties and no dialog is shown.
        /// Otherwise, if a login dialog procedure is installed, it gets the connection name, the
        /// current user name and a null password. Cancelling raises SLoginError with the connection
        /// name, and accepted values are written back into the properties. With neither a handler
        /// nor a dialog, the properties are left unchanged.
        /// </summary>
        internal void Login(TStrings ConnectionProps)
        {
            ConnectionPropsHolder Holder = new ConnectionPropsHolder();
            Holder.ConnectionProps = ConnectionProps;
            string Password = null;
            if (!InvokeLoginEvent(ref Holder, this)) {
                string Username = Holder.ConnectionProps.get_Values("User_Name");
                if ((Elrevia.Vcl.Units.Db.LoginDialogExProc != null)) {
                    // SetCursor always forwards 0, even with SQLHourGlass off, so the cursor is
                    // reset before the dialog and set to the busy value again after it.
                    SetCursor(0);
                    if (!Elrevia.Vcl.Units.Db.LoginDialogExProc(ConnectionName, ref Username, ref Password, false)) {
                        Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SLoginError"), new object[] {
                                    ConnectionName}, null);
                    }
                    SetCursor(-11);
                    Holder.ConnectionProps.set_Values("User_Name", Username);
                    Holder.ConnectionProps.set_Values("PASSWORD", Password);
                }
            }
        }
        
        /// <summary>
        /// Same as the five-argument overload with an empty schema name.
        /// </summary>
        internal TCustomSQLDataSet OpenSchemaTable(TSchemaType eKind, string SInfo, string SQualifier = "", string SPackage = "")
        {
            TCustomSQLDataSet result_ = OpenSchemaTable(eKind, SInfo, SQualifier, SPackage, "");
            return result_;
        }
        
        /// <summary>
        /// Opens a schema dataset bound to this connection and returns it active. The caller owns
        /// it and must hand it to FreeSchemaTable. The select counter goes up before activation; if
        /// activation throws, result_ is still null, so the finally block frees the dataset and
        /// lowers the counter again while the exception passes on.
        /// </summary>
        internal TCustomSQLDataSet OpenSchemaTable(TSchemaType eKind, string SInfo, string SQualifier = "", string SPackage = "", string SSchemaName = "")
        {
            CheckConnection(EConnectFlag.eConnect);
            TCustomSQLDataSet DS = new TCustomSQLDataSet(null);
            TCustomSQLDataSet result_ = null;
            try {
                FSelectStatements = (FSelectStatements + 1);
                DS.SetConnection(this);
                DS.SetSchemaInfo(eKind, SInfo, SQualifier, SPackage);
                DS.SchemaName = SSchemaName;
                DS.Active = true;
                result_ = DS;
            }
            finally {
                if ((result_ == null)) {
                    FreeSchemaTable(DS);
                }
            }
            return result_;
        }
        
        internal void RegisterTraceMonitor(object Client)
        {
            FMonitorUsers.Add(Client);
        }
        
        /// <summary>
        /// With true, the trace event is attached only when one is set, and any existing hook is
        /// left in place otherwise. With false, the current FTraceCallbackEvent is written, which
        /// is null after SetTraceEvent(null). The true path needs a live FDBXConnection; DoConnect
        /// calls it right after creating one.
        /// </summary>
        internal void RegisterTraceCallback(bool Value)
        {
            if (Value) {
                if ((FTraceCallbackEvent != null)) {
                    FDBXConnection.OnTrace = FTraceCallbackEvent;
                }
            }
            else {
                if ((FDBXConnection != null)) {
                    FDBXConnection.OnTrace = FTraceCallbackEvent;
                }
            }
        }
        
        /// <summary>
        /// A real change of name disconnects (unless the component is loading), forces params to be
        /// read again and closes datasets. Clearing the name while no driver is set also wipes
        /// VendorLib, LibraryName and Params. At design time a new name pulls its DriverName and
        /// Params from the connection registry file, and clearing it empties Params when
        /// LoadParamsOnConnect is set. Setting the same value does nothing.
        /// </summary>
        internal void SetConnectionName(string Value)
        {
            if (((FConnectionName ?? "") != (Value ?? ""))) {
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            == 0)) {
                    if (Connected) {
                        Connected = false;
                    }
                }
                if ((string.IsNullOrEmpty(FDriverName) 
                            && string.IsNullOrEmpty(Value))) {
                    FVendorLib = "";
                    FLibraryName = "";
                    FParams.Clear();
                }
                FParamsLoaded = false;
                FConnectionName = Value;
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            == 0)) {
                    CloseDataSets();
                }
                if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                            != 0) 
                            && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            == 0))) {
                    if ((string.IsNullOrEmpty(Value) 
                                && LoadParamsOnConnect)) {
                        FParams.Clear();
                    }
                    if (!string.IsNullOrEmpty(Value)) {
                        string driver = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FConnectionName, "DriverName", ConnectionRegistryFile);
                        if (((driver ?? "") != (DriverName ?? ""))) {
                            // Assigning through DriverName runs SetDriverName, which at design
                            // time reloads driver defaults; it is done only when the name actually
                            // differs.
                            DriverName = driver;
                        }
                        // FParamsLoaded was cleared above, so this reads the file again for the
                        // new name.
                        LoadParamsFromIniFile("");
                    }
                }
            }
        }
        
        /// <summary>
        /// A real change calls CheckInactive first, so at run time it raises while connected. With
        /// no connection name, the old driver settings and params are cleared. At design time
        /// Params is emptied, VendorLib, LibraryName and GetDriverFunc are read from the driver
        /// registry and trimmed, and without a connection name the driver's default params are
        /// loaded too. Any failure there becomes SDriverNotInConfigFile, naming the driver and the
        /// registry path.
        /// </summary>
        internal void SetDriverName(string Value)
        {
            if (((FDriverName ?? "") != (Value ?? ""))) {
                CheckInactive();
                if (string.IsNullOrEmpty(FConnectionName)) {
                    FVendorLib = "";
                    FLibraryName = "";
                    FGetDriverFunc = "";
                    FParams.Clear();
                }
                FDriverName = Value;
                if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                            != 0) 
                            && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                            == 0))) {
                    FParams.Clear();
                    FParamsLoaded = false;
                    if (!string.IsNullOrEmpty(FDriverName)) {
                        try {
                            FVendorLib = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "VendorLib", DriverRegistryFile);
                            FLibraryName = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "LibraryName", DriverRegistryFile);
                            FGetDriverFunc = Elrevia.Vcl.Units.SqlExpr.GetProfileString(FDriverName, "GetDriverFunc", DriverRegistryFile);
                            FLibraryName = Elrevia.Vcl.Units.SysUtils.Trim(FLibraryName);
                            FVendorLib = Elrevia.Vcl.Units.SysUtils.Trim(FVendorLib);
                            FGetDriverFunc = Elrevia.Vcl.Units.SysUtils.Trim(FGetDriverFunc);
                            if (string.IsNullOrEmpty(FConnectionName)) {
                                ResetDriverParams(this);
                            }
                        }
                        catch (Exception E) {
                            // Objects that are not Exceptions arrive wrapped, so they are
                            // unwrapped and CurrentException holds the thrown object while the
                            // replacement error is raised.
                            object e = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                            Elrevia.Delphi.Units.System.CurrentException = e;
                            Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDriverNotInConfigFile"), new object[] {
                                        Value, DriverRegistryFile}, null);
                            Elrevia.Delphi.Units.System.CurrentException = null;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only a change to false can close the connection, and only when FRefCount is zero;
        /// turning it back on never reconnects.
        /// </summary>
        internal void SetKeepConnection(bool Value)
        {
            if ((FKeepConnection != Value)) {
                FKeepConnection = Value;
                if (!Value) {
                    if ((FRefCount == 0)) {
                        Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Params may be replaced only while closed; at design time an open connection is closed
        /// first. The new contents go into the component's own list through Assign, so the passed
        /// list remains the caller's.
        /// </summary>
        internal void SetParams(TStrings Value)
        {
            CheckInactive();
            FParams.Assign(Value);
        }
        
        /// <summary>
        /// Forwards the value to ScreenCursorProc when one is installed. Busy values go through
        /// only while SQLHourGlass is on, but 0 always does, so the finally blocks can reset the
        /// cursor even if SQLHourGlass was turned off during the operation.
        /// </summary>
        internal void SetCursor(int CursorType)
        {
            if ((SQLHourGlass 
                        || (CursorType == 0))) {
                if ((Elrevia.Vcl.Units.Db.ScreenCursorProc != null)) {
                    Elrevia.Vcl.Units.Db.ScreenCursorProc(CursorType);
                }
            }
        }
        
        /// <summary>
        /// Stores at least four hex digits; 1033 becomes "0409", which GetLocaleCode reads back as
        /// 1033.
        /// </summary>
        internal void SetLocaleCode(int Value)
        {
            FParams.set_Values("LocaleCode", Elrevia.Vcl.Units.SysUtils.IntToHex(Value, 4));
        }
        
        internal void UnregisterTraceMonitor(object Client)
        {
            FMonitorUsers.Remove(Client);
        }
        
        /// <summary>
        /// Walks the stack for the item that holds Transaction, ends the transaction through that
        /// item's descriptor ID, and clears the caller's reference. An empty stack raises
        /// SInvalidTransaction. Items are matched with object.Equals.
        /// </summary>
        internal void EndFreeAndNilTransaction(ref TDBXTransaction Transaction, bool Commit)
        {
            TTransactionItem Item = FTransactionStack;
            TTransactionItem Last = Item;
            if ((Item != null)) {
                do {
                    Last = Item;
                    if (object.Equals(Item.FTransaction, Transaction)) {
                        break;
                    }
                    Item = Item.FNext;
                }
                while ((Item != null));
            }
            if ((Last != null)) {
                EndAndFreeTransaction(Last.FTransactionDesc, Commit);
                Transaction = null;
            }
            else {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Data.Units.DBXCommon), "Elrevia.Data.DBXCommon:SInvalidTransaction"), null);
            }
        }
        
        /// <summary>
        /// Ends the transaction on top of the stack; it does nothing when the driver has no
        /// transaction support.
        /// </summary>
        internal void EndAndFreeTransaction(bool Commit)
        {
            if (FTransactionsSupported != (LongBool)0) {
                TDBXTransaction Transaction = FTransactionStack.FTransaction;
                EndFreeAndNilTransaction(ref Transaction, Commit);
            }
        }
        
        /// <summary>
        /// Pops items from the top until one with the descriptor's TransactionID is popped, freeing
        /// each of them, then commits or rolls back the driver transaction of the last item popped
        /// and lowers FTransactionCount by one. For example, with ID 2 on top of ID 1, ending ID 1
        /// pops both and ends the transaction of ID 1. It raises SNoActiveTrans when none is open
        /// and SDatabaseClosed without a connection.
        /// </summary>
        internal void EndAndFreeTransaction(TTransactionDesc TransDesc, bool Commit)
        {
            if (FTransactionsSupported != (LongBool)0) {
                if (InTransaction) {
                    if ((FDBXConnection != null)) {
                        TTransactionItem Item = FTransactionStack;
                        TDBXTransaction DBXTrans = null;
                        if ((Item != null)) {
                            do {
                                FTransactionStack = Item.FNext;
                                DBXTrans = Item.FTransaction;
                                if ((Item.FTransactionDesc.TransactionID == TransDesc.TransactionID)) {
                                    Item.Free();
                                    Item = null;
                                }
                                else {
                                    Item.Free();
                                    Item = FTransactionStack;
                                }
                            }
                            while ((Item != null));
                        }
                        if ((DBXTrans != null)) {
                            if (Commit) {
                                FDBXConnection.CommitFreeAndNil(ref DBXTrans);
                            }
                            else {
                                FDBXConnection.RollbackFreeAndNil(ref DBXTrans);
                            }
                        }
                        FTransactionCount = (FTransactionCount - 1);
                    }
                    else {
                        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDatabaseClosed"), this);
                    }
                }
                else {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SNoActiveTrans"), this);
                }
                // DatabaseError raises, so this runs only after the transaction was ended without
                // an error.
                CheckDisconnect();
            }
        }
        
        internal string DefaultSchema
        {
            get {
                return FDefaultSchema;
            }
        }
        
        /// <summary>
        /// eDisconnect closes, eConnect opens, and eReconnect closes then opens; any other flag
        /// does nothing.
        /// </summary>
        protected internal void CheckConnection(EConnectFlag eFlag)
        {
            if (((eFlag == EConnectFlag.eReconnect) 
                        || (eFlag == EConnectFlag.eDisconnect))) {
                Close();
            }
            if (((eFlag == EConnectFlag.eConnect) 
                        || (eFlag == EConnectFlag.eReconnect))) {
                Open();
            }
        }
        
        /// <summary>
        /// Copies driver capabilities from metadata into fields after connecting. The negation
        /// turns true into -1 and false into 0, the LongBool values that the transaction code tests
        /// against zero. FMaxStmtsPerConn set here drives cloning in GetConnectionForStatement.
        /// </summary>
        protected internal virtual void ConnectionOptions()
        {
            FQuoteChar = GetQuoteChar();
            FProcedureQuoteChar = FMetaData.ProcedureQuoteChar;
            FTransactionsSupported = (LongBool)(-(FMetaData.SupportsTransactions ? 1 : 0));
            FSupportsNestedTrans = (LongBool)(-(FMetaData.SupportsNestedTransactions ? 1 : 0));
            FMaxStmtsPerConn = ((uint)(FMetaData.MaxCommands));
        }
        
        /// <summary>
        /// Builds the connection properties, validates settings, applies the login values, gets a
        /// driver connection from the factory, lets monitors and the trace event hook in, works out
        /// the default schema and reads capabilities, and only then marks the state Open. If
        /// anything throws before that point, the finally block finds the state still Connecting,
        /// resets it to Closed and frees any half-built connection. The temporary property list,
        /// login list and any in-memory factory are freed on every path.
        /// </summary>
        protected internal override void DoConnect()
        {
            TDBXProperties Props = null;
            TDBXConnectionFactory factory = null;
            TDBXMemoryConnectionFactory memoryFactory = null;
            
            TStrings LoginParams = new TStringList();
            try {
                // With LoadParamsOnConnect, the named connection's properties come from the
                // factory and the result of Clone is used, so the finally block frees that result
                // and not the object the factory returned.
                if (LoadParamsOnConnect) {
                    factory = TDBXConnectionFactory.GetConnectionFactory();
                    Props = factory.GetConnectionProperties(ConnectionName);
                    Props = Props.Clone();
                }
                else {
                    Props = new TDBXProperties();
                    // If no factory can be obtained, an in-memory factory is created and opened
                    // instead; the finally block frees it.
                    try {
                        factory = TDBXConnectionFactory.GetConnectionFactory();
                    }
                    catch (Exception E) {
                        object e = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                        Elrevia.Delphi.Units.System.CurrentException = e;
                        memoryFactory = new TDBXMemoryConnectionFactory();
                        factory = memoryFactory;
                        factory.Open();
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                    // Without LoadParamsOnConnect, the properties are Params plus the three driver
                    // settings, read through their getters, which may look them up in the driver
                    // registry.
                    Props.AddProperties(FParams);
                    Props.Add("VendorLib", VendorLib);
                    Props.Add("LibraryName", LibraryName);
                    Props.Add("GetDriverFunc", GetDriverFunc);
                }
                CheckLoginParams();
                // From here until the state becomes Open, any exception makes the finally block
                // treat the attempt as failed.
                FConnectionState = TConnectionState.csStateConnecting;
                GetLoginParams(LoginParams);
                // The Database value from the login parameters, trimmed and possibly changed by
                // the dialog or handler, wins whenever it differs.
                if (((LoginParams.get_Values("Database") ?? "") != (Props.get_Values("Database") ?? ""))) {
                    Props.set_Values("Database", LoginParams.get_Values("Database"));
                }
                SetCursor(-11);
                Props.Add("UNLICENSED_DRIVERS", Elrevia.Vcl.Units.SysUtils.IntToStr(0));
                FLoginUsername = LoginParams.get_Values("User_Name");
                // User name and password replace the property values only when they are non-empty,
                // so an empty login value keeps what Params or the factory supplied.
                if (!string.IsNullOrEmpty(FLoginUsername)) {
                    Props.set_Values("User_Name", FLoginUsername);
                }
                string Password = LoginParams.get_Values("Password");
                if (!string.IsNullOrEmpty(Password)) {
                    Props.set_Values("Password", Password);
                }
                FDBXConnection = factory.GetConnection(Props);
                
                {
                    // Monitors refresh their trace callbacks once the connection exists, before
                    // RegisterTraceCallback attaches the component's own trace event.
                    int Count = FMonitorUsers.Count;
                    for (int I = 0; I < Count; I++) {
                        (FMonitorUsers.get_Items(I) as TSQLMonitor).UpdateTraceCallBack();
                    }
                }
                SetCursor(-11);
                RegisterTraceCallback(true);
                FMetaData = FDBXConnection.DatabaseMetaData;
                FDefaultSchema = "";
                // One product name gets DEFAULT_SCHEMA as its default schema; SchemaOverride below
                // can still replace it.
                if (((FDBXConnection is TDBXConnectionEx) 
                            && ((FDBXConnection as TDBXConnectionEx).ProductName == "BlackfishSQL"))) {
                    FDefaultSchema = "DEFAULT_SCHEMA";
                }
                // SchemaOverride has the form owner.schema and comes from the properties, or from
                // the driver properties when LoadParamsOnConnect is set and the properties have
                // none. It applies only with exactly two parts whose first part is "%" or the
                // login user. For example, "%.SALES" gives SALES; with login user U1, "U1.HR"
                // gives HR, while "U2.HR" or a three-part value leaves the default unchanged.
                string SchemaParam = Props.get_Values("SchemaOverride");
                if ((string.IsNullOrEmpty(SchemaParam) 
                            && LoadParamsOnConnect)) {
                    SchemaParam = factory.GetDriverProperties(Props.get_Values("DriverName")).get_Values("SchemaOverride");
                }
                if (!string.IsNullOrEmpty(SchemaParam)) {
                    TStringList NameList = new TStringList();
                    try {
                        NameList.Delimiter = '.';
                        NameList.DelimitedText = SchemaParam;
                        if ((NameList.Count == 2)) {
                            if ((((NameList.get_Strings(0) ?? "") == "%") 
                                        || ((NameList.get_Strings(0) ?? "") == (FLoginUsername ?? "")))) {
                                FDefaultSchema = NameList.get_Strings(1);
                            }
                        }
                    }
                    finally {
                        NameList.Free();
                    }
                }
                // Capabilities are read before the state becomes Open, so a failure here also
                // counts as a failed connect.
                ConnectionOptions();
                FConnectionState = TConnectionState.csStateOpen;
            }
            finally {
                object MemoryFactoryObj = memoryFactory;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref MemoryFactoryObj);
                memoryFactory = (MemoryFactoryObj as TDBXMemoryConnectionFactory);
                SetCursor(0);
                LoginParams.Free();
                Props.Free();
                // A state still at Connecting means an exception escaped before the end; resetting
                // to Closed and freeing the connection keeps Connected false.
                if ((FConnectionState == TConnectionState.csStateConnecting)) {
                    FConnectionState = TConnectionState.csStateClosed;
                    if ((FDBXConnection != null)) {
                        object Con = FDBXConnection;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Con);
                        FDBXConnection = (Con as TDBXConnection);
                    }
                }
            }
        }
        
        /// <summary>
        /// Closes datasets and detaches the trace event, then frees the driver connection and
        /// resets the transaction count and the select counter to zero. FParamsLoaded is cleared
        /// even when the connection was already closed, so the next LoadParamsFromIniFile reads the
        /// file again.
        /// </summary>
        protected internal override void DoDisconnect()
        {
            if ((FDBXConnection != null)) {
                FConnectionState = TConnectionState.csStateDisconnecting;
                CloseDataSets();
                RegisterTraceCallback(false);
                if ((FDBXConnection != null)) {
                    FTransactionCount = 0;
                    object Con = FDBXConnection;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Con);
                    FDBXConnection = (Con as TDBXConnection);
                }
                SQLDllHandle = IntPtr.Zero;
                FConnectionState = TConnectionState.csStateClosed;
                FSelectStatements = 0;
            }
            FParamsLoaded = false;
        }
        
        /// <summary>
        /// True only when a driver connection exists and the state is not Closed, Connecting or
        /// Disconnecting, that is while Open or Executing. So Connected stays false throughout
        /// DoConnect until the state becomes Open.
        /// </summary>
        protected internal override bool GetConnected()
        {
            if ((FDBXConnection != null)) {
                switch (ConnectionState) {
                    case TConnectionState.csStateClosed:
                        break;
                    case TConnectionState.csStateConnecting:
                        break;
                    case TConnectionState.csStateDisconnecting:
                        return false;
                    default:
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Casts the base entry; an attached dataset that is not a TCustomSQLDataSet comes back as
        /// null.
        /// </summary>
        protected internal TCustomSQLDataSet GetDataSet(int Index)
        {
            return (base.GetDataSet(Index) as TCustomSQLDataSet);
        }
        
        protected internal override void Loaded()
        {
            base.Loaded();
        }
        
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
        }
        
        /// <summary>
        /// Same as the four-argument overload with an empty schema name.
        /// </summary>
        protected internal void OpenSchema(TSchemaType eKind, string sInfo, TStrings List)
        {
            OpenSchema(eKind, sInfo, "", List);
        }
        
        /// <summary>
        /// Replaces List with the distinct values of the name column of a schema query, sorted. For
        /// procedures, sInfo is also passed as the package. Duplicates are found case-insensitively
        /// and the first spelling is kept, so "A", "a", "B" give A and B. The cursor is reset and
        /// the schema table is freed through FreeSchemaTable in the finally block, even on error.
        /// </summary>
        protected internal void OpenSchema(TSchemaType eKind, string sInfo, string SSchemaName, TStrings List)
        {
            CheckConnection(EConnectFlag.eConnect);
            // Raises SConnectionNameMissing when opening did not produce a driver connection.
            if ((FDBXConnection == null)) {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SConnectionNameMissing"), null);
            }
            TCustomSQLDataSet DS = null;
            TStringList ColList;
            
            TField FieldName = null;
            
            string pkg = null;
            if ((eKind == TSchemaType.stProcedures)) {
                pkg = sInfo;
            }
            CheckActive();
            SetCursor(-11);
            try {
                DS = OpenSchemaTable(eKind, sInfo, "", pkg, SSchemaName);
                if ((DS != null)) {
                    // The schema kind decides which column holds the names; each column name comes
                    // from the SqlExpr helper for that kind.
                    switch (eKind) {
                        case TSchemaType.stColumns:
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetColumnFieldName(this));
                            break;
                        
                        case TSchemaType.stProcedures:
                            if ((DS == null)) {
                                Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SStoredProcsNotSupported"), new object[] {
                                            FDriverName}, null);
                            }
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetProcedureFieldName(this));
                            break;
                        
                        case TSchemaType.stPackages:
                            if ((DS == null)) {
                                Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SPackagesNotSupported"), new object[] {
                                            FDriverName}, null);
                            }
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetPackageFieldName(this));
                            break;
                        
                        case TSchemaType.stIndexes:
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetIndexFieldName(this));
                            break;
                        
                        case TSchemaType.stTables:
                        case TSchemaType.stSysTables:
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetTableFieldName(this));
                            break;
                        
                        case TSchemaType.stUserNames:
                            FieldName = DS.FieldByName(Elrevia.Vcl.Units.SqlExpr.GetSchemaFieldName(this));
                            break;
                        
                        case TSchemaType.stNoSchema:
                            break;
                    }
                    // When the query returns no rows, List keeps its previous contents rather than
                    // being cleared.
                    if (!DS.Eof) {
                        ColList = new TStringList();
                        try {
                            try {
                                ColList.BeginUpdate();
                                ColList.Duplicates = TDuplicates.dupIgnore;
                                ColList.CaseSensitive = false;
                                while (!DS.Eof) {
                                    string Value = DBPlatform.TPlatformField.AsWideString(FieldName);
                                    if ((ColList.IndexOf(Value) < 0)) {
                                        ColList.Add(Value);
                                    }
                                    DS.Next();
                                }
                                // Sorting happens once, after all values are collected, and
                                // EndUpdate follows in the finally block.
                                ColList.Sorted = true;
                            }
                            finally {
                                ColList.EndUpdate();
                            }
                            try {
                                // List is rebuilt in a single update: cleared, then filled from
                                // the sorted temporary list.
                                List.BeginUpdate();
                                List.Clear();
                                List.AddStrings(ColList);
                            }
                            finally {
                                List.EndUpdate();
                            }
                        }
                        finally {
                            ColList.Free();
                        }
                    }
                }
            }
            finally {
                SetCursor(0);
                if ((DS != null)) {
                    FreeSchemaTable(DS);
                }
            }
        }
        
        protected internal override void RegisterClient(object Client, TConnectChangeEvent Event = null)
        {
            base.RegisterClient(Client, Event);
        }
        
        /// <summary>
        /// Builds a message from the error code and the server text, frees Error, then raises it.
        /// Codes from 1 to 100 add a localized prefix: 100 uses SNODATA and the others index the
        /// DbxError table. Server text is added on its own line after a CRLF. For example, code 100
        /// with server text gives the prefix line and then the SSQLServerError line; code 0 with no
        /// text gives SDBXUNKNOWNERROR formatted with "0".
        /// </summary>
        protected internal void SQLError(TDBXError Error)
        {
            
            string ErrMsg = "";
            string ServerMsg = "";
            string Msg = "";
            int Error_ErrorCode = Error.ErrorCode;
            if (((0 < Error_ErrorCode) 
                        && (Error_ErrorCode <= 100))) {
                if ((Error_ErrorCode == 100)) {
                    ErrMsg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDBXError"), new object[] {
                                Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SNODATA")});
                }
                else if ((Error_ErrorCode == 101)) {
                    ErrMsg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDBXError"), new object[] {
                                Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SSQLERROR")});
                }
                else {
                    ErrMsg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDBXError"), new object[] {
                                Elrevia.Vcl.Units.SqlExpr.DbxError[Error_ErrorCode]});
                }
            }
            string ServerErrMsg = Error.Message;
            if (((ServerErrMsg == null ? 0 : ServerErrMsg.Length) > 0)) {
                ServerMsg = Elrevia.Vcl.Units.SysUtils.WideFormat(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SSQLServerError"), new object[] {
                            ServerErrMsg});
            }
            if (((ErrMsg == null ? 0 : ErrMsg.Length) > 0)) {
                Msg = ErrMsg;
            }
            if (((ServerMsg == null ? 0 : ServerMsg.Length) > 0)) {
                if (((Msg == null ? 0 : Msg.Length) > 0)) {
                    Msg = (((Msg + "\r") 
                                + "\n"));
                }
                Msg = (Msg + ServerMsg);
            }
            if (((Msg == null ? 0 : Msg.Length) == 0)) {
                Msg = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SDBXUNKNOWNERROR"), new object[] {
                            Elrevia.Vcl.Units.SysUtils.IntToStr(Error_ErrorCode)});
            }
            {
                // The error object is freed before raising; only the local parameter is cleared,
                // and the caller's variable is left as it was.
                object Err = Error;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Err);
                Error = (Err as TDBXError);
            }
            Elrevia.Vcl.Units.Db.DatabaseError(Msg, null);
        }
        
        protected internal override void UnRegisterClient(object Client)
        {
            base.UnRegisterClient(Client);
        }
        
        protected internal string ConnectionRegistryFile
        {
            get {
                return FConnectionRegistryFile;
            }
        }
        
        protected internal string DriverRegistryFile
        {
            get {
                return GetFDriverRegistryFile();
            }
        }
        
        protected internal TDBXError LastError
        {
            get {
                return FLastError;
            }
            set {
                FLastError = value;
            }
        }
        
        protected internal string QuoteChar
        {
            get {
                return FQuoteChar;
            }
        }
        
        [THandle]
        protected internal IntPtr SQLDllHandle
        {
            [return: THandle]
            get {
                return FSQLDllHandle;
            }
            [param: THandle]
            set {
                FSQLDllHandle = value;
            }
        }
        
        /// <summary>
        /// Creates the owned Params list and sets the defaults: AutoClone, KeepConnection and
        /// SQLHourGlass on, LoginPrompt on, and table scope covering tables and views.
        /// </summary>
        public TSQLConnection(Component AOwner) : 
                base(AOwner)
        {
            FParams = new TStringList();
            FAutoClone = true;
            try {
                // The registry file is chosen from design-time state at construction; if locating
                // it throws, the path stays empty and construction goes on.
                FConnectionRegistryFile = Elrevia.Vcl.Units.SqlExpr.GetConnectionRegistryFile(((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                                != 0));
            }
            catch (Exception E) {
                object e = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = e;
                FConnectionRegistryFile = "";
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            FKeepConnection = true;
            FMonitorUsers = new TList();
            FSQLHourGlass = true;
            FQuoteChar = "";
            FProcedureQuoteChar = "";
            FTableScope = (TTableScopes.tsTable | TTableScopes.tsView);
            LoginPrompt = true;
            FLoginUsername = "";
            FDBXConnection = null;
        }
        
        /// <summary>
        /// Runs once, guarded by Disposed_. It detaches connection users, closes, returns or
        /// deactivates monitors, then frees the monitor list and any remaining driver connection
        /// before the base destructor. Params is freed only after base.Destroy, so it still exists
        /// during the base teardown.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_) {
                Destroying();
                ClearConnectionUsers();
                Close();
                ClearMonitors();
                {
                    object Obj = FMonitorUsers;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
                    FMonitorUsers = (Obj as TList);
                }
                if ((FDBXConnection != null)) {
                    {
                        object Con = FDBXConnection;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Con);
                        FDBXConnection = (Con as TDBXConnection);
                    }
                }
                base.Destroy();
                {
                    object Obj = FParams;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
                    FParams = (Obj as TStrings);
                }
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Makes a new unowned connection with the root parent's driver, connection name, params
        /// and library settings. It moves this connection's monitors to the clone and opens it when
        /// this one is connected. LoginPrompt is off on the clone so no dialog appears, and the
        /// caller owns and must free the result.
        /// </summary>
        public TSQLConnection CloneConnection()
        {
            TSQLConnection Result;
            TSQLConnection Parent;
            if (FIsCloned) {
                Parent = FCloneParent;
            }
            else {
                Parent = this;
            }
            Result = new TSQLConnection(null);
            {
                Result.FIsCloned = true;
                Result.FLoadParamsOnConnect = FLoadParamsOnConnect;
                Result.LoginPrompt = false;
                Result.FDriverName = Parent.FDriverName;
                Result.FConnectionName = Parent.FConnectionName;
                // The suffix is fixed, so every clone of the same parent gets the same name.
                Result.Name = (Parent.Name + "Clone1");
                Result.FParams.AddStrings(Parent.FParams);
                Result.FGetDriverFunc = Parent.FGetDriverFunc;
                Result.FLibraryName = Parent.FLibraryName;
                // VendorLib is read through its getter, which may look it up in the driver
                // registry when the stored value is empty.
                Result.FVendorLib = Parent.VendorLib;
                Result.FTableScope = Parent.TableScope;
                {
                    int Count = FMonitorUsers.Count;
                    for (int I = 0; I < Count; I++) {
                        (FMonitorUsers.get_Items(I) as TSQLMonitor).SwitchConnection(Result);
                    }
                }
                // Connected is set last, so the clone connects with all the copied settings
                // already in place.
                Result.Connected = Connected;
                Result.FCloneParent = Parent;
            }
            return Result;
        }
        
        public void Commit(TTransactionDesc TransDesc)
        {
            EndAndFreeTransaction(TransDesc, true);
        }
        
        public void CommitFreeAndNil(ref TDBXTransaction Transaction)
        {
            EndFreeAndNilTransaction(ref Transaction, true);
        }
        
        /// <summary>
        /// Runs SQL once. With no ResultSet, it prepares and executes a command and returns
        /// RowsAffected; with a ResultSet, it opens a dataset that takes the parameters as P1..Pn
        /// and hands it over through SetPSResult, returning 0. The state is Executing during the
        /// call and goes back to Open in the finally block, even on error.
        /// </summary>
        public int Execute([In] string SQL, TParams Params, object ResultSet = null)
        {
            int result_ = 0;
            TCustomSQLDataSet DataSet = new TCustomSQLDataSet(null);
            try {
                CheckConnection(EConnectFlag.eConnect);
                SetCursor(-11);
                DataSet.SQLConnection = this;
                FConnectionState = TConnectionState.csStateExecuting;
                string NewSQL;
                int TotalParams;
                if ((((Params == null ? 0 : Params.Count) > 0))) {
                    // Parameters are rewritten for the parameter count and the quote string;
                    // GetQuoteChar reads metadata, which the CheckConnection call above has made
                    // available.
                    NewSQL = Elrevia.Vcl.Units.SqlExpr.FixParams(SQL, Params.Count, GetQuoteChar());
                    TotalParams = Params.Count;
                }
                else {
                    // Copies the whole text from position 1; null SQL gives length 0.
                    NewSQL = Elrevia.Delphi.Units.System.Copy(SQL, 1, (SQL == null ? 0 : SQL.Length));
                    TotalParams = 0;
                }
                DataSet.FCommandText = NewSQL;
                // CheckStatement(false) sets up the dataset's command, which is then given the
                // text and parameter count and prepared before the values are bound.
                if ((ResultSet == null)) {
                    DataSet.CheckStatement(false);
                    TDBXCommand Command = DataSet.FDBXCommand;
                    Command.Text = NewSQL;
                    if ((Params != null)) {
                        Command.Parameters.SetCount(Params.Count);
                    }
                    Command.Prepare();
                    if ((TotalParams > 0)) {
                        Elrevia.Vcl.Units.SqlExpr.SetQueryProcParams(this, DataSet.FDBXCommand, Params, null);
                    }
                    DataSet.FDBXReader = Command.ExecuteQuery();
                    result_ = ((int)(Command.RowsAffected));
                }
                else {
                    if ((TotalParams > 0)) {
                        for (int I = 0; I < TotalParams; I++) {
                            // Each input parameter gets the same type and value under a positional
                            // name: two parameters become P1 and P2.
                            DataSet.Params.CreateParam(Params.get_Items(I).DataType, Elrevia.Vcl.Units.SysUtils.Format("P%d", new object[] {
                                            (I + 1)}), TParamType.ptInput);
                            DataSet.Params.get_Items(I).Value = Params.get_Items(I).Value;
                        }
                    }
                    DataSet.MaxBlobSize = -1;
                    DataSet.Active = true;
                }
            }
            finally {
                SetCursor(0);
                // Without a ResultSet the temporary dataset is freed here; with one, ownership
                // passes to the caller through ResultSet.
                if ((ResultSet == null)) {
                    DataSet.Free();
                }
                else {
                    DBPlatform.TPlatformPSResult.SetPSResult(ref ResultSet, DataSet);
                }
                FConnectionState = TConnectionState.csStateOpen;
            }
            return result_;
        }
        
        /// <summary>
        /// Runs SQL directly on a command and returns RowsAffected. A leading SELECT counts as an
        /// open select while it runs, which can make GetConnectionForStatement return a clone; any
        /// clone is freed afterwards, and the counter goes back down in the finally block.
        /// </summary>
        public int ExecuteDirect([In] string SQL)
        {
            int result_ = 0;
            CheckConnection(EConnectFlag.eConnect);
            TDBXCommand DBXCommand;
            
            TDBXReader DBXReader = null;
            
            int RowSetSize = 20;
            TSQLToken Token = TSQLToken.stUnknown;
            string TokenString;
            int Position = 1;
            // Only the first token is examined, and it is compared only with the select token.
            Token = Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(SQL, ref Position, out TokenString, Token, Elrevia.Vcl.Units.SqlExpr.GetIdOption(this));
            if ((Token == TSQLToken.stSelect)) {
                FSelectStatements = (FSelectStatements + 1);
            }
            TSQLConnection Connection = GetConnectionForStatement();
            DBXCommand = Connection.FDBXConnection.CreateCommand();
            DBXReader = null;
            try {
                // The RowsetSize parameter defaults to 20; text that StrToInt cannot parse, such
                // as "abc", also gives 20. The size is applied only when metadata says the driver
                // supports it.
                if (!string.IsNullOrEmpty(Params.get_Values("RowsetSize"))) {
                    try {
                        RowSetSize = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Params.get_Values("RowsetSize")));
                    }
                    catch (Exception E) {
                        object e = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                        Elrevia.Delphi.Units.System.CurrentException = e;
                        RowSetSize = 20;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                }
                if (FMetaData.SupportsRowSetSize) {
                    DBXCommand.RowSetSize = RowSetSize;
                }
                DBXCommand.Text = SQL;
                DBXCommand.Prepare();
                DBXReader = DBXCommand.ExecuteQuery();
                result_ = ((int)(DBXCommand.RowsAffected));
            }
            finally {
                // Reader, command and any clone are freed in that order whether or not execution
                // failed.
                DBXReader.Free();
                DBXCommand.Free();
                if ((Connection != this)) {
                    Connection.Free();
                }
                if ((Token == TSQLToken.stSelect)) {
                    FSelectStatements = (FSelectStatements - 1);
                }
            }
            return result_;
        }
        
        /// <summary>
        /// Column names for a table in the given schema; see OpenSchema for sorting and duplicates.
        /// </summary>
        public void GetFieldNames([In] string TableName, string SchemaName, TStrings List)
        {
            OpenSchema(TSchemaType.stColumns, TableName, SchemaName, List);
        }
        
        public void GetFieldNames([In] string TableName, TStrings List)
        {
            OpenSchema(TSchemaType.stColumns, TableName, List);
        }
        
        public void GetIndexNames([In] string TableName, TStrings List)
        {
            OpenSchema(TSchemaType.stIndexes, TableName, "", List);
        }
        
        public void GetIndexNames([In] string TableName, [In] string SchemaName, TStrings List)
        {
            OpenSchema(TSchemaType.stIndexes, TableName, SchemaName, List);
        }
        
        /// <summary>
        /// With an empty package name, OpenSchema queries procedures without a package filter.
        /// </summary>
        public void GetProcedureNames(TStrings List)
        {
            OpenSchema(TSchemaType.stProcedures, "", List);
        }
        
        public void GetProcedureNames([In] string PackageName, TStrings List)
        {
            OpenSchema(TSchemaType.stProcedures, PackageName, "", List);
        }
        
        public void GetProcedureNames([In] string PackageName, [In] string SchemaName, TStrings List)
        {
            OpenSchema(TSchemaType.stProcedures, PackageName, SchemaName, List);
        }
        
        /// <summary>
        /// Goes straight to the driver connection, so it needs an open connection and does not open
        /// one.
        /// </summary>
        public void GetCommandTypes(TStrings List)
        {
            FDBXConnection.GetCommandTypes(List);
        }
        
        public void GetPackageNames(TStrings List)
        {
            OpenSchema(TSchemaType.stPackages, "", List);
        }
        
        public void GetSchemaNames(TStrings List)
        {
            OpenSchema(TSchemaType.stUserNames, "", List);
        }
        
        /// <summary>
        /// Opens the connection if needed, then returns FDefaultSchemaName.
        /// </summary>
        public string GetDefaultSchemaName()
        {
            CheckConnection(EConnectFlag.eConnect);
            return FDefaultSchemaName;
        }
        
        public void GetProcedureParams(string ProcedureName, TList List)
        {
            GetProcedureParams(ProcedureName, "", List);
        }
        
        public void GetProcedureParams(string ProcedureName, string PackageName, TList List)
        {
            GetProcedureParams(ProcedureName, PackageName, "", List);
        }
        
        /// <summary>
        /// SystemTables selects the system-table schema query; the schema name is passed through
        /// unchanged.
        /// </summary>
        public void GetTableNames(TStrings List, string SchemaName, bool SystemTables = false)
        {
            TSchemaType Schema;
            if (SystemTables) {
                Schema = TSchemaType.stSysTables;
            }
            else {
                Schema = TSchemaType.stTables;
            }
            OpenSchema(Schema, "", SchemaName, List);
        }
        
        public void GetTableNames(TStrings List, bool SystemTables = false)
        {
            GetTableNames(List, "", SystemTables);
        }
        
        /// <summary>
        /// Reads the connection's section from an ini file into Params, replacing its contents,
        /// unless params are already loaded. An empty file name means the connection registry file.
        /// It raises SConnectionNameMissing without a name, and SMissingDriverRegFile with the path
        /// when the file does not exist. FParamsLoaded is set only when no exception occurred, so a
        /// failed load is tried again on the next call.
        /// </summary>
        public void LoadParamsFromIniFile(string FFileName = "")
        {
            if (!FParamsLoaded) {
                if (string.IsNullOrEmpty(FConnectionName)) {
                    Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SConnectionNameMissing"), null);
                }
                TStrings ConnectionParams = new TStringList();
                try {
                    string Path;
                    if (string.IsNullOrEmpty(FFileName)) {
                        Path = ConnectionRegistryFile;
                    }
                    else {
                        Path = FFileName;
                    }
                    TMemIniFile IniFile = new TMemIniFile(Path);
                    try {
                        if (Elrevia.Vcl.Units.SysUtils.FileExists(Path)) {
                            // A section missing from an existing file leaves Params empty after
                            // the Clear below.
                            IniFile.ReadSectionValues(FConnectionName, ConnectionParams);
                            Params.BeginUpdate();
                            try {
                                Params.Clear();
                                Params.AddStrings(ConnectionParams);
                            }
                            finally {
                                Params.EndUpdate();
                            }
                        }
                        else {
                            Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SMissingDriverRegFile"), new object[] {
                                        Path}, null);
                        }
                    }
                    finally {
                        IniFile.Free();
                    }
                }
                finally {
                    ConnectionParams.Free();
                }
                FParamsLoaded = true;
            }
        }
        
        public void Rollback(TTransactionDesc TransDesc)
        {
            EndAndFreeTransaction(TransDesc, false);
        }
        
        public void RollbackFreeAndNil(ref TDBXTransaction Transaction)
        {
            EndFreeAndNilTransaction(ref Transaction, false);
        }
        
        /// <summary>
        /// Rolls back only if the transaction is still on the stack, and nulls the reference in
        /// every case, so it can run in a finally block after a commit has already ended the
        /// transaction.
        /// </summary>
        public void RollbackIncompleteFreeAndNil(ref TDBXTransaction Transaction)
        {
            if (HasTransaction(Transaction)) {
                RollbackFreeAndNil(ref Transaction);
            }
            Transaction = null;
        }
        
        /// <summary>
        /// Linear search from the newest item, comparing with object.Equals; a null argument
        /// matches only an item whose transaction is null.
        /// </summary>
        public bool HasTransaction(TDBXTransaction Transaction)
        {
            TTransactionItem Item = FTransactionStack;
            if ((Item != null)) {
                do {
                    if (object.Equals(Item.FTransaction, Transaction)) {
                        return true;
                    }
                    Item = Item.FNext;
                }
                while ((Item != null));
            }
            return false;
        }
        
        /// <summary>
        /// The event is always stored. It is attached or detached at once only when connected and
        /// not loading; otherwise DoConnect attaches it on the next connect.
        /// </summary>
        public void SetTraceEvent(TDBXTraceEvent Event)
        {
            FTraceCallbackEvent = Event;
            if ((Connected 
                        && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) 
                        == 0))) {
                RegisterTraceCallback((Event != null));
            }
        }
        
        public TDBXTransaction BeginTransaction()
        {
            // Isolation 0 is the same value StartTransaction uses for read committed.
            TDBXTransaction result_ = BeginTransaction(0);
            return result_;
        }
        
        public TDBXTransaction BeginTransaction(int Isolation)
        {
            TDBXTransaction result_ = null;
            TTransactionDesc TransDesc = new TTransactionDesc();
            // The ID is the open count plus one: the first transaction gets 1, and a nested second
            // gets 2. The new top of the stack is returned, or null when transactions are
            // unsupported.
            TransDesc.TransactionID = ((uint)((FTransactionCount + 1)));
            if (FTransactionsSupported != (LongBool)0) {
                BeginTransaction(TransDesc, Isolation);
                result_ = FTransactionStack.FTransaction;
            }
            else {
                result_ = null;
            }
            return result_;
        }
        
        /// <summary>
        /// Maps the descriptor's isolation level to the driver value (read committed 0, repeatable
        /// read 1, dirty read 2, custom 0) and begins the transaction with the caller's descriptor
        /// ID. Levels not listed keep the default 0.
        /// </summary>
        public void StartTransaction(TTransactionDesc TransDesc)
        {
            int Isolation = default;
            switch (TransDesc.IsolationLevel) {
                case TTransIsolationLevel.xilREADCOMMITTED:
                    Isolation = 0;
                    break;
                case TTransIsolationLevel.xilREPEATABLEREAD:
                    Isolation = 1;
                    break;
                case TTransIsolationLevel.xilDIRTYREAD:
                    Isolation = 2;
                    break;
                case TTransIsolationLevel.xilCUSTOM:
                    Isolation = 0;
                    break;
            }
            BeginTransaction(TransDesc, Isolation);
        }
        
        public string GetLoginUsername()
        {
            return FLoginUsername;
        }
        
        [System.ComponentModel.Browsable(false)]
        public uint ActiveStatements
        {
            get {
                return FActiveStatements;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool AutoClone
        {
            get {
                return FAutoClone;
            }
            set {
                FAutoClone = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TConnectionState ConnectionState
        {
            get {
                return FConnectionState;
            }
            set {
                FConnectionState = value;
            }
        }
        
        [IndexerName("DataSets")]
        [System.ComponentModel.Browsable(false)]
        public TCustomSQLDataSet this[int Index]
        {
            get {
                return GetDataSet(Index);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool InTransaction
        {
            get {
                return GetInTransaction();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int LocaleCode
        {
            get {
                return GetLocaleCode();
            }
            set {
                SetLocaleCode(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public uint MaxStmtsPerConn
        {
            get {
                return FMaxStmtsPerConn;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXDatabaseMetaData MetaData
        {
            get {
                return FMetaData;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public LongBool MultipleTransactionsSupported
        {
            get {
                return FSupportsNestedTrans;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool ParamsLoaded
        {
            get {
                return FParamsLoaded;
            }
            set {
                FParamsLoaded = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXConnection DBXConnection
        {
            get {
                return FDBXConnection;
            }
            set {
                FDBXConnection = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool SQLHourGlass
        {
            get {
                return FSQLHourGlass;
            }
            set {
                FSQLHourGlass = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TDBXTraceEvent TraceCallbackEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get {
                return FTraceCallbackEvent;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public LongBool TransactionsSupported
        {
            get {
                return FTransactionsSupported;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string ConnectionName
        {
            get {
                return GetConnectionName();
            }
            set {
                SetConnectionName(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string DriverName
        {
            get {
                return FDriverName;
            }
            set {
                SetDriverName(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string GetDriverFunc
        {
            get {
                return FGetDriverFunc;
            }
            set {
                FGetDriverFunc = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool KeepConnection
        {
            get {
                return FKeepConnection;
            }
            set {
                SetKeepConnection(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string LibraryName
        {
            get {
                return GetLibraryName();
            }
            set {
                FLibraryName = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool LoadParamsOnConnect
        {
            get {
                return FLoadParamsOnConnect;
            }
            set {
                FLoadParamsOnConnect = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        public bool LoginPrompt
        {
            get {
                return base.LoginPrompt;
            }
            set {
                base.LoginPrompt = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public TStrings Params
        {
            get {
                return FParams;
            }
            set {
                SetParams(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(12)))]
        public TTableScopes TableScope
        {
            get {
                return FTableScope;
            }
            set {
                FTableScope = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string VendorLib
        {
            get {
                return GetVendorLib();
            }
            set {
                FVendorLib = value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterConnect()
        {
            return base.AfterConnect;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterConnect(TNotifyEvent Value)
        {
            base.AfterConnect = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterDisconnect()
        {
            return base.AfterDisconnect;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(TNotifyEvent Value)
        {
            base.AfterDisconnect = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeConnect()
        {
            return base.BeforeConnect;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(TNotifyEvent Value)
        {
            base.BeforeConnect = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeDisconnect()
        {
            return base.BeforeDisconnect;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(TNotifyEvent Value)
        {
            base.BeforeDisconnect = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSQLConnectionLoginEvent get_OnLogin()
        {
            return FOnLogin;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLogin(TSQLConnectionLoginEvent Value)
        {
            FOnLogin = Value;
        }
        
        /// <summary>
        /// Holds a single handler: add replaces any previous one, and remove clears whatever
        /// handler is set, whichever delegate is passed.
        /// </summary>
        public event TSQLConnectionLoginEvent OnLogin {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OnLogin(value);
            }
            remove {
                set_OnLogin(null);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool Connected
        {
            get {
                return base.Connected;
            }
            set {
                base.Connected = value;
            }
        }
        
        /// <summary>
        /// Runs the SqlExpr class constructor first so its static state exists before any
        /// connection is used.
        /// </summary>
        static TSQLConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
        }
        
        /// <summary>
        /// Returns whether a handler was assigned, which tells Login to skip its own dialog.
        /// </summary>
        private static bool InvokeLoginEvent([In] ref ConnectionPropsHolder p, [In] TSQLConnection Self)
        {
            bool result_ = Self.FOnLogin != null;
            if (result_) {
                Self.FOnLogin(Self, p.ConnectionProps);
            }
            return result_;
        }
        
        /// <summary>
        /// Loads a driver's default params by setting the connection name to the driver name for a
        /// moment and reading that section from the driver registry. The name is then cleared again
        /// and the VendorLib, LibraryName and GetDriverFunc entries are dropped, since these are
        /// held in their own fields.
        /// </summary>
        private static void ResetDriverParams([In] TSQLConnection Self)
        {
            Self.FConnectionName = Self.DriverName;
            Self.LoadParamsFromIniFile(Self.DriverRegistryFile);
            Self.FConnectionName = "";
            int Index = Self.Params.IndexOfName("VendorLib");
            if ((Index != -1)) {
                Self.Params.Delete(Index);
            }
            Index = Self.Params.IndexOfName("LibraryName");
            if ((Index != -1)) {
                Self.Params.Delete(Index);
            }
            Index = Self.Params.IndexOfName("GetDriverFunc");
            if ((Index != -1)) {
                Self.Params.Delete(Index);
            }
        }
    }
}
