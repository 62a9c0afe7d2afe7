/*
 * Routes events raised by a COM control to .NET delegates through the COM connection-point
 * protocol. IXMLTableFrameOCXEvents_EventProvider wraps the control's IConnectionPointContainer.
 * The first add_ call runs Init, which finds the connection point for a fixed interface ID and
 * starts a list of sinks. Each add_ call builds a new IXMLTableFrameOCXEvents_SinkHelper, advises
 * it on that shared point, stores the returned cookie in it and fills one of its delegate slots;
 * the sink methods forward to that slot when it is set. Each remove_ call unadvises the first
 * helper holding an equal delegate. Removing the last helper releases the point, so the next add_
 * starts over.
 */
namespace DocumentGeneratorOCX {
    /// <summary>
    /// ClassInterfaceType.None means no class interface is produced, so COM reaches the helper only
    /// through the events interface it implements, which is the object Advise hands to the control.
    /// FHidden marks the type as hidden in the type library.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IXMLTableFrameOCXEvents_SinkHelper : DocumentGeneratorOCX.IXMLTableFrameOCXEvents {
        
        /// <summary>
        /// One delegate slot per event. The provider's add_ methods set only one slot on each
        /// helper they create, so a helper forwards a single kind of event and its other sink
        /// methods return without doing anything.
        /// </summary>
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnActivateEventHandler m_OnActivateDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnClickEventHandler m_OnClickDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnCreateEventHandler m_OnCreateDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDblClickEventHandler m_OnDblClickDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDestroyEventHandler m_OnDestroyDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        
        /// <summary>
        /// Handler type for key presses; it takes the key code by reference, so a value the handler
        /// writes flows back out through OnKeyPress.
        /// </summary>
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnKeyPressEventHandler m_OnKeyPressDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseEnterEventHandler m_OnMouseEnterDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler m_OnMouseLeaveDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnPaintEventHandler m_OnPaintDelegate;
        
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler m_OnSetAnythingChangedDelegate;
        
        /// <summary>
        /// The handler receives the actions string by reference and may replace what goes back to
        /// the control.
        /// </summary>
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler m_OnAddBookmarkActionsDelegate;
        
        /// <summary>
        /// The handler receives text by reference and must assign cancel, matching the shape of
        /// OnIterateAddressesExCallback.
        /// </summary>
        public DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler m_OnIterateAddressesExCallbackDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper. The remove_ methods pass it
        /// to Unadvise to detach exactly this sink. It stays 0 until the add_ call stores the value
        /// from Advise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the control through the events interface. It invokes the delegate only on a
        /// helper created by add_OnActivate; on every other helper the slot is null and the call
        /// just returns.
        /// </summary>
        public void OnActivate() {
            if ((this.m_OnActivateDelegate != null)) {
                this.m_OnActivateDelegate();
            }
            else {
                // With no delegate in the slot the event is dropped: nothing is raised or thrown,
                // and the control sees a normal return.
                return;
            }
        }
        
