/*
 * Declares the COM binding for an external table frame ActiveX control. IXMLTableFrameOCX is the
 * dual interface the host calls to initialise the table from strings, edit rows, columns and
 * cells, and read the result back through SaveData. IXMLTableFrameOCXEvents is the dispatch-only
 * interface through which the control raises notifications. Every member is an InternalCall stub,
 * so calls go straight to the control by vtable slot or DispId. Compared with the IWpToolFrameOCX
 * binding, this one adds a changed flag, read-only mode and table editing, and its Init takes
 * SystemTemplate before ExtendedEdit, the reverse order, so positional arguments cannot be copied
 * between the two. Four delegates cover the activate, bookmark, click and create events.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocumentGeneratorOCX
{

    /// <summary>
    /// This binds as a dual interface called through the vtable in declaration order, so member
    /// order must match the control's type library. Adding or moving a member shifts every later
    /// slot. The Guid ties the binding to the registered interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A2B16E7B-88F7-40C6-A336-53CC8671B94F")]
    [ComImport]
    public interface IXMLTableFrameOCX
    {
        /// <summary>
        /// -512 is the stock Font DISPID. get_, let_ and set_ together form the get, put and putref
        /// sides of that one property.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        /// <summary>
        /// let_Font passes the font interface by value.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// set_Font passes the font interface by ref, the putref form.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// Returns the control's changed flag as a VARIANT_BOOL. SetAnythingChanged writes the same
        /// flag, and the event interface has OnSetAnythingChanged carrying a bool of the same type.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool GetAnythingChanged();
        /// <summary>
        /// Value crosses as VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAnythingChanged([In] [MarshalAs(UnmanagedType.VariantBool)] bool Value);
        /// <summary>
        /// This interface holds no fields, so nothing is cached on the managed side; the control
        /// alone keeps the read-only setting passed here.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetReadOnly([In] [MarshalAs(UnmanagedType.VariantBool)] bool Value);
        /// <summary>
        /// DISPID = 229
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Init([In] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In] [MarshalAs(UnmanagedType.BStr)] string DocumentKinds, [In] [MarshalAs(UnmanagedType.BStr)] string StyleManagerStr, [In] [MarshalAs(UnmanagedType.BStr)] string FieldFormatManagerStr, [In] [MarshalAs(UnmanagedType.BStr)] string PictureManagerStr, [In] int TableUsages, [In] bool SystemTemplate, [In] bool ExtendedEdit, [In] int MarginLeft, [In] int MarginTop, [In] int MarginRight, [In] int MarginBottom);
        /// <summary>
        /// DISPID = 230
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SaveData([MarshalAs(UnmanagedType.BStr)] [Out] out string DataStr);
        /// <summary>
        /// DISPID = 231
        /// </summary>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExceptionMsg();
        /// <summary>
        /// aCommand is a raw int code with no enum. The result crosses as VARIANT_BOOL, so a host
        /// can check a code here and then pass the same value to ExecuteCommand.
        /// </summary>
        [DispId(232)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool CanExecuteCommand([In] int aCommand);
        /// <summary>
        /// DISPID = 233
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool CanExecuteCheckedCommand([In] int aCommand, [In] [Out] ref bool Checked);
        /// <summary>
        /// DISPID = 234
        /// </summary>
        [DispId(234)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExecuteCommand([In] int aCommand);
        /// <summary>
        /// DISPID = 236
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTableWidth([In] int aWidth);
        /// <summary>
        /// aPos is a plain int passed by value; this declaration gives it no unit or origin.
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddTab([In] int aPos);
        /// <summary>
        /// DISPID = 238
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddTextInCell([In] int aRow, [In] int aCol, [In] [MarshalAs(UnmanagedType.BStr)] string aText, [In] [MarshalAs(UnmanagedType.BStr)] string aStyle);
        /// <summary>
        /// DISPID = 239
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddTextInCell2([In] int aRow, [In] int aCol, [In] [MarshalAs(UnmanagedType.BStr)] string aText, [In] [MarshalAs(UnmanagedType.BStr)] string aBaseParagraphStyle, [In] [MarshalAs(UnmanagedType.BStr)] string aStyleData);
        /// <summary>
        /// DISPID = 240
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCellStyle([In] int aRow, [In] int aCol, [In] [MarshalAs(UnmanagedType.BStr)] string aStyle);
        /// <summary>
        /// SetCellStyle takes an aStyle string, while this overload takes aStyleData for the cell
        /// at aRow, aCol. AddTextInCell and AddTextInCell2 split their style inputs the same way.
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetCellStyle2([In] int aRow, [In] int aCol, [In] [MarshalAs(UnmanagedType.BStr)] string aStyleData);
        /// <summary>
        /// The aHeader flag is also taken by GetColumnWidth and SetColumnWidth, and ModifyColumns
        /// has a matching aModifyHeader. Keep the flag the same between this count and the width
        /// calls that use indexes derived from it. The count is returned as I4.
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetColumnCount([In] [MarshalAs(UnmanagedType.VariantBool)] bool aHeader);
        /// <summary>
        /// The width is returned as an R8 double, so it can carry fractional values. SetColumnWidth
        /// takes the same double type, so a value read here can be written back unchanged.
        /// </summary>
        [DispId(243)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.R8)]
        double GetColumnWidth([In] int Index, [In] [MarshalAs(UnmanagedType.VariantBool)] bool aHeader);
        /// <summary>
        /// Nothing is returned, so a caller that needs the stored width reads it back with
        /// GetColumnWidth using the same Index and aHeader.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetColumnWidth([In] int Index, [In] double Value, [In] [MarshalAs(UnmanagedType.VariantBool)] bool aHeader);
        /// <summary>
        /// The result crosses as VARIANT_BOOL; this declaration does not say what true reports
        /// beyond the control's own answer.
        /// </summary>
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ModifyColumns([In] [MarshalAs(UnmanagedType.VariantBool)] bool aModifyHeader);
        /// <summary>
        /// DISPID = 247
        /// </summary>
        [DispId(247)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InitOCX([In] int ApplicationHandle);
        /// <summary>
        /// DISPID = 248
        /// </summary>
        [DispId(248)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int DoPerformMsg([In] int Msg, [In] int WParam, [In] int LParam);
        /// <summary>
        /// DISPID = 249
        /// </summary>
        [DispId(249)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DoUpdateActions();
        /// <summary>
        /// Takes a StyleManagerStr of the same name and type as Init's parameter. This lets a host
        /// pass updated style data after Init without calling Init again.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StylesChanged([In] [MarshalAs(UnmanagedType.BStr)] string StyleManagerStr);
        /// <summary>
        /// DISPID = 251
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IterateAddressesEx([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string AddressConverterStr, [In] [MarshalAs(UnmanagedType.BStr)] string AddressKindsStr);
        /// <summary>
        /// DISPID = 252
        /// </summary>
        [DispId(252)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InsertRowEx([In] int Row);
        /// <summary>
        /// DISPID = 253
        /// </summary>
        [DispId(253)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteRowEx([In] int Row);
    }

    /// <summary>
    /// The event interface is dispatch-only, so the control calls these members through IDispatch
    /// by DispIds 201–213. The ids, not member order or the differing attribute order below, decide
    /// which method runs.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("7E67A2F5-17E3-4D02-98AD-76D8278D0E35")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IXMLTableFrameOCXEvents
    {
        [DispId(201)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnActivate();
        [PreserveSig]
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnClick();
        [PreserveSig]
        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnCreate();
        [DispId(204)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDblClick();
        [PreserveSig]
        [DispId(205)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDestroy();
        [PreserveSig]
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnDeactivate();
        /// <summary>
        /// Key is ref short: a handler's change to the key is copied back to the control after the
        /// call.
        /// </summary>
        [PreserveSig]
        [DispId(207)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnKeyPress([In] [Out] ref short Key);
        [DispId(208)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnMouseEnter();
        [DispId(209)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnMouseLeave();
        [PreserveSig]
        [DispId(210)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnPaint();
        /// <summary>
        /// Here OnSetAnythingChanged carries PreserveSig. The two events below do not, so the
        /// default HRESULT handling applies to them.
        /// </summary>
        [PreserveSig]
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnSetAnythingChanged([In] [MarshalAs(UnmanagedType.VariantBool)] bool Value);
        /// <summary>
        /// BookMarkData is in/out, so a handler can edit it and the new string is marshaled back;
        /// NodeBookmarkId is input only.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnAddBookmarkActions([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string BookMarkData, [In] [MarshalAs(UnmanagedType.BStr)] string NodeBookmarkId);
        /// <summary>
        /// This has the same shape as the callback in IWpToolFrameOCXEvents. AddressStr may be
        /// rewritten in place, and Result is out-only, so every handler path must assign it.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnIterateAddressesExCallback([In] [MarshalAs(UnmanagedType.BStr)] string KindsStr, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string AddressStr, [MarshalAs(UnmanagedType.VariantBool)] [Out] out bool Result);
    }

    /// <summary>
    /// These delegates mirror the event signatures with ref and out directions intact.
    /// ComVisible(false) keeps them hidden from COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void IXMLTableFrameOCXEvents_OnActivateEventHandler();
    /// <summary>
    /// BookMarkData keeps its ref modifier, so a handler attached through this delegate can assign
    /// a new string to it.
    /// </summary>
    [ComVisible(false)]

    public delegate void IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string BookMarkData, [In] [MarshalAs(UnmanagedType.BStr)] string NodeBookmarkId);
    [ComVisible(false)]

    public delegate void IXMLTableFrameOCXEvents_OnClickEventHandler();
    [ComVisible(false)]

    public delegate void IXMLTableFrameOCXEvents_OnCreateEventHandler();
}
