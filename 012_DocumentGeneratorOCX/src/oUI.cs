/*
 * Declares COM class wrappers for two ActiveX controls, along with the enums and event delegates
 * that go with them. Every method is an extern InternalCall stub with no managed body, so the
 * runtime forwards each call to the native control behind the class GUID. Strings cross the
 * boundary as BSTRs, and bool parameters follow the COM interop default of VARIANT_BOOL. Both
 * classes share one stock Font property and a common set of members for setup, message forwarding,
 * command handling, saving and address iteration. Events raised by the control reach managed code
 * through the event interface named in ComSourceInterfaces, using the delegates declared at the
 * end.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocumentGeneratorOCX;

[ComImport()]
[Guid("4E815667-B638-4322-914B-119BDD6C4145")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
[ComSourceInterfaces(typeof(IWpToolFrameOCXEvents))]
public partial class WpToolFrameOCXClass : IWpToolFrameOCX, WpToolFrameOCX, IWpToolFrameOCXEvents_Event {
    /// <summary>
    /// DispId -512 is the standard COM DISPID_FONT, the stock Font property. SpecialName and the
    /// get_, let_ and set_ prefixes mark the three accessors of that one property: read, assign by
    /// value (propput) and assign by reference (propputref).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [return: ComAliasName("stdole.IFontDisp")]
    public virtual extern stdole.IFontDisp get_Font();

    /// <summary>
    /// Hands the control an IFontDisp value for the stock Font property through propput.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);

    /// <summary>
    /// The ref parameter maps to propputref, so the control receives the reference itself rather
    /// than an assigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    public virtual extern void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

    /// <summary>
    /// Arguments are marshaled by position, so the order and types of all thirteen parameters must
    /// match the control's own signature: five BSTR strings, a bookmark option, two flags, then
    /// four margin integers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(227)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In, MarshalAs(UnmanagedType.BStr)] string DocumentKinds, [In, MarshalAs(UnmanagedType.BStr)] string StyleManagerStr, [In, MarshalAs(UnmanagedType.BStr)] string FieldFormatManagerStr, [In, MarshalAs(UnmanagedType.BStr)] string PictureManagerStr, [In, MarshalAs(UnmanagedType.BStr)] string ParagraphBookMarkId, [In] int ParagraphBookMarkOption, [In] bool ExtendedEdit, [In] bool SystemTemplate, [In] int MarginLeft, [In] int MarginTop, [In] int MarginRight, [In] int MarginBottom);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(228)]
    public virtual extern void SetFocusHere();

    /// <summary>
    /// The control allocates the BSTR for DataStr, and the marshaler copies it into a managed
    /// string and releases it. The int result is returned separately from that text.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(229)]
    public virtual extern int SaveData([MarshalAs(UnmanagedType.BStr)] out string DataStr);

    /// <summary>
    /// The BSTR return value is converted to a managed string on the way back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(230)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetExceptionMsg();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(231)]
    public virtual extern bool CanExecuteCommand([In] int Command);

    /// <summary>
    /// Checked is passed [In, Out], so the caller's value goes in and the control can write a new
    /// value back, apart from the bool return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(232)]
    public virtual extern bool CanExecuteCheckedCommand([In] int Command, [In, Out] ref bool Checked);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(233)]
    public virtual extern void ExecuteCommand([In] int Command);

    /// <summary>
    /// The handle is passed as a 32-bit int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(236)]
    public virtual extern void InitOCX([In] int ApplicationHandle);

    /// <summary>
    /// The message number and both parameters pass through as plain 32-bit ints, and the control's
    /// int result comes back unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(237)]
    public virtual extern int DoPerformMsg([In] int Msg, [In] int WParam, [In] int LParam);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(238)]
    public virtual extern void DoUpdateActions();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(239)]
    public virtual extern void StylesChanged([In, MarshalAs(UnmanagedType.BStr)] string StyleManagerStr);

    /// <summary>
    /// AddressConverterStr is marshaled both ways, so after the call the caller's variable holds
    /// whatever string the control wrote back. AddressKindsStr is input only.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(241)]
    public virtual extern void IterateAddressesEx([In, Out, MarshalAs(UnmanagedType.BStr)] ref string AddressConverterStr, [In, MarshalAs(UnmanagedType.BStr)] string AddressKindsStr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(242)]
    public virtual extern void ImportRtf([In, MarshalAs(UnmanagedType.BStr)] string StreamStr);
}

[ComImport()]
[Guid("068FE9B6-FE59-4C4E-B6D2-C0E2D3D39662")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
[ComSourceInterfaces(typeof(IXMLTableFrameOCXEvents))]
public partial class XMLTableFrameOCXClass : IXMLTableFrameOCX, XMLTableFrameOCX, IXMLTableFrameOCXEvents_Event {
    /// <summary>
    /// The same stock Font property, DISPID_FONT, as on the other control class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [return: ComAliasName("stdole.IFontDisp")]
    public virtual extern stdole.IFontDisp get_Font();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    public virtual extern void let_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(-512)]
    public virtual extern void set_Font([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

    /// <summary>
    /// Reads the flag that SetAnythingChanged writes. The OnSetAnythingChanged event delegate
    /// carries a bool of the same kind.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(226)]
    public virtual extern bool GetAnythingChanged();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(227)]
    public virtual extern void SetAnythingChanged([In] bool Value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(228)]
    public virtual extern void SetReadOnly([In] bool Value);

    /// <summary>
    /// Unlike Init on the other class, SystemTemplate comes before ExtendedEdit here, and
    /// TableUsages takes the place of the bookmark arguments. An argument list copied from the
    /// other Init would silently swap the two flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(229)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.BStr)] string DataStr, [In, MarshalAs(UnmanagedType.BStr)] string DocumentKinds, [In, MarshalAs(UnmanagedType.BStr)] string StyleManagerStr, [In, MarshalAs(UnmanagedType.BStr)] string FieldFormatManagerStr, [In, MarshalAs(UnmanagedType.BStr)] string PictureManagerStr, [In] int TableUsages, [In] bool SystemTemplate, [In] bool ExtendedEdit, [In] int MarginLeft, [In] int MarginTop, [In] int MarginRight, [In] int MarginBottom);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(230)]
    public virtual extern int SaveData([MarshalAs(UnmanagedType.BStr)] out string DataStr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(231)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetExceptionMsg();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(232)]
    public virtual extern bool CanExecuteCommand([In] int aCommand);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(233)]
    public virtual extern bool CanExecuteCheckedCommand([In] int aCommand, [In, Out] ref bool Checked);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(234)]
    public virtual extern void ExecuteCommand([In] int aCommand);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(236)]
    public virtual extern void SetTableWidth([In] int aWidth);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(237)]
    public virtual extern void AddTab([In] int aPos);

    /// <summary>
    /// Row and column are plain int indices, and the style is given as a single string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(238)]
    public virtual extern void AddTextInCell([In] int aRow, [In] int aCol, [In, MarshalAs(UnmanagedType.BStr)] string aText, [In, MarshalAs(UnmanagedType.BStr)] string aStyle);

    /// <summary>
    /// Differs from AddTextInCell by taking a base paragraph style plus a separate style data
    /// string instead of one style.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(239)]
    public virtual extern void AddTextInCell2([In] int aRow, [In] int aCol, [In, MarshalAs(UnmanagedType.BStr)] string aText, [In, MarshalAs(UnmanagedType.BStr)] string aBaseParagraphStyle, [In, MarshalAs(UnmanagedType.BStr)] string aStyleData);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(240)]
    public virtual extern void SetCellStyle([In] int aRow, [In] int aCol, [In, MarshalAs(UnmanagedType.BStr)] string aStyle);

    /// <summary>
    /// The style-data counterpart of SetCellStyle, taking the same row and column arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(241)]
    public virtual extern void SetCellStyle2([In] int aRow, [In] int aCol, [In, MarshalAs(UnmanagedType.BStr)] string aStyleData);

    /// <summary>
    /// aHeader picks which column set is counted, and GetColumnWidth and SetColumnWidth take the
    /// same flag with their Index.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(242)]
    public virtual extern int GetColumnCount([In] bool aHeader);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(243)]
    public virtual extern double GetColumnWidth([In] int Index, [In] bool aHeader);

    /// <summary>
    /// Widths are doubles here, while SetTableWidth takes an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(244)]
    public virtual extern void SetColumnWidth([In] int Index, [In] double Value, [In] bool aHeader);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(245)]
    public virtual extern bool ModifyColumns([In] bool aModifyHeader);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(247)]
    public virtual extern void InitOCX([In] int ApplicationHandle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(248)]
    public virtual extern int DoPerformMsg([In] int Msg, [In] int WParam, [In] int LParam);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(249)]
    public virtual extern void DoUpdateActions();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(250)]
    public virtual extern void StylesChanged([In, MarshalAs(UnmanagedType.BStr)] string StyleManagerStr);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(251)]
    public virtual extern void IterateAddressesEx([In, Out, MarshalAs(UnmanagedType.BStr)] ref string AddressConverterStr, [In, MarshalAs(UnmanagedType.BStr)] string AddressKindsStr);

    /// <summary>
    /// Row is passed as a plain int, and DeleteRowEx below takes the same argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(252)]
    public virtual extern void InsertRowEx([In] int Row);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(253)]
    public virtual extern void DeleteRowEx([In] int Row);
}

/// <summary>
/// The Guid gives the enum its type library identity. Only the explicit integer values cross the
/// COM boundary, so renumbering a member changes what the control receives.
/// </summary>
[Guid("F4AF8223-920F-4AFE-BBCF-8023AC4397B6")]
public enum TxActiveFormBorderStyle {
    afbNone = 0,
    afbSingle = 1,
    afbSunken = 2,
    afbRaised = 3,
}

/// <summary>
/// Values 0 to 2 are passed as integers, as with the other enums here.
/// </summary>
[Guid("0D9399D0-C988-429D-8A52-36432F52A81B")]
public enum TxMouseButton {
    mbLeft = 0,
    mbRight = 1,
    mbMiddle = 2,
}

[Guid("5FCC9F37-932A-49EA-8ECA-DCA2B82CD78A")]
public enum TxPopupMode {
    pmNone = 0,
    pmAuto = 1,
    pmExplicit = 2,
}

[Guid("2DA8B4FF-6E09-44DF-B4F0-C78EADF647FE")]
public enum TxPrintScale {
    poNone = 0,
    poProportional = 1,
    poPrintToFit = 2,
}

/// <summary>
/// ComVisible(false) keeps these delegates out of COM exposure. They serve only the managed event
/// wiring for the table control's events.
/// </summary>
[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnDblClickEventHandler();

[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnDeactivateEventHandler();

[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnDestroyEventHandler();

/// <summary>
/// Result is an out parameter, so every handler must assign it before returning. AddressStr is
/// marshaled both ways, so a handler can replace the string that goes back to the control.
/// </summary>
[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler([In, MarshalAs(UnmanagedType.BStr)] string KindsStr, [In(), Out(), MarshalAs(UnmanagedType.BStr)] ref string AddressStr, out bool Result);

/// <summary>
/// Key is passed by reference as a 16-bit value, so a handler can change the key the control sees
/// after the event.
/// </summary>
[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnKeyPressEventHandler([In(), Out()] ref short Key);

[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnMouseEnterEventHandler();

[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler();

[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnPaintEventHandler();

/// <summary>
/// Carries the new flag value as a bool when the event is raised.
/// </summary>
[ComVisible(false)]
public delegate void IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler([In] bool Value);
