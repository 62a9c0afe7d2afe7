/*
 * Declares the managed binding for an external ActiveX frame control. IWpToolFrameOCX is the dual
 * interface the host calls, and IWpToolFrameOCXEvents is the dispatch-only interface the control
 * calls back on. No member has a body: each is an InternalCall stub with Runtime code, so the
 * runtime forwards every call through COM to the control, bound by the Guid and DispId values.
 * Data such as Init's inputs, SaveData's output and the address strings crosses as BSTR strings
 * rather than objects. Each event has one ComVisible(false) delegate with a matching signature,
 * for use as a .NET handler type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocumentGeneratorOCX
{

    /// <summary>
    /// No InterfaceType is given, so this binds as a dual interface and the runtime calls through
    /// the vtable in declaration order. Inserting, removing or reordering members shifts every
    /// later slot and breaks the binding to the control's registered interface. The Guid must also
    /// stay as the control registers it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("114C7443-6066-4000-9BCE-33A2F4ED362B")]
    [ComImport]
    public interface IWpToolFrameOCX
    {
        /// <summary>
        /// DispId -512 is the standard Font property id (DISPID_FONT). The three SpecialName
        /// accessors, get_, let_ and set_, are the get, by-value put and by-reference put sides of
        /// that one property, declared as separate methods.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp get_Font();
        /// <summary>
        /// let_Font passes the font interface by value, which is the plain assignment form.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void let_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// set_Font takes the font by ref, which is the putref form of the same DispId.
        /// </summary>
        [SpecialName]
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_Font([In] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// DISPID = 227
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Init([In] [MarshalAs(UnmanagedType.BStr)] string DataStr, [In] [MarshalAs(UnmanagedType.BStr)] string DocumentKinds, [In] [MarshalAs(UnmanagedType.BStr)] string StyleManagerStr, [In] [MarshalAs(UnmanagedType.BStr)] string FieldFormatManagerStr, [In] [MarshalAs(UnmanagedType.BStr)] string PictureManagerStr, [In] [MarshalAs(UnmanagedType.BStr)] string ParagraphBookMarkId, [In] int ParagraphBookMarkOption, [In] bool ExtendedEdit, [In] bool SystemTemplate, [In] int MarginLeft, [In] int MarginTop, [In] int MarginRight, [In] int MarginBottom);
        /// <summary>
        /// DISPID = 228
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetFocusHere();
        /// <summary>
        /// DISPID = 229
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SaveData([MarshalAs(UnmanagedType.BStr)] [Out] out string DataStr);
        /// <summary>
        /// DISPID = 230
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExceptionMsg();
        /// <summary>
        /// Command is a raw 32-bit code with no enum here, so callers pass the numeric values the
        /// control uses. The result crosses as VARIANT_BOOL (-1 or 0) and surfaces as a C# bool. A
        /// host can test a code here before passing it to ExecuteCommand.
        /// </summary>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool CanExecuteCommand([In] int Command);
        /// <summary>
        /// DISPID = 232
        /// </summary>
        [DispId(232)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool CanExecuteCheckedCommand([In] int Command, [In] [Out] ref bool Checked);
        /// <summary>
        /// DISPID = 233
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExecuteCommand([In] int Command);
        /// <summary>
        /// DISPID = 236
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void InitOCX([In] int ApplicationHandle);
        /// <summary>
        /// DISPID = 237
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int DoPerformMsg([In] int Msg, [In] int WParam, [In] int LParam);
        /// <summary>
        /// DISPID = 238
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DoUpdateActions();
        /// <summary>
        /// DISPID = 239
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void StylesChanged([In] [MarshalAs(UnmanagedType.BStr)] string StyleManagerStr);
        /// <summary>
        /// DISPID = 241
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IterateAddressesEx([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string AddressConverterStr, [In] [MarshalAs(UnmanagedType.BStr)] string AddressKindsStr);
        /// <summary>
        /// DISPID = 242
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ImportRtf([In] [MarshalAs(UnmanagedType.BStr)] string StreamStr);
    }

    /// <summary>
    /// The event interface is dispatch-only, so the control invokes these members through IDispatch
    /// by DispId. Ids 201–212 decide which method runs, not member order, and they must match the
    /// ids the control raises.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("1AEF1E5A-79B6-406E-BADD-EE17225E9578")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IWpToolFrameOCXEvents
    {
        /// <summary>
        /// PreserveSig tells the runtime not to translate a returned HRESULT into an exception for
        /// this notification; the same holds for every event up to OnPaint.
        /// </summary>
        [PreserveSig]
        [DispId(201)]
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
        [PreserveSig]
        [DispId(204)]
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
        /// Key is passed in and out. A handler can replace the 16-bit key value, and the new value
        /// is marshaled back to the control when the call returns.
        /// </summary>
        [PreserveSig]
        [DispId(207)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnKeyPress([In] [Out] ref short Key);
        [PreserveSig]
        [DispId(208)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnMouseEnter();
        [PreserveSig]
        [DispId(209)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnMouseLeave();
        [PreserveSig]
        [DispId(210)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnPaint();
        /// <summary>
        /// This event and the next lack PreserveSig, so the default HRESULT handling applies to
        /// them. Value arrives as a VARIANT_BOOL and is converted to bool.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnSetAnythingChanged([In] [MarshalAs(UnmanagedType.VariantBool)] bool Value);
        /// <summary>
        /// KindsStr is input only and AddressStr is in/out, so a handler may rewrite the address
        /// string. Result is out-only, so C# requires every handler path to assign it before
        /// returning.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnIterateAddressesExCallback([In] [MarshalAs(UnmanagedType.BStr)] string KindsStr, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string AddressStr, [MarshalAs(UnmanagedType.VariantBool)] [Out] out bool Result);
    }

    /// <summary>
    /// Each delegate repeats the parameter list of the event method with the same suffix, keeping
    /// its ref and out directions. ComVisible(false) keeps the delegates out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public delegate void IWpToolFrameOCXEvents_OnActivateEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnClickEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnCreateEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnDblClickEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnDeactivateEventHandler();
    /// <summary>
    /// Result is a plain out bool here, so a handler attached through this delegate must still set
    /// it on every path.
    /// </summary>
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEventHandler([In] [MarshalAs(UnmanagedType.BStr)] string KindsStr, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string AddressStr, out bool Result);
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnDestroyEventHandler();
    /// <summary>
    /// Because Key is ref short, a handler's edit to the key is visible to whoever invoked the
    /// delegate.
    /// </summary>
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnKeyPressEventHandler([In] [Out] ref short Key);
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnMouseEnterEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnMouseLeaveEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnPaintEventHandler();
    [ComVisible(false)]

    public delegate void IWpToolFrameOCXEvents_OnSetAnythingChangedEventHandler([In] [MarshalAs(UnmanagedType.VariantBool)] bool Value);
}
