using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocumentGeneratorOCX
{
    /// <summary>
    /// The word-processor control's coclass interface: its dual interface plus its events.
    /// </summary>
    [ComImport]
    [Guid("114C7443-6066-4000-9BCE-33A2F4ED362B")]
    [CoClass(typeof(WpToolFrameOCXClass))]
    public interface WpToolFrameOCX : IWpToolFrameOCX, IWpToolFrameOCXEvents_Event
    {
    }

    /// <summary>
    /// The table control's coclass interface: its dual interface plus its events.
    /// </summary>
    [ComImport]
    [Guid("A2B16E7B-88F7-40C6-A336-53CC8671B94F")]
    [CoClass(typeof(XMLTableFrameOCXClass))]
    public interface XMLTableFrameOCX : IXMLTableFrameOCX, IXMLTableFrameOCXEvents_Event
    {
    }

    /// <summary>
    /// The word-processor control's events as .NET events.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IWpToolFrameOCXEvents_Event
    {
        event IWpToolFrameOCXEvents_OnActivateEventHandler OnActivate;
        event IWpToolFrameOCXEvents_OnClickEventHandler OnClick;
        event IWpToolFrameOCXEvents_OnCreateEventHandler OnCreate;
        event IWpToolFrameOCXEvents_OnDblClickEventHandler OnDblClick;
        event IWpToolFrameOCXEvents_OnDestroyEventHandler OnDestroy;
        event IWpToolFrameOCXEvents_OnDeactivateEventHandler OnDeactivate;
        event IWpToolFrameOCXEvents_OnKeyPressEventHandler OnKeyPress;
        event IWpToolFrameOCXEvents_OnMouseEnterEventHandler OnMouseEnter;
        event IWpToolFrameOCXEvents_OnMouseLeaveEventHandler OnMouseLeave;
        event IWpToolFrameOCXEvents_OnPaintEventHandler OnPaint;
        event IWpToolFrameOCXEvents_OnSetAnythingChangedEventHandler OnSetAnythingChanged;
        event IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEventHandler OnIterateAddressesExCallback;
    }

    /// <summary>
    /// The table control's events, as the add_/remove_ pairs the event provider implements.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(IXMLTableFrameOCXEvents), typeof(IXMLTableFrameOCXEvents_EventProvider))]
    public interface IXMLTableFrameOCXEvents_Event
    {
        void add_OnActivate(IXMLTableFrameOCXEvents_OnActivateEventHandler handler);
        void remove_OnActivate(IXMLTableFrameOCXEvents_OnActivateEventHandler handler);
        void add_OnClick(IXMLTableFrameOCXEvents_OnClickEventHandler handler);
        void remove_OnClick(IXMLTableFrameOCXEvents_OnClickEventHandler handler);
        void add_OnCreate(IXMLTableFrameOCXEvents_OnCreateEventHandler handler);
        void remove_OnCreate(IXMLTableFrameOCXEvents_OnCreateEventHandler handler);
        void add_OnDblClick(IXMLTableFrameOCXEvents_OnDblClickEventHandler handler);
        void remove_OnDblClick(IXMLTableFrameOCXEvents_OnDblClickEventHandler handler);
        void add_OnDestroy(IXMLTableFrameOCXEvents_OnDestroyEventHandler handler);
        void remove_OnDestroy(IXMLTableFrameOCXEvents_OnDestroyEventHandler handler);
        void add_OnDeactivate(IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler);
        void remove_OnDeactivate(IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler);
        void add_OnKeyPress(IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler);
        void remove_OnKeyPress(IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler);
        void add_OnMouseEnter(IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler);
        void remove_OnMouseEnter(IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler);
        void add_OnMouseLeave(IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler);
        void remove_OnMouseLeave(IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler);
        void add_OnPaint(IXMLTableFrameOCXEvents_OnPaintEventHandler handler);
        void remove_OnPaint(IXMLTableFrameOCXEvents_OnPaintEventHandler handler);
        void add_OnSetAnythingChanged(IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler);
        void remove_OnSetAnythingChanged(IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler);
        void add_OnAddBookmarkActions(IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler);
        void remove_OnAddBookmarkActions(IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler);
        void add_OnIterateAddressesExCallback(IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler);
        void remove_OnIterateAddressesExCallback(IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler);
    }
}

namespace DocumentGeneratorOCX
{
    /// <summary>
    /// The word-processor control's events, raised by the control through its connection point.
    /// </summary>
    public partial class WpToolFrameOCXClass
    {
        public virtual extern event IWpToolFrameOCXEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IWpToolFrameOCXEvents_OnClickEventHandler OnClick;
        public virtual extern event IWpToolFrameOCXEvents_OnCreateEventHandler OnCreate;
        public virtual extern event IWpToolFrameOCXEvents_OnDblClickEventHandler OnDblClick;
        public virtual extern event IWpToolFrameOCXEvents_OnDestroyEventHandler OnDestroy;
        public virtual extern event IWpToolFrameOCXEvents_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event IWpToolFrameOCXEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IWpToolFrameOCXEvents_OnMouseEnterEventHandler OnMouseEnter;
        public virtual extern event IWpToolFrameOCXEvents_OnMouseLeaveEventHandler OnMouseLeave;
        public virtual extern event IWpToolFrameOCXEvents_OnPaintEventHandler OnPaint;
        public virtual extern event IWpToolFrameOCXEvents_OnSetAnythingChangedEventHandler OnSetAnythingChanged;
        public virtual extern event IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEventHandler OnIterateAddressesExCallback;
    }

    /// <summary>
    /// The table control's event add/remove pairs, carried out by the control.
    /// </summary>
    public partial class XMLTableFrameOCXClass
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnActivate(IXMLTableFrameOCXEvents_OnActivateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnActivate(IXMLTableFrameOCXEvents_OnActivateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnClick(IXMLTableFrameOCXEvents_OnClickEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnClick(IXMLTableFrameOCXEvents_OnClickEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnCreate(IXMLTableFrameOCXEvents_OnCreateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnCreate(IXMLTableFrameOCXEvents_OnCreateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDblClick(IXMLTableFrameOCXEvents_OnDblClickEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDblClick(IXMLTableFrameOCXEvents_OnDblClickEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDestroy(IXMLTableFrameOCXEvents_OnDestroyEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDestroy(IXMLTableFrameOCXEvents_OnDestroyEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnDeactivate(IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnDeactivate(IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnKeyPress(IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnKeyPress(IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnMouseEnter(IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnMouseEnter(IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnMouseLeave(IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnMouseLeave(IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnPaint(IXMLTableFrameOCXEvents_OnPaintEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnPaint(IXMLTableFrameOCXEvents_OnPaintEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnSetAnythingChanged(IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnSetAnythingChanged(IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnAddBookmarkActions(IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnAddBookmarkActions(IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnIterateAddressesExCallback(IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnIterateAddressesExCallback(IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler);
    }
}
