/*
 * Declares the shared data types for a binding to the isc_ database client functions: small
 * internal structs that group related values, delegate types for callbacks and events, interfaces
 * for the native client library, event notification and SQL monitoring, and byte-backed enums.
 * Each [Flags] set enum pairs with a plain element enum through TSetElementTypeAttribute, and
 * gives the element with ordinal n the bit 1 << n. Each public type carries TUnitNameAttribute
 * with a unit string, so types from several units sit side by side in one namespace. The file
 * holds no logic; it fixes the shapes, signatures and numeric values that other code relies on.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl {
/// <summary>
/// Every internal struct here uses LayoutKind.Auto, so the runtime may order the fields as it
/// likes. The interop marshaler does not accept auto-layout structs, so these cannot be passed to
/// the native isc_ functions as raw memory; they only group values on the managed side.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct HandleWrapper 
{
/// <summary>
/// nint is pointer-sized, so Handle is 32 bits in a 32-bit process and 64 bits in a 64-bit one,
/// matching the IntPtr handles the interface methods take.
/// </summary>
public nint Handle;
}

[StructLayout(LayoutKind.Auto)]
internal struct SqlParams 
{
public TParams Params;
public bool Native;
/// <summary>
/// Dialect is an int, but the isc_dsql_ methods take the dialect as ushort, so it has to be
/// converted before it is passed; only values 0 to 65535 fit.
/// </summary>
public int Dialect;
/// <summary>
/// In default(SqlParams), SQL is null and not an empty string, and Params is null as well.
/// </summary>
public string SQL;
}

[StructLayout(LayoutKind.Auto)]
internal struct PrecisionInfo 
{
public bool PrecisionKnown;
}

[StructLayout(LayoutKind.Auto)]
internal struct FieldNameInfo 
{
public string FieldName;
}

[StructLayout(LayoutKind.Auto)]
internal struct FilerContext 
{
public TFiler Filer;
}

[StructLayout(LayoutKind.Auto)]
internal struct SqlWordScanState 
{
/// <summary>
/// As a struct, this scan state is copied on assignment and when passed by value. Code that moves
/// Index forward or flips the InQuote, InDouble, InComment or InSpecial flags has to work on one
/// shared variable (a field or a ref parameter), or the change is lost when that copy goes out of
/// scope.
/// </summary>
public string NextWord;
public int Index;
public bool InQuote;
public bool InDouble;
public bool InComment;
public bool InSpecial;
public string Result;
public bool Done;
}

[StructLayout(LayoutKind.Auto)]
internal struct FilerBinding 
{
public TFiler Filer;
}

[StructLayout(LayoutKind.Auto)]
internal struct SqlFieldLists 
{
/// <summary>
/// All five list strings start as null in default(SqlFieldLists), not as empty strings, so code
/// that appends to them must deal with null first.
/// </summary>
public string InsertFieldList;
public string InsertParamList;
public string UpdateFieldList;
public string WhereAllFieldList;
public string WherePrimaryFieldList;
}

[StructLayout(LayoutKind.Auto)]
internal struct FieldListInfo 
{
public string FieldList;
}

[StructLayout(LayoutKind.Auto)]
internal struct NameHolder 
{
public string Name;
}

[StructLayout(LayoutKind.Auto)]
internal struct ValueHolder 
{
public string Value;
}

[StructLayout(LayoutKind.Auto)]
internal struct SqlParseState 
{
/// <summary>
/// sProcessedSQL starts as null and iSQLPos as 0 in a default instance.
/// </summary>
public string sProcessedSQL;
public int iSQLPos;
}

[StructLayout(LayoutKind.Auto)]
internal struct RecordUpdateState 
{
/// <summary>
/// In default(RecordUpdateState), UpdateAction is uaFail because uaFail is ordinal 0 of
/// TIBUpdateAction. Buffer is 0 and bRecordsSkipped is false.
/// </summary>
public nint Buffer;
public TUpdateKind UpdateKind;
public TIBUpdateAction UpdateAction;
public bool bRecordsSkipped;
}

[StructLayout(LayoutKind.Auto)]
internal struct RecordBuffers 
{
/// <summary>
/// Copying this struct copies only the two addresses, not the memory they point to, so every copy
/// refers to the same buffers.
/// </summary>
public nint Buffer;
public nint OldBuffer;
}

[StructLayout(LayoutKind.Auto)]
internal struct IndexHolder 
{
public int Idx;
}

[StructLayout(LayoutKind.Auto)]
internal struct RunLengthState 
{
/// <summary>
/// Both counters start at 0 in a default instance.
/// </summary>
public int Position;
public int RunLen;
}

[StructLayout(LayoutKind.Auto)]
internal struct CharReadState 
{
/// <summary>
/// Character holds one UTF-16 code unit, and BytesRead is a separate count kept beside it. Neither
/// field is derived from the other.
/// </summary>
public char Character;
public int BytesRead;
}

/// <summary>
/// FP_ERROR and FP_STATUS share the shape (int code, IntPtr user context, IntPtr description) and
/// return int. When such a delegate is handed to native code, the managed side must keep the
/// delegate instance reachable for as long as native code may call it, or the garbage collector can
/// reclaim it.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBInstallHeader")]
public delegate int FP_ERROR(int IscCode, IntPtr UserContext, IntPtr ActionDescription);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBInstallHeader")]
public delegate int FP_STATUS(int Status, IntPtr UserContext, IntPtr ActionDescription);

/// <summary>
/// The Guid attribute fixes this interface's identity, so changing it breaks any lookup made by
/// that GUID.
/// </summary>
[System.Runtime.InteropServices.Guid("1D267E8A-B3CE-4673-8D54-3DDAD0B7906B")]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBIntf")]
public interface IGDSLibrary
{
    void LoadIBLibrary();
    bool TryIBLoad();
    void CheckIBLoaded();
    Elrevia.Delphi.Currency GetIBClientVersion();
    /// <summary>
    /// Most entry points take the status vector pointer first and return an int status. Buffer and
    /// string lengths are declared as short or ushort, so a length above 32767 cannot be given
    /// through a short parameter, and a length above 65535 cannot be given through a ushort one.
    /// </summary>
    int isc_attach_database(System.IntPtr status_vector, short db_name_length, System.IntPtr db_name, System.IntPtr db_handle, short parm_buffer_length, System.IntPtr parm_buffer);
    int isc_array_gen_sdl2(System.IntPtr status_vector, System.IntPtr isc_array_desc, System.IntPtr isc_arg3, System.IntPtr isc_arg4, System.IntPtr isc_arg5);
    int isc_array_get_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length);
    int isc_array_get_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr dest_array, int slice_length);
    int isc_array_lookup_bounds(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
    int isc_array_lookup_bounds2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
    int isc_array_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
    int isc_array_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor);
    int isc_array_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor);
    int isc_array_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr sql_dtype, System.IntPtr sql_length, System.IntPtr sql_dimensions, System.IntPtr descriptor);
    int isc_array_put_slice(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length);
    int isc_array_put_slice2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr array_id, System.IntPtr descriptor, System.IntPtr source_array, System.IntPtr slice_length);
    void isc_blob_default_desc(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name);
    void isc_blob_default_desc2(System.IntPtr descriptor, System.IntPtr table_name, System.IntPtr column_name);
    int isc_blob_gen_bpb(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length);
    int isc_blob_gen_bpb2(System.IntPtr status_vector, System.IntPtr to_descriptor, System.IntPtr from_descriptor, ushort bpb_buffer_length, System.IntPtr bpb_buffer, System.IntPtr bpb_length);
    int isc_blob_info(System.IntPtr status_vector, System.IntPtr blob_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);
    int isc_blob_lookup_desc(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global);
    int isc_blob_lookup_desc2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr trans_handle, System.IntPtr table_name, System.IntPtr column_name, System.IntPtr descriptor, System.IntPtr global);
    int isc_blob_set_desc(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor);
    int isc_blob_set_desc2(System.IntPtr status_vector, System.IntPtr table_name, System.IntPtr column_name, short subtype, short charset, short segment_size, System.IntPtr descriptor);
    int isc_cancel_blob(System.IntPtr status_vector, System.IntPtr blob_handle);
    int isc_cancel_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id);
    int isc_close_blob(System.IntPtr status_vector, System.IntPtr blob_handle);
    int isc_commit_retaining(System.IntPtr status_vector, System.IntPtr tran_handle);
    int isc_commit_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
    int isc_create_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_address);
    int isc_database_info(System.IntPtr status_vector, System.IntPtr db_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);
    /// <summary>
    /// The date, SQL date and SQL time decode and encode methods pass TCTimeStructure by ref. The
    /// timestamp variants (isc_decode_timestamp, isc_encode_timestamp) take the time structure as a
    /// bare IntPtr, so for those the caller must supply its own memory.
    /// </summary>
    void isc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);
    void isc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);
    void isc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);
    void isc_decode_timestamp(IntPtr ib_timestamp, System.IntPtr tm_date);
    int isc_detach_database(System.IntPtr status_vector, System.IntPtr db_handle);
    int isc_drop_database(System.IntPtr status_vector, System.IntPtr db_handle);
    int isc_dsql_alloc_statement2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr stmt_handle);
    int isc_dsql_describe(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_describe_bind(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_execute(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_execute2(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort dialect, System.IntPtr in_xsqlda, System.IntPtr out_xsqlda);
    int isc_dsql_execute_immediate(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_fetch(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_free_statement(System.IntPtr status_vector, System.IntPtr stmt_handle, ushort options);
    int isc_dsql_prepare(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr stmt_handle, ushort length, System.IntPtr statement, ushort dialect, System.IntPtr xsqlda);
    int isc_dsql_set_cursor_name(System.IntPtr status_vector, System.IntPtr stmt_handle, System.IntPtr cursor_name, ushort _type);
    int isc_dsql_sql_info(System.IntPtr status_vector, System.IntPtr stmt_handle, short item_length, System.IntPtr items, short buffer_length, System.IntPtr buffer);
    void isc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);
    void isc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);
    void isc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);
    void isc_encode_timestamp(System.IntPtr tm_date, System.IntPtr ib_timestamp);
    /// <summary>
    /// id_count is passed apart from the params event_list array, and nothing in the signature ties
    /// the count to the array length.
    /// </summary>
    int isc_event_block(System.IntPtr event_buffer, System.IntPtr result_buffer, ushort id_count, params IntPtr[] event_list);
    void isc_event_counts(System.IntPtr status_vector, short buffer_length, System.IntPtr event_buffer, System.IntPtr result_buffer);
    int isc_free(System.IntPtr isc_arg1);
    int isc_get_segment(System.IntPtr status_vector, System.IntPtr blob_handle, System.IntPtr actual_seg_length, ushort seg_buffer_length, System.IntPtr seg_buffer);
    int isc_interprete(System.IntPtr buffer, System.IntPtr status_vector);
    int isc_open_blob2(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr tran_handle, System.IntPtr blob_handle, System.IntPtr blob_id, short bpb_length, System.IntPtr bpb_buffer);
    int isc_prepare_transaction2(System.IntPtr status_vector, System.IntPtr tran_handle, short msg_length, System.IntPtr msg);
    int isc_put_segment(System.IntPtr status_vector, System.IntPtr blob_handle, ushort seg_buffer_len, System.IntPtr seg_buffer);
    /// <summary>
    /// event_function is typed as TISC_CALLBACK, which takes and returns nothing. Any context the
    /// callback needs reaches native code only through the separate event_function_arg pointer.
    /// </summary>
    int isc_que_events(System.IntPtr status_vector, System.IntPtr db_handle, System.IntPtr event_id, short length, System.IntPtr event_buffer, TISC_CALLBACK event_function, System.IntPtr event_function_arg);
    int isc_release_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name);
    int isc_rollback_retaining(System.IntPtr status_vector, System.IntPtr tran_handle);
    int isc_rollback_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name, ushort Option);
    int isc_rollback_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
    int isc_start_multiple(System.IntPtr status_vector, System.IntPtr tran_handle, short db_handle_count, System.IntPtr teb_vector_address);
    int isc_start_savepoint(System.IntPtr status_vector, System.IntPtr tran_handle, System.IntPtr tran_name);
    int isc_sqlcode(System.IntPtr status_vector);
    /// <summary>
    /// This method returns nothing; the text is written into the caller's buffer, whose size is
    /// given as a short.
    /// </summary>
    void isc_sql_interprete(short sqlcode, System.IntPtr buffer, short buffer_length);
    int isc_vax_integer(System.IntPtr buffer, short length);
    int isc_add_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
    int isc_delete_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
    int isc_modify_user(System.IntPtr status_vector, System.IntPtr user_sec_data);
    int isc_prepare_transaction(System.IntPtr status_vector, System.IntPtr tran_handle);
    int BLOB_put(char isc_arg1, System.IntPtr isc_arg2);
    int BLOB_get(IntPtr isc_arg1);
    int isc_service_attach(System.IntPtr status_vector, ushort isc_arg2, System.IntPtr isc_arg3, System.IntPtr service_handle, ushort isc_arg5, System.IntPtr isc_arg6);
    int isc_service_detach(System.IntPtr status_vector, System.IntPtr service_handle);
    int isc_service_query(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5, ushort isc_arg6, System.IntPtr isc_arg7, ushort isc_arg8, System.IntPtr isc_arg9);
    int isc_service_start(System.IntPtr status_vector, System.IntPtr service_handle, System.IntPtr recv_handle, ushort isc_arg4, System.IntPtr isc_arg5);
    void isc_get_client_version(System.IntPtr buffer);
    int isc_get_client_major_version();
    int isc_get_client_minor_version();
    /// <summary>
    /// isc_transaction_info follows the same item-list and result-buffer pattern as
    /// isc_database_info and isc_blob_info, with short lengths for both buffers.
    /// </summary>
    int isc_transaction_info(System.IntPtr status_vector, System.IntPtr tran_handle, short item_list_buffer_length, System.IntPtr item_list_buffer, short result_buffer_length, System.IntPtr result_buffer);
}

/// <summary>
/// GetAutoRegister is a method, not a property, so implementers decide whether the flag is stored
/// or worked out.
/// </summary>
[System.Runtime.InteropServices.Guid("9427DE09-46F7-4E1D-8B92-C1F88B47BF6D")]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBDatabase")]
public interface IIBEventNotifier
{
    void RegisterEvents();
    void UnRegisterEvents();
    bool GetAutoRegister();
}

/// <summary>
/// saNone takes ordinal 0, so each remaining member is one above its TIBTransactionAction
/// counterpart, and the order is the same. For example, saRollback is 1 and TARollback is 0, and
/// saCommitRetaining is 4 and TACommitRetaining is 3. Converting between the two enums by casting
/// the number would therefore be off by one.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBDatabase")]
public enum TAutoStopAction : byte
{
    saNone,
    saRollback,
    saCommit,
    saRollbackRetaining,
    saCommitRetaining
}

/// <summary>
/// TStrings is a reference type, so a handler that edits LoginParams changes the same list the
/// caller reads after the event returns.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBDatabase")]
public delegate void TIBDatabaseLoginEvent(TIBDatabase Database, TStrings LoginParams);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBDatabase")]
public enum TIBTransactionAction : byte
{
    TARollback,
    TACommit,
    TARollbackRetaining,
    TACommitRetaining
}

[System.Runtime.InteropServices.Guid("CF65434C-9B75-4298-BA7E-E6B85B3C769D")]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBSQLMonitor")]
public interface IIBSQLMonitorHook
{
    /// <summary>
    /// SendError has one overload with a database and one without, so an implementation must handle
    /// messages that have no database attached.
    /// </summary>
    void DBConnect(TIBDatabase db);
    void DBDisconnect(TIBDatabase db);
    void SendMisc(string Msg);
    void SendError(string Msg, TIBDatabase db);
    void SendError(string Msg);
    int GetMonitorCount();
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TBackupOption : byte
{
    IgnoreChecksums,
    IgnoreLimbo,
    MetadataOnly,
    NoGarbageCollection,
    OldMetadataDesc,
    NonTransportable,
    ConvertExtTables
}

/// <summary>
/// The bits are written out by hand as 1 &lt;&lt; ordinal of the matching TBackupOption. For
/// example, NonTransportable is ordinal 5 there and 32 here. Seven options use bits 1 to 64 of the
/// byte and leave 128 free. A member added to one enum needs a matching bit added to the other.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TBackupOption))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
[Flags]
public enum TBackupOptions : byte
{
    IgnoreChecksums = 1,
    IgnoreLimbo = 2,
    MetadataOnly = 4,
    NoGarbageCollection = 8,
    OldMetadataDesc = 16,
    NonTransportable = 32,
    ConvertExtTables = 64
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TLicensingAction : byte
{
    LicenseAdd,
    LicenseRemove
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TOutputBufferOption : byte
{
    ByLine,
    ByChunk
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TPropertyOption : byte
{
    Database,
    License,
    LicenseMask,
    ConfigParameters,
    Version,
    DBAlias
}

/// <summary>
/// The bits follow the TPropertyOption ordinals: DBAlias is ordinal 5 and bit 32, and Database plus
/// Version gives 1 | 16 = 17. Bits 64 and 128 of the byte are free.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TPropertyOption))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
[Flags]
public enum TPropertyOptions : byte
{
    Database = 1,
    License = 2,
    LicenseMask = 4,
    ConfigParameters = 8,
    Version = 16,
    DBAlias = 32
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TProtocol : byte
{
    TCP,
    SPX,
    NamedPipe,
    Local
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
public enum TRestoreOption : byte
{
    DeactivateIndexes,
    NoShadow,
    NoValidityCheck,
    OneRelationAtATime,
    Replace,
    CreateNewDB,
    UseAllSpace,
    ValidationCheck
}

/// <summary>
/// Eight options fill every bit of the byte, up to ValidationCheck = 128 for ordinal 7. A ninth
/// option would need a wider underlying type, as TExtractTypes uses.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBServices")]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TRestoreOption))]
[Flags]
public enum TRestoreOptions : byte
{
    DeactivateIndexes = 1,
    NoShadow = 2,
    NoValidityCheck = 4,
    OneRelationAtATime = 8,
    Replace = 16,
    CreateNewDB = 32,
    UseAllSpace = 64,
    ValidationCheck = 128
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public enum TCachedUpdateStatus : byte
{
    cusUnmodified,
    cusModified,
    cusInserted,
    cusDeleted,
    cusUninserted
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public enum TIBGeneratorApplyEvent : byte
{
    gamOnNewRecord,
    gamOnPost,
    gamOnServer
}

/// <summary>
/// UpdateAction is passed by ref, so whatever the handler assigns is what the caller sees
/// afterwards. The same holds for TIBUpdateRecordEvent below.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public delegate void TIBUpdateErrorEvent(TDataSet DataSet, EDatabaseError E, TUpdateKind UpdateKind, ref TIBUpdateAction UpdateAction);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public delegate void TIBUpdateRecordEvent(TDataSet DataSet, TUpdateKind UpdateKind, ref TIBUpdateAction UpdateAction);

/// <summary>
/// Each bit is 1 &lt;&lt; the TCachedUpdateStatus ordinal: cusDeleted is ordinal 3 and bit 8, and
/// cusUninserted is ordinal 4 and bit 16. A filter for modified and inserted rows is 2 | 4 = 6.
/// </summary>
[System.Serializable]
[Flags]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TCachedUpdateStatus))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public enum TIBUpdateRecordTypes : byte
{
    cusUnmodified = 1,
    cusModified = 2,
    cusInserted = 4,
    cusDeleted = 8,
    cusUninserted = 16
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public enum TLiveMode : byte
{
    lmInsert,
    lmModify,
    lmDelete,
    lmRefresh
}

/// <summary>
/// lmRefresh is ordinal 3 in TLiveMode and bit 8 here, and all four modes together give 15.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
[Flags]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TLiveMode))]
public enum TLiveModes : byte
{
    lmInsert = 1,
    lmModify = 2,
    lmDelete = 4,
    lmRefresh = 8
}

/// <summary>
/// The ordinals run from uaFail = 0 to uaApplied = 5, so default(TIBUpdateAction) is uaFail.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBCustomDataSet")]
public enum TIBUpdateAction : byte
{
    uaFail,
    uaAbort,
    uaSkip,
    uaRetry,
    uaApply,
    uaApplied
}

/// <summary>
/// The 17 members take the implicit values 0 (stmtDDL) to 16 (stmtStartSavepoint). Inserting a
/// member shifts the value of every member after it.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBScript")]
public enum TIBParseKind : byte
{
    stmtDDL,
    stmtDML,
    stmtSET,
    stmtCONNECT,
    stmtDrop,
    stmtCREATE,
    stmtINPUT,
    stmtUNK,
    stmtEMPTY,
    stmtTERM,
    stmtERR,
    stmtCOMMIT,
    stmtROLLBACK,
    stmtReconnect,
    stmtRollbackSavePoint,
    stmtReleaseSavePoint,
    stmtStartSavepoint
}

/// <summary>
/// Ignore is passed by ref, so the caller reads back whatever value the handler sets.
/// TIBSQLParseError has no such parameter and returns nothing.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBScript")]
public delegate void TIBSQLExecuteError(object Sender, string Error, string SQLText, int LineIndex, ref bool Ignore);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBScript")]
public delegate void TIBSQLParseError(object Sender, string Error, string SQLText, int LineIndex);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBScript")]
public delegate void TIBSQLParseStmt(object Sender, TIBParseKind AKind, string SQLText);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBTable")]
public enum TIBTableType : byte
{
    ttSystem,
    ttView
}

/// <summary>
/// ttSystem is bit 1 and ttView is bit 2, so both together give 3.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TIBTableType))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBTable")]
[Flags]
public enum TIBTableTypes : byte
{
    ttSystem = 1,
    ttView = 2
}

/// <summary>
/// All 123 members take implicit values, from ibxeUnknownError = 0 to ibxeUserNameExpected = 122.
/// Inserting a member anywhere but at the end shifts the value of every later one. The byte base
/// type allows at most 256 members.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IB")]
public enum TIBClientError : byte
{
    ibxeUnknownError,
    ibxeInterBaseMissing,
    ibxeInterBaseInstallMissing,
    ibxeIB60feature,
    ibxeNotSupported,
    ibxeNotPermitted,
    ibxeFileAccessError,
    ibxeConnectionTimeout,
    ibxeCannotSetDatabase,
    ibxeCannotSetTransaction,
    ibxeOperationCancelled,
    ibxeDPBConstantNotSupported,
    ibxeDPBConstantUnknown,
    ibxeTPBConstantNotSupported,
    ibxeTPBConstantUnknown,
    ibxeDatabaseClosed,
    ibxeDatabaseOpen,
    ibxeDatabaseNameMissing,
    ibxeNotInTransaction,
    ibxeInTransaction,
    ibxeTimeoutNegative,
    ibxeNoDatabasesInTransaction,
    ibxeUpdateWrongDB,
    ibxeUpdateWrongTR,
    ibxeDatabaseNotAssigned,
    ibxeTransactionNotAssigned,
    ibxeXSQLDAIndexOutOfRange,
    ibxeXSQLDANameDoesNotExist,
    ibxeEOF,
    ibxeBOF,
    ibxeInvalidStatementHandle,
    ibxeSQLOpen,
    ibxeSQLClosed,
    ibxeDatasetOpen,
    ibxeDatasetClosed,
    ibxeUnknownSQLDataType,
    ibxeInvalidColumnIndex,
    ibxeInvalidParamColumnIndex,
    ibxeInvalidDataConversion,
    ibxeColumnIsNotNullable,
    ibxeBlobCannotBeRead,
    ibxeBlobCannotBeWritten,
    ibxeEmptyQuery,
    ibxeCannotOpenNonSQLSelect,
    ibxeNoFieldAccess,
    ibxeFieldReadOnly,
    ibxeFieldNotFound,
    ibxeNotEditing,
    ibxeCannotInsert,
    ibxeCannotPost,
    ibxeCannotUpdate,
    ibxeCannotDelete,
    ibxeCannotRefresh,
    ibxeBufferNotSet,
    ibxeCircularReference,
    ibxeSQLParseError,
    ibxeUserAbort,
    ibxeDataSetUniDirectional,
    ibxeCannotCreateSharedResource,
    ibxeWindowsAPIError,
    ibxeColumnListsDontMatch,
    ibxeColumnTypesDontMatch,
    ibxeCantEndSharedTransaction,
    ibxeFieldUnsupportedType,
    ibxeCircularDataLink,
    ibxeEmptySQLStatement,
    ibxeIsASelectStatement,
    ibxeRequiredParamNotSet,
    ibxeNoStoredProcName,
    ibxeIsAExecuteProcedure,
    ibxeUpdateFailed,
    ibxeNotCachedUpdates,
    ibxeNotLiveRequest,
    ibxeNoProvider,
    ibxeNoRecordsAffected,
    ibxeNoTableName,
    ibxeCannotCreatePrimaryIndex,
    ibxeCannotDropSystemIndex,
    ibxeTableNameMismatch,
    ibxeIndexFieldMissing,
    ibxeInvalidCancellation,
    ibxeInvalidEvent,
    ibxeMaximumEvents,
    ibxeNoEventsRegistered,
    ibxeInvalidQueueing,
    ibxeInvalidRegistration,
    ibxeInvalidBatchMove,
    ibxeSQLDialectInvalid,
    ibxeSPBConstantNotSupported,
    ibxeSPBConstantUnknown,
    ibxeServiceActive,
    ibxeServiceInActive,
    ibxeServerNameMissing,
    ibxeQueryParamsError,
    ibxeStartParamsError,
    ibxeOutputParsingError,
    ibxeUseSpecificProcedures,
    ibxeSQLMonitorAlreadyPresent,
    ibxeCantPrintValue,
    ibxeEOFReached,
    ibxeEOFInComment,
    ibxeEOFInString,
    ibxeParamNameExpected,
    ibxeSuccess,
    ibxeDelphiException,
    ibxeNoOptionsSet,
    ibxeNoDestinationDirectory,
    ibxeNosourceDirectory,
    ibxeNoUninstallFile,
    ibxeOptionNeedsClient,
    ibxeOptionNeedsServer,
    ibxeInvalidOption,
    ibxeInvalidOnErrorResult,
    ibxeInvalidOnStatusResult,
    ibxeDPBConstantUnknownEx,
    ibxeTPBConstantUnknownEx,
    ibxeUnknownPlan,
    ibxeFieldSizeMismatch,
    ibxeEventAlreadyRegistered,
    ibxeStringTooLarge,
    ibxeIB65feature,
    ibxeIB70Feature,
    ibxeUserNameExpected
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IB")]
public enum TIBDataBaseErrorMessage : byte
{
    ShowSQLCode,
    ShowIBMessage,
    ShowSQLMessage
}

/// <summary>
/// The three flags give bits 1, 2 and 4, and all of them together give 7.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IB")]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TIBDataBaseErrorMessage))]
[Flags]
public enum TIBDataBaseErrorMessages : byte
{
    ShowSQLCode = 1,
    ShowIBMessage = 2,
    ShowSQLMessage = 4
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBSQL")]
public enum TIBSQLTypes : byte
{
    /// <summary>
    /// SQLUnknown is ordinal 0, so a default TIBSQLTypes value reads as unknown.
    /// </summary>
    SQLUnknown,
    SQLSelect,
    SQLInsert,
    SQLUpdate,
    SQLDelete,
    SQLDDL,
    SQLGetSegment,
    SQLPutSegment,
    SQLExecProcedure,
    SQLStartTransaction,
    SQLCommit,
    SQLRollback,
    SQLSelectForUpdate,
    SQLSetGenerator
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBSQL")]
public enum TIBXMLFlag : byte
{
    xmlAttribute,
    xmlDisplayNull,
    xmlNoHeader
}

/// <summary>
/// xmlAttribute, xmlDisplayNull and xmlNoHeader map to bits 1, 2 and 4 from their TIBXMLFlag
/// ordinals 0, 1 and 2.
/// </summary>
[System.Serializable]
[Flags]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBSQL")]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TIBXMLFlag))]
public enum TIBXMLFlags : byte
{
    xmlAttribute = 1,
    xmlDisplayNull = 2,
    xmlNoHeader = 4
}

/// <summary>
/// TExtractObjectTypes and TExtractType have different member lists, so their ordinals do not line
/// up. For example, eoTable is 2 while etTable is 1, so a cast between them picks the wrong member.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBExtract")]
public enum TExtractObjectTypes : byte
{
    eoDatabase,
    eoDomain,
    eoTable,
    eoView,
    eoProcedure,
    eoFunction,
    eoGenerator,
    eoException,
    eoBLOBFilter,
    eoRole,
    eoTrigger,
    eoForeign,
    eoIndexes,
    eoChecks,
    eoData
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBExtract")]
public enum TExtractType : byte
{
    etDomain,
    etTable,
    etRole,
    etTrigger,
    etForeign,
    etIndex,
    etData,
    etGrant,
    etCheck,
    etAlterProc
}

/// <summary>
/// Ten options need bits up to etAlterProc = 512 for ordinal 9, which is more than a byte can hold
/// (255), so this set enum uses ushort.
/// </summary>
[System.Serializable]
[Elrevia.Delphi.TSetElementTypeAttribute(typeof(TExtractType))]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBExtract")]
[Flags]
public enum TExtractTypes : ushort
{
    etDomain = 1,
    etTable = 2,
    etRole = 4,
    etTrigger = 8,
    etForeign = 16,
    etIndex = 32,
    etData = 64,
    etGrant = 128,
    etCheck = 256,
    etAlterProc = 512
}

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBDatabaseINI")]
public enum TIniFilePathOpt : byte
{
    ipoPathNone,
    ipoPathToServer,
    ipoPathRelative
}

/// <summary>
/// The factory takes no arguments and returns an IGDSLibrary implementation.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBIntf")]
public delegate IGDSLibrary TRegisterGDSLibrary();

/// <summary>
/// The buffer is a raw char pointer, so an invocation must be in an unsafe context. BufferSize is
/// an int, and the length actually read comes back through the ref ResultLength.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBExternals")]
public unsafe delegate short TISC_BlobGetSegment(IntPtr BlobHandle, char* Buffer, int BufferSize, ref int ResultLength);

/// <summary>
/// BufferLength is a short, so one put segment can describe at most 32767 chars, while the get side
/// takes an int buffer size.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBExternals")]
public unsafe delegate void TISC_BlobPutSegment(IntPtr BlobHandle, char* Buffer, short BufferLength);

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBHeader")]
public delegate int TISC_BLOB_CTL_SOURCE_FUNCTION();

/// <summary>
/// TISC_CALLBACK takes no arguments and returns nothing; it is the type isc_que_events takes for
/// its event_function.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBHeader")]
public delegate void TISC_CALLBACK();

[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBConnectionBroker")]
public delegate void TIBConnectionBrokerLogEvent(object Sender, string LogMessage);

}