        /// <summary>
        /// Forwards only on the helper whose OnClick slot was filled by add_OnClick; helpers
        /// serving other events ignore clicks.
        /// </summary>
        public void OnClick() {
            if ((this.m_OnClickDelegate != null)) {
                this.m_OnClickDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Forwards the create notification when this helper serves OnCreate. There are no
        /// arguments to pass or results to return.
        /// </summary>
        public void OnCreate() {
            if ((this.m_OnCreateDelegate != null)) {
                this.m_OnCreateDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Same dispatch rule for double clicks. A handler subscribed to OnClick is not called
        /// here, because it sits in a different slot on a different helper.
        /// </summary>
        public void OnDblClick() {
            if ((this.m_OnDblClickDelegate != null)) {
                this.m_OnDblClickDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Forwards the destroy notification to the OnDestroy slot if it is set. This helper stays
        /// advised afterwards until a remove_ call unadvises it.
        /// </summary>
        public void OnDestroy() {
            if ((this.m_OnDestroyDelegate != null)) {
                this.m_OnDestroyDelegate();
            }
            else {
                return;
            }
        }
        
        public void OnDeactivate() {
            if ((this.m_OnDeactivateDelegate != null)) {
                this.m_OnDeactivateDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// keyCode passes straight through by reference, so a value the handler writes replaces the
        /// one the control sent. With no handler, the control gets its own value back unchanged.
        /// </summary>
        public void OnKeyPress(ref short keyCode) {
            if ((this.m_OnKeyPressDelegate != null)) {
                this.m_OnKeyPressDelegate(ref keyCode);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Forwards mouse-enter only on helpers created by add_OnMouseEnter.
        /// </summary>
        public void OnMouseEnter() {
            if ((this.m_OnMouseEnterDelegate != null)) {
                this.m_OnMouseEnterDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Forwards mouse-leave only on helpers created by add_OnMouseLeave.
        /// </summary>
        public void OnMouseLeave() {
            if ((this.m_OnMouseLeaveDelegate != null)) {
                this.m_OnMouseLeaveDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Forwards the paint notification. No drawing context is passed at this layer, so the
        /// handler gets nothing but the call.
        /// </summary>
        public void OnPaint() {
            if ((this.m_OnPaintDelegate != null)) {
                this.m_OnPaintDelegate();
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// The control's bool is passed to the handler by value, and nothing is returned to the
        /// control.
        /// </summary>
        public void OnSetAnythingChanged(bool changed) {
            if ((this.m_OnSetAnythingChangedDelegate != null)) {
                this.m_OnSetAnythingChangedDelegate(changed);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// actions is in-out: the handler may replace it, and the control reads whatever it holds
        /// on return. bookmark is input only. With no handler, actions keeps the control's value.
        /// </summary>
        public void OnAddBookmarkActions(ref string actions, string bookmark) {
            if ((this.m_OnAddBookmarkActionsDelegate != null)) {
                this.m_OnAddBookmarkActionsDelegate(ref actions, bookmark);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// text is forwarded by reference, so the handler can rewrite the text that goes with
        /// address before the control reads it back.
        /// </summary>
        public void OnIterateAddressesExCallback(string address, ref string text, out bool cancel) {
            if ((this.m_OnIterateAddressesExCallbackDelegate != null)) {
                // The delegate takes cancel as an out parameter, so any handler must assign it,
                // and that value goes back to the control. With no handler, cancel is false.
                this.m_OnIterateAddressesExCallbackDelegate(address, ref text, out cancel);
            }
            else {
                cancel = false;
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create helpers; in the code shown, that is
        /// the provider's add_ methods. Every slot starts null and the cookie starts at 0. The
        /// creating add_ call sets the cookie and one slot only after Advise returns.
        /// </summary>
        internal IXMLTableFrameOCXEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnActivateDelegate = null;
            this.m_OnClickDelegate = null;
            this.m_OnCreateDelegate = null;
            this.m_OnDblClickDelegate = null;
            this.m_OnDestroyDelegate = null;
            this.m_OnDeactivateDelegate = null;
            this.m_OnKeyPressDelegate = null;
            this.m_OnMouseEnterDelegate = null;
            this.m_OnMouseLeaveDelegate = null;
            this.m_OnPaintDelegate = null;
            this.m_OnSetAnythingChangedDelegate = null;
            this.m_OnAddBookmarkActionsDelegate = null;
            this.m_OnIterateAddressesExCallbackDelegate = null;
        }
    }
    
    /// <summary>
    /// Supplies the add_ and remove_ accessors for each control event. All events share one
    /// connection point and one list of sinks. Every accessor locks this instance with Monitor, so
    /// adds and removes coming from different threads are serialized.
    /// </summary>
    internal sealed class IXMLTableFrameOCXEvents_EventProvider : DocumentGeneratorOCX.IXMLTableFrameOCXEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor from the control object. Init queries it each time the
        /// connection point has to be acquired, both the first time and after a full release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Every sink currently advised, across all events, in the order they were added. It is
        /// null before the first add_ and again after the last helper is removed; remove_ methods
        /// check for null, and add_ methods rely on Init to recreate it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected. The add_ methods call Init when they see null, and the remove_
        /// methods set it back to null after releasing it when the last sink goes away.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the events interface and starts an empty sink list. It
        /// is called only from add_ methods, under the lock, when m_ConnectionPoint is null, so it
        /// never replaces a list that still holds advised sinks.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pPoint = null;
            // These 16 bytes form the interface ID passed to FindConnectionPoint. They must
            // identify the same events interface that the sink helper implements.
            System.Guid tmp = new System.Guid(new byte[16] {
                        245,
                        162,
                        103,
                        126,
                        227,
                        23,
                        2,
                        77,
                        152,
                        173,
                        118,
                        216,
                        39,
                        141,
                        14,
                        53});
            // FindConnectionPoint on the ComTypes interface turns a failing HRESULT into an
            // exception. That exception leaves the add_ call before anything is advised;
            // m_ConnectionPoint stays null, so a later add_ tries again. A null container throws
            // NullReferenceException here.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pPoint);
            this.m_ConnectionPoint = pPoint;
            // A fresh list is fine here because Init only runs while nothing is connected.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call advises its own helper. Adding the same handler twice therefore makes it run
        /// twice per event, and each registration needs its own remove_. If Advise throws, the
        /// helper is never listed and the finally block still releases the lock.
        /// </summary>
        public void add_OnActivate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnActivateEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            // The helper is built before the lock is taken; it is not shared with anything until
            // Advise runs.
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            // Locks on the provider itself. Every add_ and remove_ takes this same lock, so the
            // null check plus Init, and all changes to the list, cannot interleave.
            System.Threading.Monitor.Enter(this);
            try {
                // Null both before the first add_ of any event and after the last remove_, so the
                // connection is made lazily in either case.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                // Advise hands the helper to the control as an event sink and returns the cookie
                // that identifies this subscription.
                temp0.Advise(tmp, out temp1);
                // The cookie is stored so that remove_OnActivate can Unadvise this exact sink
                // later.
                tmp.m_dwCookie = temp1;
                tmp.m_OnActivateDelegate = handler;
                // The helper is listed last, after Advise has succeeded, so the list holds only
                // helpers that are actually advised.
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Scans helpers in add order and detaches the first one whose OnActivate slot equals
        /// handler. Helpers for other events have a null slot here and are skipped. A handler that
        /// was never added, or a null list, leaves everything unchanged and throws nothing.
        /// </summary>
        public void remove_OnActivate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnActivateEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    // temp0 is the count before removal; it decides below whether this was the
                    // last helper.
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnActivateDelegate != null) 
                                    && tmp.m_OnActivateDelegate.Equals(handler))) {
                            // RemoveAt shifts the later items down, which does not matter because
                            // the loop breaks right after.
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            // Unadvise with the stored cookie detaches just this sink, and the
                            // control stops calling it.
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            // temp0 <= 1 means the list held only this helper. Example: add A,
                            // then B, so the count is 2. Removing A leaves the point connected.
                            // Removing B sees temp0 = 1, releases the point and nulls both fields,
                            // so the next add_ calls Init again.
                            if ((temp0 <= 1)) {
                                // Drops the runtime wrapper's reference to the connection point.
                                // The field is nulled right after so the released reference is
                                // never used again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same attach order as add_OnActivate, filling the OnClick slot. The first add_ of any
        /// event runs Init, not only the first add_ for clicks, because all events share one point
        /// and one list.
        /// </summary>
        public void add_OnClick(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnClickEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matches on the OnClick slot only, so a click-handler removal never touches a helper that
        /// serves another event, even when such helpers come earlier in the list.
        /// </summary>
        public void remove_OnClick(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnClickEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnClickDelegate != null) 
                                    && tmp.m_OnClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            // The list is shared by all events, so this last-helper test counts
                            // sinks for every event. Removing a click handler while handlers for
                            // other events remain keeps the point connected.
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a create sink. remove_OnCreate later compares with Delegate.Equals, so a
        /// delegate built from the same method and target matches this registration even if it is a
        /// different instance.
        /// </summary>
        public void add_OnCreate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnCreateEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnCreateDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one registration per call. If a handler was added three times, three calls are
        /// needed, and only the last of them can release the connection point.
        /// </summary>
        public void remove_OnCreate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnCreateEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnCreateDelegate != null) 
                                    && tmp.m_OnCreateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            // The helper is taken out of the list before Unadvise. If Unadvise
                            // throws, the helper is already off the list and the finally block
                            // still releases the lock.
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper is created outside the lock, and the lock is exited in finally, so an
        /// exception from Init or Advise never leaves the provider locked.
        /// </summary>
        public void add_OnDblClick(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDblClickEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnDblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A null handler never matches, because Equals(null) on a non-null delegate is false. The
        /// call then finds nothing and returns.
        /// </summary>
        public void remove_OnDblClick(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDblClickEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnDblClickDelegate != null) 
                                    && tmp.m_OnDblClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a destroy sink. A handler added here stays advised until remove_OnDestroy runs
        /// for it.
        /// </summary>
        public void add_OnDestroy(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDestroyEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // Read after the possible Init, so Advise uses the point Init has just set when
                // the provider was disconnected.
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnDestroyDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// temp1 runs over the count captured at entry. Because the method exits right after a
        /// single removal, that captured count never exceeds the live list.
        /// </summary>
        public void remove_OnDestroy(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDestroyEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnDestroyDelegate != null) 
                                    && tmp.m_OnDestroyDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a deactivate sink. The helper records the cookie Advise returned before it is
        /// listed, so every listed helper carries the cookie it needs for Unadvise.
        /// </summary>
        public void add_OnDeactivate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnDeactivateDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// After the last helper is removed, m_aEventSinkHelpers is null, and later remove_ calls
        /// skip the loop entirely until an add_ reconnects.
        /// </summary>
        public void remove_OnDeactivate(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnDeactivateEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnDeactivateDelegate != null) 
                                    && tmp.m_OnDeactivateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each key-press handler gets its own helper and cookie, so the control reaches each one
        /// through a separate sink call carrying its own ref keyCode.
        /// </summary>
        public void add_OnKeyPress(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnKeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Detaches the first key-press helper whose delegate equals handler. A multicast delegate
        /// equals only a delegate with the same invocation list, not one of its parts.
        /// </summary>
        public void remove_OnKeyPress(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnKeyPressEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnKeyPressDelegate != null) 
                                    && tmp.m_OnKeyPressDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a mouse-enter sink in the same order as every add_: Init if needed, then
        /// Advise, then the cookie, then the slot, then the list.
        /// </summary>
        public void add_OnMouseEnter(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnMouseEnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Runs under the same lock as the add_ methods, so a concurrent add_ cannot slip a helper
        /// into the list between the last removal and the release below.
        /// </summary>
        public void remove_OnMouseEnter(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseEnterEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnMouseEnterDelegate != null) 
                                    && tmp.m_OnMouseEnterDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Handlers are matched in remove_OnMouseLeave by delegate equality, not by cookie, so
        /// callers keep the delegate rather than any token.
        /// </summary>
        public void add_OnMouseLeave(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnMouseLeaveDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unadvise is called on m_ConnectionPoint, which Init sets alongside the list and which is
        /// cleared together with the list below.
        /// </summary>
        public void remove_OnMouseLeave(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnMouseLeaveEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnMouseLeaveDelegate != null) 
                                    && tmp.m_OnMouseLeaveDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a paint sink; the paint handler takes no arguments.
        /// </summary>
        public void add_OnPaint(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnPaintEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnPaintDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Returns quietly when no paint helper matches, so callers cannot tell from this method
        /// whether anything was removed.
        /// </summary>
        public void remove_OnPaint(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnPaintEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnPaintDelegate != null) 
                                    && tmp.m_OnPaintDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a handler for the change notification. It receives the bool exactly as the
        /// control passes it to OnSetAnythingChanged.
        /// </summary>
        public void add_OnSetAnythingChanged(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnSetAnythingChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Detaches the first change-notification helper whose delegate equals handler. Handlers
        /// for other events stay advised.
        /// </summary>
        public void remove_OnSetAnythingChanged(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnSetAnythingChangedDelegate != null) 
                                    && tmp.m_OnSetAnythingChangedDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches a handler that may rewrite the actions string for a bookmark. Each added
        /// handler runs through its own sink call.
        /// </summary>
        public void add_OnAddBookmarkActions(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnAddBookmarkActionsDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Once this handler is removed, the control no longer reaches it through
        /// OnAddBookmarkActions on that helper.
        /// </summary>
        public void remove_OnAddBookmarkActions(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnAddBookmarkActionsDelegate != null) 
                                    && tmp.m_OnAddBookmarkActionsDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Attaches an address-iteration handler. Its sink method always assigns cancel, whether or
        /// not the slot is set.
        /// </summary>
        public void add_OnIterateAddressesExCallback(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler) {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint temp0 = null;
            int temp1 = 0;
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = new DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper();
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                temp0 = this.m_ConnectionPoint;
                temp0.Advise(tmp, out temp1);
                tmp.m_dwCookie = temp1;
                tmp.m_OnIterateAddressesExCallbackDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Detaches the first address-iteration helper whose delegate equals handler. If it was the
        /// last helper of any kind, the connection point is released too.
        /// </summary>
        public void remove_OnIterateAddressesExCallback(DocumentGeneratorOCX.IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler handler) {
            DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper tmp = null;
            int temp0 = 0;
            int temp1 = 0;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    temp0 = this.m_aEventSinkHelpers.Count;
                    for (temp1 = 0; (temp1 < temp0); temp1 = (temp1 + 1)) {
                        tmp = ((DocumentGeneratorOCX.IXMLTableFrameOCXEvents_SinkHelper)(this.m_aEventSinkHelpers[temp1]));
                        if (((tmp.m_OnIterateAddressesExCallbackDelegate != null) 
                                    && tmp.m_OnIterateAddressesExCallbackDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(temp1);
                            this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                            if ((temp0 <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast to IConnectionPointContainer happens here, so an object that does not support
        /// that interface fails at construction. A null container passes the cast and fails only
        /// when the first add_ runs Init.
        /// </summary>
        public IXMLTableFrameOCXEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
