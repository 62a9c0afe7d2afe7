/*
 * Declares the ADO COM interfaces a managed caller uses to run commands, open connections, receive
 * connection events and walk recordsets, fields, parameters, properties and errors. It also
 * declares small internal structs that bundle values together. Both Command15.Execute and
 * Connection15.Execute return a _Recordset. Its Fields collection yields Field items, and
 * connection failures surface as Error items in Connection15.Errors. Because every interface is
 * ComImport, the runtime binds each member to a COM vtable slot by declaration order. Reordering,
 * removing or inserting members would therefore send calls to the wrong slot.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Vcl
{
    #region Interfaces
    /// <summary>
    /// With InterfaceIsDual, the runtime expects the IDispatch methods ahead of these members in
    /// the vtable, so the listed members occupy the slots after them. Browsable(false) on the
    /// properties only hides them from designer property grids.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000508-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Command15
    {
        [Browsable(false)]
        Properties Properties { get; }
        /// <summary>
        /// ActiveConnection is split into explicit accessor methods because it has two setters.
        /// set_ActiveConnection takes a typed connection, while _set_ActiveConnection takes a
        /// variant. Each setter has its own slot in the order shown.
        /// </summary>
        Elrevia.Vcl._Connection get_ActiveConnection();
        void set_ActiveConnection([In] Elrevia.Vcl._Connection ppvObject);
        void _set_ActiveConnection([OleVariant] object ppvObject);
        [Browsable(false)]
        string CommandText { get; [param: In] set; }
        [Browsable(false)]
        int CommandTimeout { get; set; }
        [Browsable(false)]
        Elrevia.Delphi.WordBool Prepared { get; set; }
        /// <summary>
        /// RecordsAffected comes back as a variant through out. Parameters is passed by ref, so the
        /// COM side reads and can write the same variant. Options is a plain int, not an
        /// enum-tagged code.
        /// </summary>
        Elrevia.Vcl._Recordset Execute([OleVariant, Out] out object RecordsAffected, [In, OleVariant] ref object Parameters, int Options);
        /// <summary>
        /// Type_ and Direction are enum codes carried as UInt32, and Value travels as a variant.
        /// The returned _Parameter can be passed to Parameters.Append, which accepts any object
        /// marshalled as IDispatch.
        /// </summary>
        Elrevia.Vcl._Parameter CreateParameter([In] string Name, [TOleEnum()] UInt32 Type_, [TOleEnum()] UInt32 Direction, int Size, [OleVariant] object Value);
        [Browsable(false)]
        Parameters Parameters { get; }
        /// <summary>
        /// TOleEnum is placed on the property and on both accessors, so the UInt32 code is tagged
        /// on both the read and the write path.
        /// </summary>
        [TOleEnum()]
        [Browsable(false)]
        UInt32 CommandType { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        string Name { get; [param: In] set; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Connection15
    {
        [Browsable(false)]
        Properties Properties { get; }
        [Browsable(false)]
        string ConnectionString { get; [param: In] set; }
        [Browsable(false)]
        int CommandTimeout { get; set; }
        [Browsable(false)]
        int ConnectionTimeout { get; set; }
        [Browsable(false)]
        string Version { get; }
        /// <summary>
        /// Close, Execute, the three transaction calls and Open sit between Version and Errors in
        /// the vtable, so no member may be inserted among them.
        /// </summary>
        void Close();
        /// <summary>
        /// Unlike Command15.Execute, the text is passed directly and there is no Parameters
        /// variant. The result is again a _Recordset, with the row count returned through the out
        /// variant.
        /// </summary>
        Elrevia.Vcl._Recordset Execute([In] string CommandText, [OleVariant, Out] out object RecordsAffected, int Options);
        /// <summary>
        /// BeginTrans returns an int. ConnectionEventsVt.BeginTransComplete likewise receives an
        /// int TransactionLevel.
        /// </summary>
        int BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        /// <summary>
        /// User ID and password are separate string arguments rather than parts of
        /// ConnectionString. WillConnect in ConnectionEventsVt receives these same four values by
        /// ref.
        /// </summary>
        void Open([In] string ConnectionString, [In] string UserID, [In] string Password, int Options);
        [Browsable(false)]
        Errors Errors { get; }
        [Browsable(false)]
        string DefaultDatabase { get; [param: In] set; }
        /// <summary>
        /// IsolationLevel, CursorLocation and Mode are UInt32 enum codes, whereas Attributes and
        /// State below are plain ints with no enum tag.
        /// </summary>
        [Browsable(false)]
        [TOleEnum()]
        UInt32 IsolationLevel { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        int Attributes { get; set; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 CursorLocation { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 Mode { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        string Provider { get; [param: In] set; }
        [Browsable(false)]
        int State { get; }
        /// <summary>
        /// Restrictions and SchemaID are loosely typed variants, while Schema is an enum code. The
        /// schema data comes back as an ordinary _Recordset.
        /// </summary>
        Elrevia.Vcl._Recordset OpenSchema([TOleEnum()] UInt32 Schema, [OleVariant] object Restrictions, [OleVariant] object SchemaID);
    }

    /// <summary>
    /// This interface is IUnknown-only, so an object implementing it is called through its vtable
    /// alone, with no IDispatch path. Each of its nine callbacks receives the raising _Connection
    /// as its last argument.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000402-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface ConnectionEventsVt
    {
        /// <summary>
        /// adStatus is passed by ref in every callback here, so a value a handler assigns is
        /// written back to the caller.
        /// </summary>
        void InfoMessage([In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        void BeginTransComplete(int TransactionLevel, [In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        void CommitTransComplete([In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        void RollbackTransComplete([In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        /// <summary>
        /// Source, CursorType, LockType and Options are all by ref, so a handler can replace the
        /// command text and cursor settings that arrive with the call. The command and recordset
        /// objects are passed alongside the connection.
        /// </summary>
        void WillExecute(ref string Source, [TOleEnum()] ref UInt32 CursorType, [TOleEnum()] ref UInt32 LockType, ref int Options, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Command pCommand, [In] Elrevia.Vcl._Recordset pRecordset, [In] Elrevia.Vcl._Connection pConnection);
        void ExecuteComplete(int RecordsAffected, [In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Command pCommand, [In] Elrevia.Vcl._Recordset pRecordset, [In] Elrevia.Vcl._Connection pConnection);
        /// <summary>
        /// All four connection values are by ref, so strings a handler assigns, including the
        /// password, are returned to the caller.
        /// </summary>
        void WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        void ConnectComplete([In] Elrevia.Vcl.Error pError, [TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
        /// <summary>
        /// Disconnect and the two Will callbacks carry no Error argument, unlike InfoMessage and
        /// the completion callbacks.
        /// </summary>
        void Disconnect([TOleEnum()] ref UInt32 adStatus, [In] Elrevia.Vcl._Connection pConnection);
    }

    /// <summary>
    /// Every member is get-only, so an Error can only be inspected, never edited. NativeError and
    /// SQLState are kept apart from the ADO Number.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Error
    {
        [Browsable(false)]
        int Number { get; }
        [Browsable(false)]
        string Source { get; }
        [Browsable(false)]
        string Description { get; }
        [Browsable(false)]
        string HelpFile { get; }
        [Browsable(false)]
        int HelpContext { get; }
        [Browsable(false)]
        string SQLState { get; }
        [Browsable(false)]
        int NativeError { get; }

    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000501-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Errors
    {
        [Browsable(false)]
        int Count { get; }
        /// <summary>
        /// Errors, Fields, Fields15, Parameters and Properties each expose _NewEnum with the same
        /// shape: an enumerator marshalled as a raw IUnknown that the caller must query for a
        /// usable enumeration interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        /// <summary>
        /// Index is marshalled as a variant, so the indexer accepts any value COM can put in a
        /// variant.
        /// </summary>
        [Browsable(false)]
        Elrevia.Vcl.Error this[[OleVariant] object Index] { get; }
        void Clear();
    }

    /// <summary>
    /// Field mixes value representations. Value is a TOleVarData, OriginalValue and UnderlyingValue
    /// are object variants, and DataFormat is a raw IUnknown.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0000054C-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Field
    {
        [Browsable(false)]
        Properties Properties { get; }
        [Browsable(false)]
        int ActualSize { get; }
        [Browsable(false)]
        int Attributes { get; set; }
        [Browsable(false)]
        int DefinedSize { get; set; }
        [Browsable(false)]
        string Name { get; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 Type_ { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        /// <summary>
        /// Value is typed as TOleVarData rather than object, so reading it does not go through the
        /// OleVariant marshalling used by OriginalValue and UnderlyingValue.
        /// </summary>
        [Browsable(false)]
        TOleVarData Value { get; set; }
        /// <summary>
        /// Precision and NumericScale are single bytes, so each holds 0 to 255.
        /// </summary>
        [Browsable(false)]
        byte Precision { get; set; }
        [Browsable(false)]
        byte NumericScale { get; set; }
        /// <summary>
        /// AppendChunk and GetChunk move data in pieces. AppendChunk takes each piece as a variant,
        /// and GetChunk returns up to Length units as a variant.
        /// </summary>
        void AppendChunk([OleVariant] object Data);
        [return: OleVariant()]
        object GetChunk(int Length);
        [OleVariant()]
        [Browsable(false)]
        object OriginalValue { [return: OleVariant()] get; }
        [OleVariant()]
        [Browsable(false)]
        object UnderlyingValue { [return: OleVariant()] get; }
        [Browsable(false)]
        object DataFormat { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }

    /// <summary>
    /// Fields starts with the same four members, in the same order, as Fields15 and then adds
    /// Append and Delete. The shared prefix keeps the first slots of both interfaces aligned.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0000054D-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Fields
    {
        [Browsable(false)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        [Browsable(false)]
        Elrevia.Vcl.Field this[[OleVariant] object Index] { get; }
        /// <summary>
        /// DefinedSize is an int, while Type_ and Attrib are enum codes. Delete below takes a
        /// variant Index like the indexer.
        /// </summary>
        void Append([In] string Name, [TOleEnum()] UInt32 Type_, int DefinedSize, [TOleEnum()] UInt32 Attrib);
        void Delete([OleVariant] object Index);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000506-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Fields15
    {
        [Browsable(false)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        [Browsable(false)]
        Elrevia.Vcl.Field this[[OleVariant] object Index] { get; }

    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("BD96C556-65A3-11D0-983A-00C04FC29E34")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface IDataspace
    {
        /// <summary>
        /// CreateObject returns the new object as an untyped variant, so callers must cast the
        /// result to the interface they expect.
        /// </summary>
        [return: OleVariant()]
        object CreateObject([In] string bstrProgid, [In] string bstrConnection);
        [Browsable(false)]
        int InternetTimeout { get; set; }

    }

    /// <summary>
    /// The indexer here comes after Append and Delete, unlike in Fields, where it comes before
    /// Append. This order must stay exactly as written.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0000050D-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Parameters
    {
        [Browsable(false)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        /// <summary>
        /// Object_ is marshalled as IDispatch, so anything added must support late binding.
        /// </summary>
        void Append([In, MarshalAs(UnmanagedType.IDispatch)] object Object_);
        void Delete([OleVariant] object Index);
        [Browsable(false)]
        Elrevia.Vcl._Parameter this[[OleVariant] object Index] { get; }

    }

    /// <summary>
    /// Properties has no Append or Delete, so managed code can only read, refresh and index the
    /// collection.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Properties
    {
        [Browsable(false)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object _NewEnum();
        void Refresh();
        [Browsable(false)]
        Elrevia.Vcl.Property_ this[[OleVariant] object Index] { get; }

    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Property_
    {
        /// <summary>
        /// Value and Attributes are writable, while Name and Type_ are get-only.
        /// </summary>
        [OleVariant()]
        [Browsable(false)]
        object Value { [return: OleVariant()] get; [param: OleVariant()] set; }
        [Browsable(false)]
        string Name { get; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 Type_ { [return: TOleEnum()] get; }
        [Browsable(false)]
        int Attributes { get; set; }

    }

    /// <summary>
    /// Recordset15 is the base member list that Recordset20 repeats verbatim.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0000050E-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Recordset15
    {
        [Browsable(false)]
        Properties Properties { get; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 AbsolutePosition { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        /// <summary>
        /// The ActiveConnection trio uses untyped values: set_ takes an IDispatch object, _set_
        /// takes a variant, and get_ returns a variant. This differs from Command15, whose getter
        /// returns a typed _Connection.
        /// </summary>
        void set_ActiveConnection([In, MarshalAs(UnmanagedType.IDispatch)] object pvar);
        void _set_ActiveConnection([OleVariant] object pvar);
        [return: OleVariant]
        object get_ActiveConnection();
        /// <summary>
        /// BOF and EOF are Elrevia.Delphi.WordBool values, not System.Boolean.
        /// </summary>
        [Browsable(false)]
        Elrevia.Delphi.WordBool BOF { get; }
        [OleVariant()]
        [Browsable(false)]
        object Bookmark { [return: OleVariant()] get; [param: OleVariant()] set; }
        [Browsable(false)]
        int CacheSize { get; set; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 CursorType { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        Elrevia.Delphi.WordBool EOF { get; }
        [Browsable(false)]
        Elrevia.Vcl.Fields Fields { get; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 LockType { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        int MaxRecords { get; set; }
        [Browsable(false)]
        int RecordCount { get; }
        /// <summary>
        /// Source follows the same split. set_Source takes an IDispatch object, such as a command,
        /// _set_Source takes plain text, and get_Source returns a variant.
        /// </summary>
        void set_Source([In, MarshalAs(UnmanagedType.IDispatch)] object pvSource);
        void _set_Source([In] string pvSource);
        [return: OleVariant]
        object get_Source();
        void AddNew([OleVariant] object FieldList, [OleVariant] object Values);
        void CancelUpdate();
        void Close();
        void Delete([TOleEnum()] UInt32 AffectRecords);
        [return: OleVariant()]
        object GetRows(int Rows, [OleVariant()] object Start, [OleVariant()] object Fields);
        void Move(int NumRecords, [OleVariant()] object Start);
        void MoveNext();
        void MovePrevious();
        void MoveFirst();
        void MoveLast();
        void Open([OleVariant()] object Source, [OleVariant()] object ActiveConnection, [TOleEnum()] UInt32 CursorType, [TOleEnum()] UInt32 LockType, int Options);
        void Requery(int Options);
        /// <summary>
        /// _xResync takes only AffectRecords. Recordset20 keeps it in this slot and adds a separate
        /// Resync with a ResyncValues argument at its end.
        /// </summary>
        void _xResync([TOleEnum()] UInt32 AffectRecords);
        void Update([OleVariant()] object Fields, [OleVariant()] object Values);
        [Browsable(false)]
        [TOleEnum()]
        UInt32 AbsolutePage { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 EditMode { [return: TOleEnum()] get; }
        [OleVariant()]
        [Browsable(false)]
        object Filter { [return: OleVariant()] get; [param: OleVariant()] set; }
        [Browsable(false)]
        int PageCount { get; }
        [Browsable(false)]
        int PageSize { get; set; }
        [Browsable(false)]
        string Sort { get; [param: In] set; }
        [Browsable(false)]
        int Status { get; }
        [Browsable(false)]
        int State { get; }
        /// <summary>
        /// _xClone takes no arguments. Recordset20 appends a separate Clone that takes a LockType.
        /// </summary>
        Elrevia.Vcl._Recordset _xClone();
        void UpdateBatch([TOleEnum()] UInt32 AffectRecords);
        void CancelBatch([TOleEnum()] UInt32 AffectRecords);
        [TOleEnum()]
        [Browsable(false)]
        UInt32 CursorLocation { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        Elrevia.Vcl._Recordset NextRecordset([OleVariant, Out] out object RecordsAffected);
        Elrevia.Delphi.WordBool Supports([TOleEnum()] UInt32 CursorOptions);
        /// <summary>
        /// IndexerName makes the indexer be emitted as a property named Collect instead of Item.
        /// Both its Index and its value travel as variants.
        /// </summary>
        [IndexerName("Collect")]
        [Browsable(false)]
        object this[[OleVariant] object Index] { [return: OleVariant()] get; [param: OleVariant()] set; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 MarshalOptions { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        void Find([In] string Criteria, int SkipRecords, [TOleEnum()] UInt32 SearchDirection, [OleVariant()] object Start);
    }

    /// <summary>
    /// Recordset20 repeats every Recordset15 member, from Properties through Find, in identical
    /// order and then appends Cancel through Resync. The repeated prefix keeps those first slots
    /// matching, so new members may only be added after Resync.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("0000054F-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface Recordset20
    {
        [Browsable(false)]
        Properties Properties { get; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 AbsolutePosition { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        void set_ActiveConnection([In, MarshalAs(UnmanagedType.IDispatch)] object pvar);
        void _set_ActiveConnection([OleVariant] object pvar);
        [return: OleVariant]
        object get_ActiveConnection();
        [Browsable(false)]
        Elrevia.Delphi.WordBool BOF { get; }
        [OleVariant()]
        [Browsable(false)]
        object Bookmark { [return: OleVariant()] get; [param: OleVariant()] set; }
        [Browsable(false)]
        int CacheSize { get; set; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 CursorType { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        Elrevia.Delphi.WordBool EOF { get; }
        [Browsable(false)]
        Elrevia.Vcl.Fields Fields { get; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 LockType { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        int MaxRecords { get; set; }
        [Browsable(false)]
        int RecordCount { get; }
        void set_Source([In, MarshalAs(UnmanagedType.IDispatch)] object pvSource);
        void _set_Source([In] string pvSource);
        [return: OleVariant]
        object get_Source();
        void AddNew([OleVariant] object FieldList, [OleVariant] object Values);
        void CancelUpdate();
        void Close();
        void Delete([TOleEnum()] UInt32 AffectRecords);
        [return: OleVariant()]
        object GetRows(int Rows, [OleVariant()] object Start, [OleVariant()] object Fields);
        void Move(int NumRecords, [OleVariant()] object Start);
        void MoveNext();
        void MovePrevious();
        void MoveFirst();
        void MoveLast();
        void Open([OleVariant()] object Source, [OleVariant()] object ActiveConnection, [TOleEnum()] UInt32 CursorType, [TOleEnum()] UInt32 LockType, int Options);
        void Requery(int Options);
        void _xResync([TOleEnum()] UInt32 AffectRecords);
        void Update([OleVariant()] object Fields, [OleVariant()] object Values);
        [Browsable(false)]
        [TOleEnum()]
        UInt32 AbsolutePage { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        [Browsable(false)]
        [TOleEnum()]
        UInt32 EditMode { [return: TOleEnum()] get; }
        [Browsable(false)]
        [OleVariant()]
        object Filter { [return: OleVariant()] get; [param: OleVariant()] set; }
        [Browsable(false)]
        int PageCount { get; }
        [Browsable(false)]
        int PageSize { get; set; }
        [Browsable(false)]
        string Sort { get; [param: In] set; }
        [Browsable(false)]
        int Status { get; }
        [Browsable(false)]
        int State { get; }
        Elrevia.Vcl._Recordset _xClone();
        void UpdateBatch([TOleEnum()] UInt32 AffectRecords);
        void CancelBatch([TOleEnum()] UInt32 AffectRecords);
        [TOleEnum()]
        [Browsable(false)]
        UInt32 CursorLocation { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        Elrevia.Vcl._Recordset NextRecordset([OleVariant, Out] out object RecordsAffected);
        Elrevia.Delphi.WordBool Supports([TOleEnum()] UInt32 CursorOptions);
        [IndexerName("Collect")]
        [Browsable(false)]
        object this[[OleVariant] object Index] { [return: OleVariant()] get; [param: OleVariant()] set; }
        [TOleEnum()]
        [Browsable(false)]
        UInt32 MarshalOptions { [return: TOleEnum()] get; [param: TOleEnum()] set; }
        void Find([In] string Criteria, int SkipRecords, [TOleEnum()] UInt32 SearchDirection, [OleVariant()] object Start);
        void Cancel();
        [Browsable(false)]
        object DataSource { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Save takes only a file name and a format code, with no options argument.
        /// </summary>
        void Save([In] string FileName, [TOleEnum()] UInt32 PersistFormat);
        [Browsable(false)]
        object ActiveCommand { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [Browsable(false)]
        Elrevia.Delphi.WordBool StayInSync { get; set; }
        /// <summary>
        /// GetString returns rows as one string built from the given column delimiter, row
        /// delimiter and null text. NumRows limits how many rows are included.
        /// </summary>
        string GetString([TOleEnum()] UInt32 StringFormat, int NumRows, [In] string ColumnDelimeter, [In] string RowDelimeter, [In] string NullExpr);
        [Browsable(false)]
        string DataMember { get; [param: In] set; }
        /// <summary>
        /// Both bookmarks are passed as variants, like Bookmark itself, and the comparison result
        /// is an enum code.
        /// </summary>
        [return: TOleEnum()]
        UInt32 CompareBookmarks([OleVariant] object Bookmark1, [OleVariant] object Bookmark2);
        Elrevia.Vcl._Recordset Clone([TOleEnum()] UInt32 LockType);
        void Resync([TOleEnum()] UInt32 AffectRecords, [TOleEnum()] UInt32 ResyncValues);

    }
    #endregion

    /// <summary>
    /// All ten structs below use LayoutKind.Auto, so the runtime may reorder their fields. They
    /// bundle values for managed use and are not laid out for passing to native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct CommandConnection
    {
        public String CommandText;
        public String ConnectionString;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct CharBuffer
    {
        public Char CurChar;
        public StringBuilder Buffer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ValueState
    {
        public String Value;
        public bool Loading;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct RecordsetError
    {
        /// <summary>
        /// RecordsetError pairs the same kinds of Error and _Recordset objects that appear together
        /// in the event and recordset interfaces above.
        /// </summary>
        public Elrevia.Vcl.Error pError;
        public Elrevia.Vcl._Recordset pRecordset;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ConnectionSource
    {
        public Object ActiveConnection;
        public Object Source;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct QueryParams
    {
        public Elrevia.Vcl.TParams AParams;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerState
    {
        public Elrevia.Vcl.TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct AutoIncState
    {
        public bool HasAutoIncProp;
    }

    /// <summary>
    /// FieldBuffer ties a TField to a raw memory address. NativeFormat marks how the bytes at
    /// Buffer are to be read.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FieldBuffer
    {
        public Elrevia.Vcl.TField Field;
        public IntPtr Buffer;
        public bool NativeFormat;
    }

    /// <summary>
    /// FieldData extends the FieldBuffer fields with a TOleVarData value and a second pointer,
    /// DataPtr, kept separate from Buffer.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FieldData
    {
        public Elrevia.Vcl.TField Field;
        public Elrevia.Vcl.TOleVarData LData;
        public IntPtr Buffer;
        public IntPtr DataPtr;
        public bool NativeFormat;
    }
}
