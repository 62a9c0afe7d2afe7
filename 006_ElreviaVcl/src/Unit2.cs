/*
 * Declares byte-backed ordinal enums, two set-style [Flags] enums and event delegate types tagged
 * with the unit name Elrevia.Vcl.DBTables. In each flag enum, a member's value is 1 shifted left
 * by the position of the same-named member in the enum given to TSetElementType. Converting
 * between an ordinal and its flag therefore takes only a shift.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TBatchMode : byte
    {
        /// <summary>
        /// batDelete is 3, the same number as eBATMode.batchSUBTRACT; the five members match
        /// eBATMode by position, though this enum is byte-backed and that one uint.
        /// </summary>
        batAppend,
        batUpdate,
        batAppendUpdate,
        batDelete,
        batCopy
    }

    [Serializable]
    [Flags]
    [TSetElementType(typeof(TConfigModes))]
    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TConfigMode : byte
    {
        /// <summary>
        /// No member is 0, so an empty set is 0 and has no name; for example, cfmPersistent |
        /// cfmSession is 2 + 4 = 6.
        /// </summary>
        cfmVirtual = 0x1,
        cfmPersistent = 0x2,
        cfmSession = 0x4
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TConfigModes : byte
    {
        /// <summary>
        /// Positions 0 to 2 here are the shift counts for the TConfigMode bits 0x1, 0x2 and 0x4.
        /// </summary>
        cfmVirtual,
        cfmPersistent,
        cfmSession
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TDatabaseEvent : byte
    {
        dbOpen,
        dbClose,
        dbAdd,
        dbRemove,
        dbAddAlias,
        dbDeleteAlias,
        dbAddDriver,
        dbDeleteDriver
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public delegate void TDatabaseLoginEvent(TDatabase Database, TStrings LoginParams);

    [TUnitName("Elrevia.Vcl.DBTables")]
    public delegate void TDatabaseNotifyEvent(TDatabaseEvent DBEvent, object Param);

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TFinalizeNotifyKind : byte
    {
        fnBeforeFinalizeList,
        fnAfterFinalizeList
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public delegate void TFinalizeNotifyProc();

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TLockType : byte
    {
        ltReadLock,
        ltWriteLock
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TParamBindMode : byte
    {
        pbByName,
        pbByNumber
    }

    /// <summary>
    /// Continue is passed by ref, so the caller sees the value the handler leaves in it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public delegate void TPasswordEvent(object Sender, ref bool Continue);

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TRecNoStatus : byte
    {
        rnDbase,
        rnParadox,
        rnNotSupported
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TTableType : byte
    {
        ttDefault,
        ttParadox,
        ttDBase,
        ttFoxPro,
        ttASCII
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TTraceFlag : byte
    {
        tfQPrepare,
        tfQExecute,
        tfError,
        tfStmt,
        tfConnect,
        tfTransact,
        tfBlob,
        tfMisc,
        tfVendor,
        tfDataIn,
        tfDataOut
    }

    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTraceFlag))]
    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TTraceFlags : ushort
    {
        /// <summary>
        /// The last member, tfDataOut, is ordinal 10 in TTraceFlag, so 1 &lt;&lt; 10 = 1024; eleven
        /// bits do not fit in a byte, and this enum is backed by ushort while TTraceFlag stays a
        /// byte.
        /// </summary>
        tfQPrepare = 1,
        tfQExecute = 2,
        tfError = 4,
        tfStmt = 8,
        tfConnect = 16,
        tfTransact = 32,
        tfBlob = 64,
        tfMisc = 128,
        tfVendor = 256,
        tfDataIn = 512,
        tfDataOut = 1024
    }

    [TUnitName("Elrevia.Vcl.DBTables")]
    public enum TTransIsolation : byte
    {
        /// <summary>
        /// Values 0 to 2 follow the same order as eXILType, from dirty read to repeatable read.
        /// </summary>
        tiDirtyRead,
        tiReadCommitted,
        tiRepeatableRead
    }

    /// <summary>
    /// Returns a CBRType like pfDBICallBack, but the handler gets only the info pointer, with no
    /// callback type or int argument.
    /// </summary>
    [TUnitName("Elrevia.Vcl.DBTables")]
    public delegate CBRType TBDECallbackEvent(IntPtr CBInfo);
}
