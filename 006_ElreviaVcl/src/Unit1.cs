/*
 * Declares enumerations and callback delegate types tagged with the unit name Elrevia.Vcl.BDE;
 * they carry numeric codes and signatures but no behavior. Every enumeration is backed by uint and
 * numbered from 0 in declaration order, with DelayUpdErrOpType stating its zero explicitly, so a
 * member's position is its value. Reordering or inserting members therefore changes the numbers
 * stored or passed for every member after it. The three delegates describe callbacks that each
 * take an int parameter next to raw pointers, a DsInfoReq selector or a DataSources value.
 */
using System;
using Elrevia.Delphi;
using DataSources = Elrevia.Vcl.DataSources;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.BDE")]
    public enum CBSCType : uint
    {
        cbscRETURN,
        cbscSQL
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum CFGMode : uint
    {
        cfgPersistent,
        cfgSession,
        cfgAll
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum CROpType : uint
    {
        /// <summary>
        /// Values run from crNOOP = 0 to crDROPADD = 10, in declaration order.
        /// </summary>
        crNOOP,
        crADD,
        crCOPY,
        crMODIFY,
        crDROP,
        crREDO,
        crTABLE,
        crGROUP,
        crFAMILY,
        crDONE,
        crDROPADD
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBIDelayedUpdCmd : uint
    {
        /// <summary>
        /// dbiDelayedUpdCommit is 0, so dbiDelayedUpdPrepare, the last member, is 3.
        /// </summary>
        dbiDelayedUpdCommit,
        dbiDelayedUpdCancel,
        dbiDelayedUpdCancelCurrent,
        dbiDelayedUpdPrepare
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBILockType : uint
    {
        dbiNOLOCK,
        dbiWRITELOCK,
        dbiREADLOCK
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBIOBJType : uint
    {
        /// <summary>
        /// objFILLER takes 0, so objSYSTEM starts at 1 and objREPOSITORY ends at 9.
        /// </summary>
        objFILLER,
        objSYSTEM,
        objSESSION,
        objDRIVER,
        objDATABASE,
        objCURSOR,
        objSTATEMENT,
        objCLIENT,
        objDBSEC,
        objREPOSITORY
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBIOpenMode : uint
    {
        dbiREADWRITE,
        dbiREADONLY
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBIQryLang : uint
    {
        qrylangUNKNOWN,
        qrylangQBE,
        qrylangSQL
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBISearchCond : uint
    {
        keySEARCHEQ,
        keySEARCHGT,
        keySEARCHGEQ
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DBIShareMode : uint
    {
        dbiOPENSHARED,
        dbiOPENEXCL
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DelayUpdErrOpType : uint
    {
        /// <summary>
        /// Only this member has an explicit value; the rest follow it, so MODIFY, INSERT and DELETE
        /// are 1, 2 and 3.
        /// </summary>
        delayupdNONE = 0,
        delayupdMODIFY,
        delayupdINSERT,
        delayupdDELETE
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum DsInfoReq : uint
    {
        dsNumSources,
        dsDefSources,
        dsSource,
        dsFieldSource,
        dsFieldDefault,
        dsFieldDomainExpr,
        dsTblConstraint,
        dsNumTblConstraint
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum LIVENESS : uint
    {
        wantDEFAULT,
        wantLIVE,
        wantCANNED,
        wantSPEED
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum LKUPType : uint
    {
        lkupNONE,
        lkupPRIVATE,
        lkupALLCORRESP,
        lkupHELP,
        lkupALLCORRESPHELP
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum RINTQual : uint
    {
        rintRESTRICT,
        rintCASCADE
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum RINTType : uint
    {
        rintMASTER,
        rintDEPENDENT
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum STMTParamType : uint
    {
        paramUNKNOWN,
        paramIN,
        paramOUT,
        paramINOUT,
        paramRET
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum XLTMode : uint
    {
        xltNONE,
        xltRECORD,
        xltFIELD
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum eBATMode : uint
    {
        batchAPPEND,
        batchUPDATE,
        batchAPPENDUPDATE,
        batchSUBTRACT,
        batchCOPY
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum eXEnd : uint
    {
        xendCOMMIT,
        xendCOMMITKEEP,
        xendABORT
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum eXILType : uint
    {
        xilDIRTYREAD,
        xilREADCOMMITTED,
        xilREPEATABLEREAD
    }

    [TUnitName("Elrevia.Vcl.BDE")]
    public enum eXState : uint
    {
        xsINACTIVE,
        xsACTIVE
    }

    /// <summary>
    /// The handler gets a CBType, an int and an untyped IntPtr, and answers with a CBRType; the
    /// pointer has no type, so reading what it points to needs knowledge outside this signature.
    /// </summary>
    [TUnitName("Elrevia.Vcl.BDE")]
    public delegate CBRType pfDBICallBack(CBType ecbType, int iClientData, IntPtr CbInfo);

    /// <summary>
    /// DataSources is the alias from the using directive at the top, and it is passed by ref, so an
    /// assignment in the handler reaches the caller's variable; Req carries one of the DsInfoReq
    /// values, and the handler returns a ushort.
    /// </summary>
    [TUnitName("Elrevia.Vcl.BDE")]
    public delegate ushort pfDataSourcesCallback(int lUserVal, DsInfoReq Req, ref DataSources pDsSources);

    /// <summary>
    /// Each call gets an int, a raw pointer to a record buffer and an int record number, and
    /// returns a short.
    /// </summary>
    [TUnitName("Elrevia.Vcl.BDE")]
    public delegate short pfGENFilter(int ulClientData, IntPtr pRecBuf, int iPhyRecNum);
}
