/*
 * Offers COM helper calls under their ole32 names. Each passes its arguments unchanged to
 * COMStandIn and returns its HRESULT, which callers treat as failed when negative.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units {
internal sealed class ActiveX
{
// ole32 is not on this machine: these COM calls go to the runtime's stand-in (COMStandIn).
internal static Boolean IsEqualGUID([In, MarshalAs(UnmanagedType.LPStruct)] Guid guid1, Guid guid2) { return COMStandIn.IsEqualGUID(guid1, guid2); }

/// <summary>
/// The created object comes back through pv as a plain Object. Callers cast it to the interface
/// they asked for with iid.
/// </summary>
[return: HRESULT]
internal static int CoCreateInstance([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] Object unkOuter, int dwClsContext, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out Object pv) { return COMStandIn.CoCreateInstance(clsid, unkOuter, dwClsContext, iid, out pv); }

/// <summary>
/// pszProgID comes back as a raw pointer, and the caller must turn it into a string.
/// </summary>
[return: HRESULT]
internal static int ProgIDFromCLSID([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, out IntPtr pszProgID) { return COMStandIn.ProgIDFromCLSID(clsid, out pszProgID); }

[return: HRESULT]
internal static int CLSIDFromProgID(IntPtr pszProgID, out Guid clsid) { return COMStandIn.CLSIDFromProgID(pszProgID, out clsid); }

/// <summary>
/// Makes the units this one depends on initialize before anything here is used.
/// </summary>
static ActiveX()
{
    Elrevia.Delphi.Units.System.__initializer();
    Messages.__initializer();
    Windows.__initializer();
    Types.__initializer();
    ActiveX.__initializer();
}

private class UnitTypes
{
    private Guid TIID;
    private Guid TCLSID;
    private Guid FMTID;
    private Guid TFmtID;
    private IntPtr PSafeArray;
    private tagDISPPARAMS TDispParams;
    private tagDISPPARAMS DISPPARAMS;
    private tagEXCEPINFO TExcepInfo;
    private tagEXCEPINFO EXCEPINFO;
} // UnitTypes

internal static void __initializer()
{
}

} // ActiveX

} // Elrevia.Vcl.Units
