namespace Elrevia.Vcl
{
    /// <summary>
    /// Define the RecordsetEventsVt COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("00000403-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface RecordsetEventsVt
    {
        /// <summary>
        /// This interface is IUnknown-based, so the runtime calls its methods by slot, in
        /// declaration order. All eleven methods must keep this order and these signatures, or a
        /// callback will reach the wrong method. adStatus is passed by ref in every method, so a
        /// value the handler writes goes back to the caller. cFields is the number of entries
        /// carried in the Fields variant.
        /// </summary>
        void WillChangeField(int cFields, [OleVariant()] object Fields, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        /// <summary>
        /// pError carries the error object for the change that has finished. adStatus stays
        /// writable by the handler.
        /// </summary>
        void FieldChangeComplete(int cFields, [OleVariant()] object Fields, [System.Runtime.InteropServices.In()] Elrevia.Vcl.Error pError, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        /// <summary>
        /// adReason is carried as an unsigned 32-bit enum value. cRecords is the count of records
        /// involved.
        /// </summary>
        void WillChangeRecord([TOleEnum()] uint adReason, int cRecords, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        /// <summary>
        /// This is the same shape as WillChangeRecord, with pError added ahead of the status.
        /// </summary>
        void RecordChangeComplete([TOleEnum()] uint adReason, int cRecords, [System.Runtime.InteropServices.In()] Elrevia.Vcl.Error pError, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        void WillChangeRecordset([TOleEnum()] uint adReason, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        void RecordsetChangeComplete([TOleEnum()] uint adReason, [System.Runtime.InteropServices.In()] Elrevia.Vcl.Error pError, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        void WillMove([TOleEnum()] uint adReason, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        void MoveComplete([TOleEnum()] uint adReason, [System.Runtime.InteropServices.In()] Elrevia.Vcl.Error pError, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        /// <summary>
        /// fMoreData is passed by ref so that the handler can report back through it. WordBool is a
        /// 16-bit boolean.
        /// </summary>
        void EndOfRecordset(ref Elrevia.Delphi.WordBool fMoreData, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        /// <summary>
        /// Progress is measured against MaxProgress. For example, 250 of 1000 means a quarter has
        /// been fetched.
        /// </summary>
        void FetchProgress(int Progress, int MaxProgress, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
        void FetchComplete([System.Runtime.InteropServices.In()] Elrevia.Vcl.Error pError, [TOleEnum()] ref uint adStatus, [System.Runtime.InteropServices.In()] Elrevia.Vcl._Recordset pRecordset);
    }

    /// <summary>
    /// Define comatible delegate for the TOnBeginTransComplete event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="TransactionLevel">Original event parameter: TransactionLevel</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TBeginTransCompleteEvent(TADOConnection Connection, int TransactionLevel, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);
    
    /// <summary>
    /// Define comatible delegate for the TOnConnectError event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TConnectErrorEvent(TADOConnection Connection, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnDisconnect event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TDisconnectEvent(TADOConnection Connection, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnEndOfRecordset event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="MoreData">Original event parameter: MoreData</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TEndOfRecordsetEvent(TCustomADODataSet DataSet, ref Elrevia.Delphi.WordBool MoreData, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnExecuteComplete event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="RecordsAffected">Original event parameter: RecordsAffected</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    /// <param name="Command">Original event parameter: Command</param>
    /// <param name="Recordset">Original event parameter: Recordset</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TExecuteCompleteEvent(TADOConnection Connection, int RecordsAffected, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus, Elrevia.Vcl._Command Command, Elrevia.Vcl._Recordset Recordset);

    /// <summary>
    /// Define comatible delegate for the TOnFetchProgress event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Progress">Original event parameter: Progress</param>
    /// <param name="MaxProgress">Original event parameter: MaxProgress</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TFetchProgressEvent(TCustomADODataSet DataSet, int Progress, int MaxProgress, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnFieldChangeComplete event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="FieldCount">Original event parameter: FieldCount</param>
    /// <param name="Fields">Original event parameter: Fields</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TFieldChangeCompleteEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant()] object Fields, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnInfoMessage event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TInfoMessageEvent(TADOConnection Connection, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnRecordChangeComplete event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Reason">Original event parameter: Reason</param>
    /// <param name="RecordCount">Original event parameter: RecordCount</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TRecordChangeCompleteEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnRecordsetCreate event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Recordset">Original event parameter: Recordset</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TRecordsetCreate(TCustomADODataSet DataSet, Elrevia.Vcl._Recordset Recordset);

    /// <summary>
    /// Define comatible delegate for the TOnRecordsetError event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Reason">Original event parameter: Reason</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TRecordsetErrorEvent(TCustomADODataSet DataSet, TEventReason Reason, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnRecordsetEvent event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Error">Original event parameter: Error</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TRecordsetEvent(TCustomADODataSet DataSet, Elrevia.Vcl.Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnRecordsetReasonEvent event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Reason">Original event parameter: Reason</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TRecordsetReasonEvent(TCustomADODataSet DataSet, TEventReason Reason, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnWillChangeField event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="FieldCount">Original event parameter: FieldCount</param>
    /// <param name="Fields">Original event parameter: Fields</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TWillChangeFieldEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant()] object Fields, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnWillChangeRecord event.
    /// </summary>
    /// <param name="DataSet">Original event parameter: DataSet</param>
    /// <param name="Reason">Original event parameter: Reason</param>
    /// <param name="RecordCount">Original event parameter: RecordCount</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TWillChangeRecordEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnWillConnect event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="ConnectionString">Original event parameter: ConnectionString</param>
    /// <param name="UserID">Original event parameter: UserID</param>
    /// <param name="Password">Original event parameter: Password</param>
    /// <param name="ConnectOptions">Original event parameter: ConnectOptions</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TWillConnectEvent(TADOConnection Connection, ref string ConnectionString, ref string UserID, ref string Password, ref TConnectOption ConnectOptions, ref TEventStatus EventStatus);

    /// <summary>
    /// Define comatible delegate for the TOnWillExecute event.
    /// </summary>
    /// <param name="Connection">Original event parameter: Connection</param>
    /// <param name="CommandText">Original event parameter: CommandText</param>
    /// <param name="CursorType">Original event parameter: CursorType</param>
    /// <param name="LockType">Original event parameter: LockType</param>
    /// <param name="CommandType">Original event parameter: CommandType</param>
    /// <param name="ExecuteOptions">Original event parameter: ExecuteOptions</param>
    /// <param name="EventStatus">Original event parameter: EventStatus</param>
    /// <param name="Command">Original event parameter: Command</param>
    /// <param name="Recordset">Original event parameter: Recordset</param>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public delegate void TWillExecuteEvent(TADOConnection Connection, ref string CommandText, ref TCursorType CursorType, ref TADOLockType LockType, ref TCommandType CommandType, ref TExecuteOptions ExecuteOptions, ref TEventStatus EventStatus, Elrevia.Vcl._Command Command, Elrevia.Vcl._Recordset Recordset);

    /// <summary>
    /// Define the _ADO COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("00000534-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _ADO
    {
        /// <summary>
        /// This is a dual interface, so its members come after the IDispatch slots. It is get-only,
        /// so it takes a single slot.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Properties Properties
        {
            get;
        }
    }

    /// <summary>
    /// Define the _Collection COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("00000512-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _Collection
    {
        /// <summary>
        /// The member order here defines the vtable. Count, _NewEnum and Refresh must stay in this
        /// sequence.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        int Count
        {
            get;
        }
        /// <summary>
        /// The enumerator is returned as a raw IUnknown, not as a typed wrapper. The caller has to
        /// query it for an enumeration interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
    }

    /// <summary>
    /// Define the _Command COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("0000054E-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _Command
    {
        /// <summary>
        /// Properties is declared first because it fills the slot that _ADO holds. These interfaces
        /// do not inherit _ADO in C#, so the member is repeated at the start of the vtable, after
        /// the IDispatch slots of the dual interface.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Properties Properties
        {
            get;
        }
        /// <summary>
        /// ActiveConnection is split into three methods because it has two setters, one taking
        /// _Connection and one taking a variant. A C# property can carry only one setter. The order
        /// get, set, _set must match the slot order.
        /// </summary>
        Elrevia.Vcl._Connection get_ActiveConnection();
        void set_ActiveConnection([System.Runtime.InteropServices.In()] Elrevia.Vcl._Connection ppvObject);
        /// <summary>
        /// This setter accepts any variant, not only a _Connection.
        /// </summary>
        void _set_ActiveConnection([OleVariant()] object ppvObject);
        [System.ComponentModel.Browsable(false)]
        string CommandText
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int CommandTimeout
        {
            get;
            set;
        }
        /// <summary>
        /// Prepared is a 16-bit WordBool and not a C# bool.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Delphi.WordBool Prepared
        {
            get;
            set;
        }
        /// <summary>
        /// RecordsAffected comes back through an out variant. Options is a plain int.
        /// </summary>
        Elrevia.Vcl._Recordset Execute([OleVariant()] out object RecordsAffected, [System.Runtime.InteropServices.In()] [OleVariant()] ref object Parameters, int Options);
        /// <summary>
        /// Type_ and Direction are unsigned enum values. Size is an int.
        /// </summary>
        Elrevia.Vcl._Parameter CreateParameter([System.Runtime.InteropServices.In()] string Name, [TOleEnum()] uint Type_, [TOleEnum()] uint Direction, int Size, [OleVariant()] object Value);
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Parameters Parameters
        {
            get;
        }
        /// <summary>
        /// The command type travels as an unsigned 32-bit value, not as the byte-backed
        /// TCommandType.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [TOleEnum()]
        uint CommandType
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        string Name
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int State
        {
            get;
        }
        void Cancel();
    }

    /// <summary>
    /// Define the _Connection COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("00000550-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _Connection
    {
        /// <summary>
        /// Properties comes first to take the slot inherited from _ADO. Every member after it is
        /// bound by its position, and a get accessor takes the slot before its set accessor.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Properties Properties
        {
            get;
        }
        [System.ComponentModel.Browsable(false)]
        string ConnectionString
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int CommandTimeout
        {
            get;
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int ConnectionTimeout
        {
            get;
            set;
        }
        [System.ComponentModel.Browsable(false)]
        string Version
        {
            get;
        }
        void Close();
        Elrevia.Vcl._Recordset Execute([System.Runtime.InteropServices.In()] string CommandText, [OleVariant()] out object RecordsAffected, int Options);
        /// <summary>
        /// ADO returns the nesting level of the transaction that was just started.
        /// </summary>
        int BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        /// <summary>
        /// UserID and Password are marshalled inward only. Options is a plain int.
        /// </summary>
        void Open([System.Runtime.InteropServices.In()] string ConnectionString, [System.Runtime.InteropServices.In()] string UserID, [System.Runtime.InteropServices.In()] string Password, int Options);
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Errors Errors
        {
            get;
        }
        [System.ComponentModel.Browsable(false)]
        string DefaultDatabase
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        /// <summary>
        /// The isolation level travels as an unsigned 32-bit value, not as the byte-backed
        /// TIsolationLevel.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [TOleEnum()]
        uint IsolationLevel
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int Attributes
        {
            get;
            set;
        }
        /// <summary>
        /// The cursor location travels as an unsigned 32-bit value, not as the byte-backed
        /// TCursorLocation.
        /// </summary>
        [TOleEnum()]
        [System.ComponentModel.Browsable(false)]
        uint CursorLocation
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        [TOleEnum()]
        [System.ComponentModel.Browsable(false)]
        uint Mode
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        string Provider
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int State
        {
            get;
        }
        /// <summary>
        /// Schema is an unsigned enum value. Restrictions and SchemaID travel as variants, and ADO
        /// uses SchemaID only for a provider-specific schema.
        /// </summary>
        Elrevia.Vcl._Recordset OpenSchema([TOleEnum()] uint Schema, [OleVariant()] object Restrictions, [OleVariant()] object SchemaID);
        void Cancel();
    }

    /// <summary>
    /// Define the _DynaCollection COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("00000513-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _DynaCollection
    {
        /// <summary>
        /// Count, _NewEnum and Refresh repeat the members of _Collection, in the same order, so
        /// that the slot positions line up. Append and Delete only come after those three.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        int Count
        {
            get;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        /// <summary>
        /// The object is marshalled as IDispatch, so it has to be a COM object that exposes that
        /// interface.
        /// </summary>
        void Append([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Object_);
        /// <summary>
        /// Index is a variant, so one parameter can carry either kind of key that the collection
        /// accepts.
        /// </summary>
        void Delete([OleVariant()] object Index);
    }

    /// <summary>
    /// Define the _Parameter COM Interface
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADOInt")]
    [System.Runtime.InteropServices.Guid("0000050C-0000-0010-8000-00AA006D2EA4")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface _Parameter
    {
        /// <summary>
        /// Properties comes first, as in _ADO, so that the slots of the members that follow keep
        /// their positions.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        Elrevia.Vcl.Properties Properties
        {
            get;
        }
        [System.ComponentModel.Browsable(false)]
        string Name
        {
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        TOleVarData Value
        {
            get;
            set;
        }
        [System.ComponentModel.Browsable(false)]
        [TOleEnum()]
        uint Type_
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        [System.ComponentModel.Browsable(false)]
        [TOleEnum()]
        uint Direction
        {
            [return: TOleEnum()]
            get;
            [param: TOleEnum()]
            set;
        }
        /// <summary>
        /// Because this is a byte, the precision is limited to 0 to 255. The same holds for
        /// NumericScale.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        byte Precision
        {
            get;
            set;
        }
        [System.ComponentModel.Browsable(false)]
        byte NumericScale
        {
            get;
            set;
        }
        [System.ComponentModel.Browsable(false)]
        int Size
        {
            get;
            set;
        }
        /// <summary>
        /// The chunk is passed as a variant, so a long value can be supplied in pieces.
        /// </summary>
        void AppendChunk([OleVariant()] object Val);
        [System.ComponentModel.Browsable(false)]
        int Attributes
        {
            get;
            set;
        }
    }

        /// <summary>
    /// Define possible Enum values for the TADOLockType type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TADOLockType : byte
    {
        /// <summary>
        /// ltUnspecified is 0, and the other lock types take 1 to 4.
        /// </summary>
        ltUnspecified = 0,
        ltReadOnly = 1,
        ltPessimistic = 2,
        ltOptimistic = 3,
        ltBatchOptimistic = 4,
    }

    /// <summary>
    /// Define possible Enum values for the TAffectRecords type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TAffectRecords : byte
    {
        /// <summary>
        /// There are no explicit values, so the members take 0 to 3 in declaration order.
        /// Reordering them changes their numbers.
        /// </summary>
        arCurrent,
        arFiltered,
        arAll,
        arAllChapters,
    }

    /// <summary>
    /// Define possible Enum values for the TCommandType type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TCommandType : byte
    {
        cmdUnknown = 0,
        cmdText = 1,
        cmdTable = 2,
        cmdStoredProc = 3,
        cmdFile = 4,
        cmdTableDirect = 5,
    }

    /// <summary>
    /// Define possible Enum values for the TConnectMode type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TConnectMode : byte
    {
        /// <summary>
        /// These are single values, not flags. cmReadWrite = 3 is its own value, and this enum has
        /// no Flags attribute.
        /// </summary>
        cmUnknown = 0,
        cmRead = 1,
        cmWrite = 2,
        cmReadWrite = 3,
        cmShareDenyRead = 4,
        cmShareDenyWrite = 5,
        cmShareExclusive = 6,
        cmShareDenyNone = 7,
    }

    /// <summary>
    /// Define possible Enum values for the TConnectOption type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TConnectOption : byte
    {
        coConnectUnspecified = 0,
        coAsyncConnect = 1,
    }

    /// <summary>
    /// Define possible Enum values for the TCursorLocation type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TCursorLocation : byte
    {
        /// <summary>
        /// clUseServer is 0, so a zero value selects the server side.
        /// </summary>
        clUseServer = 0,
        clUseClient = 1,
    }

    /// <summary>
    /// Define possible Enum values for the TCursorOption type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TCursorOption : byte
    {
        /// <summary>
        /// These ordinals are the bit positions used by TCursorOptions. They must stay contiguous
        /// from 0. If a member is inserted or reordered here, the matching set value has to move
        /// with it.
        /// </summary>
        coHoldRecords = 0,
        coMovePrevious = 1,
        coAddNew = 2,
        coDelete = 3,
        coUpdate = 4,
        coBookmark = 5,
        coApproxPosition = 6,
        coUpdateBatch = 7,
        coResync = 8,
        coNotify = 9,
        coFind = 10,
        coSeek = 11,
        coIndex = 12,
    }

    /// <summary>
    /// Defined composed flags type used for TCursorOption
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TCursorOption))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TCursorOptions : ushort
    {
        /// <summary>
        /// The value of each member is 1 shifted left by the ordinal of the matching TCursorOption
        /// member, as named by TSetElementTypeAttribute. For example, coIndex has ordinal 12, so it
        /// is 1 &lt;&lt; 12 = 4096. That needs 13 bits, which is why this enum is a ushort and not
        /// a byte. coAddNew plus coDelete is 4 | 8 = 12, and 0 is the empty set. The type is
        /// Serializable, so changing any value changes how stored sets read back.
        /// </summary>
        coHoldRecords = 1,
        coMovePrevious = 2,
        coAddNew = 4,
        coDelete = 8,
        coUpdate = 16,
        coBookmark = 32,
        coApproxPosition = 64,
        coUpdateBatch = 128,
        coResync = 256,
        coNotify = 512,
        coFind = 1024,
        coSeek = 2048,
        coIndex = 4096,
    }

    /// <summary>
    /// Define possible Enum values for the TCursorType type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TCursorType : byte
    {
        /// <summary>
        /// ctUnspecified is 0, and the cursor types take 1 to 4.
        /// </summary>
        ctUnspecified = 0,
        ctOpenForwardOnly = 1,
        ctKeyset = 2,
        ctDynamic = 3,
        ctStatic = 4,
    }

    /// <summary>
    /// Define possible Enum values for the TEventReason type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TEventReason : byte
    {
        /// <summary>
        /// The values run from 0 to 14, which fits well within the byte range.
        /// </summary>
        erAddNew = 0,
        erDelete = 1,
        erUpdate = 2,
        erUndoUpdate = 3,
        erUndoAddNew = 4,
        erUndoDelete = 5,
        erRequery = 6,
        erResynch = 7,
        erClose = 8,
        erMove = 9,
        erFirstChange = 10,
        erMoveFirst = 11,
        erMoveNext = 12,
        erMovePrevious = 13,
        erMoveLast = 14,
    }

    /// <summary>
    /// Define possible Enum values for the TEventStatus type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TEventStatus : byte
    {
        /// <summary>
        /// Handlers read and write these values through their ref EventStatus parameter.
        /// </summary>
        esOK = 0,
        esErrorsOccured = 1,
        esCantDeny = 2,
        esCancel = 3,
        esUnwantedEvent = 4,
    }

    /// <summary>
    /// Define possible Enum values for the TExecuteOption type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TExecuteOption : byte
    {
        /// <summary>
        /// These ordinals 0 to 3 are the bit positions used by TExecuteOptions.
        /// </summary>
        eoAsyncExecute = 0,
        eoAsyncFetch = 1,
        eoAsyncFetchNonBlocking = 2,
        eoExecuteNoRecords = 3,
    }

    /// <summary>
    /// Defined composed flags type used for TExecuteOption
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TExecuteOption))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TExecuteOptions : byte
    {
        /// <summary>
        /// Each value is 1 shifted left by the TExecuteOption ordinal. The highest value is 8, so
        /// the set fits in a byte. For example, eoAsyncExecute plus eoAsyncFetch is 1 | 2 = 3.
        /// </summary>
        eoAsyncExecute = 1,
        eoAsyncFetch = 2,
        eoAsyncFetchNonBlocking = 4,
        eoExecuteNoRecords = 8,
    }

    /// <summary>
    /// Define possible Enum values for the TFilterGroup type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TFilterGroup : byte
    {
        /// <summary>
        /// fgUnassigned is 0, so a zero value means that no filter group has been set.
        /// </summary>
        fgUnassigned = 0,
        fgNone = 1,
        fgPendingRecords = 2,
        fgAffectedRecords = 3,
        fgFetchedRecords = 4,
        fgPredicate = 5,
        fgConflictingRecords = 6,
    }

    /// <summary>
    /// Define possible Enum values for the TIsolationLevel type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TIsolationLevel : byte
    {
        /// <summary>
        /// This holds one level at a time and is not a flags set.
        /// </summary>
        ilUnspecified = 0,
        ilChaos = 1,
        ilReadUncommitted = 2,
        ilBrowse = 3,
        ilCursorStability = 4,
        ilReadCommitted = 5,
        ilRepeatableRead = 6,
        ilSerializable = 7,
        ilIsolated = 8,
    }

    /// <summary>
    /// Define possible Enum values for the TMarshalOption type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TMarshalOption : byte
    {
        moMarshalAll = 0,
        moMarshalModifiedOnly = 1,
    }

    /// <summary>
    /// Define possible Enum values for the TObjectState type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TObjectState : byte
    {
        /// <summary>
        /// In TObjectStates, stClosed is the bit 1, not 0. A TObjectStates value of 0 is therefore
        /// the empty set and does not mean closed. Only this single-value enum uses 0 for stClosed.
        /// </summary>
        stClosed = 0,
        stOpen = 1,
        stConnecting = 2,
        stExecuting = 3,
        stFetching = 4,
    }

    /// <summary>
    /// Defined composed flags type used for TObjectState
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TObjectState))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TObjectStates : byte
    {
        /// <summary>
        /// Each bit is 1 shifted left by the TObjectState ordinal. For example, stOpen plus
        /// stFetching is 2 | 16 = 18, and 0 holds no state at all.
        /// </summary>
        stClosed = 1,
        stOpen = 2,
        stConnecting = 4,
        stExecuting = 8,
        stFetching = 16,
    }

    /// <summary>
    /// Define possible Enum values for the TParameterAttribute type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TParameterAttribute : byte
    {
        /// <summary>
        /// These ordinals 0 to 2 are the bit positions used by TParameterAttributes.
        /// </summary>
        paSigned = 0,
        paNullable = 1,
        paLong = 2,
    }

    /// <summary>
    /// Defined composed flags type used for TParameterAttribute
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TParameterAttribute))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TParameterAttributes : byte
    {
        /// <summary>
        /// Each value is 1 shifted left by the TParameterAttribute ordinal. For example, paSigned
        /// plus paNullable is 1 | 2 = 3.
        /// </summary>
        paSigned = 1,
        paNullable = 2,
        paLong = 4,
    }

    /// <summary>
    /// Define possible Enum values for the TParameterDirection type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TParameterDirection : byte
    {
        pdUnknown = 0,
        pdInput = 1,
        pdOutput = 2,
        pdInputOutput = 3,
        pdReturnValue = 4,
    }

    /// <summary>
    /// Define possible Enum values for the TPersistFormat type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TPersistFormat : byte
    {
        pfADTG = 0,
        pfXML = 1,
    }

    /// <summary>
    /// Define possible Enum values for the TRecordStatus type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TRecordStatus : byte
    {
        /// <summary>
        /// The ordinals run from 0 to 17 and are the bit positions used by TRecordStatusSet.
        /// Because there are 18 of them, the set needs more than 16 bits.
        /// </summary>
        rsOK = 0,
        rsNew = 1,
        rsModified = 2,
        rsDeleted = 3,
        rsUnmodified = 4,
        rsInvalid = 5,
        rsMultipleChanges = 6,
        rsPendingChanges = 7,
        rsCanceled = 8,
        rsCantRelease = 9,
        rsConcurrencyViolation = 10,
        rsIntegrityViolation = 11,
        rsMaxChangesExceeded = 12,
        rsObjectOpen = 13,
        rsOutOfMemory = 14,
        rsPermissionDenied = 15,
        rsSchemaViolation = 16,
        rsDBDeleted = 17,
    }

    /// <summary>
    /// Defined composed flags type used for TRecordStatus
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TRecordStatus))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TRecordStatusSet : uint
    {
        /// <summary>
        /// This type is a uint because rsSchemaViolation = 65536 (1 &lt;&lt; 16) and rsDBDeleted =
        /// 131072 (1 &lt;&lt; 17) do not fit in a ushort, whose maximum is 65535. Each value is 1
        /// shifted left by the TRecordStatus ordinal. For example, rsNew plus rsModified is 2 | 4 =
        /// 6.
        /// </summary>
        rsOK = 1,
        rsNew = 2,
        rsModified = 4,
        rsDeleted = 8,
        rsUnmodified = 16,
        rsInvalid = 32,
        rsMultipleChanges = 64,
        rsPendingChanges = 128,
        rsCanceled = 256,
        rsCantRelease = 512,
        rsConcurrencyViolation = 1024,
        rsIntegrityViolation = 2048,
        rsMaxChangesExceeded = 4096,
        rsObjectOpen = 8192,
        rsOutOfMemory = 16384,
        rsPermissionDenied = 32768,
        rsSchemaViolation = 65536,
        rsDBDeleted = 131072,
    }

    /// <summary>
    /// Define possible Enum values for the TSchemaInfo type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TSchemaInfo : byte
    {
        /// <summary>
        /// The values run contiguously from 0 to 39, so they fit in a byte.
        /// </summary>
        siAsserts = 0,
        siCatalogs = 1,
        siCharacterSets = 2,
        siCollations = 3,
        siColumns = 4,
        siCheckConstraints = 5,
        siConstraintColumnUsage = 6,
        siConstraintTableUsage = 7,
        siKeyColumnUsage = 8,
        siReferentialConstraints = 9,
        siTableConstraints = 10,
        siColumnsDomainUsage = 11,
        siIndexes = 12,
        siColumnPrivileges = 13,
        siTablePrivileges = 14,
        siUsagePrivileges = 15,
        siProcedures = 16,
        siSchemata = 17,
        siSQLLanguages = 18,
        siStatistics = 19,
        siTables = 20,
        siTranslations = 21,
        siProviderTypes = 22,
        siViews = 23,
        siViewColumnUsage = 24,
        siViewTableUsage = 25,
        siProcedureParameters = 26,
        siForeignKeys = 27,
        siPrimaryKeys = 28,
        siProcedureColumns = 29,
        siDBInfoKeywords = 30,
        siDBInfoLiterals = 31,
        siCubes = 32,
        siDimensions = 33,
        siHierarchies = 34,
        siLevels = 35,
        siMeasures = 36,
        siProperties = 37,
        siMembers = 38,
        siProviderSpecific = 39,
    }

    /// <summary>
    /// Define possible Enum values for the TSeekOption type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TSeekOption : byte
    {
        soFirstEQ = 0,
        soLastEQ = 1,
        soAfterEQ = 2,
        soAfter = 3,
        soBeforeEQ = 4,
        soBefore = 5,
    }

    /// <summary>
    /// Define possible Enum values for the TXactAttribute type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TXactAttribute : byte
    {
        /// <summary>
        /// These ordinals are the bit positions used by TXactAttributes.
        /// </summary>
        xaCommitRetaining = 0,
        xaAbortRetaining = 1,
    }

    /// <summary>
    /// Defined composed flags type used for TXactAttribute
    /// </summary>
	[System.Flags][System.Serializable()]
    [Elrevia.Delphi.TSetElementTypeAttribute(typeof(TXactAttribute))]
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public enum TXactAttributes : byte
    {
        /// <summary>
        /// Each value is 1 shifted left by the TXactAttribute ordinal. Both flags together make 3.
        /// </summary>
        xaCommitRetaining = 1,
        xaAbortRetaining = 2,
    }

}
