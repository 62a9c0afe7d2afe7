/*
 * Declares two COM interfaces through which an ADO command or recordset is tied to lower-level
 * objects. Every member passes a raw IUnknown pointer, except Chapter, which is a plain int.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// This interface is IUnknown-based, so it is reached only through its vtable. The getter and
    /// setter of OLEDBCommand must keep this order, because ComImport maps members to slots in
    /// declaration order.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000517-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface ADOCommandConstruction
    {
        [Browsable(false)]
        object OLEDBCommand { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("00000283-0000-0010-8000-00AA006D2EA4")]
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface ADORecordsetConstruction
    {
        [Browsable(false)]
        object Rowset { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Chapter is the only member here passed as a plain int rather than as an interface
        /// pointer.
        /// </summary>
        [Browsable(false)]
        int Chapter { get; set; }
        [Browsable(false)]
        object RowPosition { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }

}
