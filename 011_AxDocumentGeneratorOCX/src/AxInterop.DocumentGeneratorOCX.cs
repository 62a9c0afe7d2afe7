/*
 * Turns the COM event callbacks of the XMLTableFrameOCX control into .NET events on its
 * AxXMLTableFrameOCX wrapper. The multicaster implements the COM event interface. Each callback
 * builds an argument object and passes it, with the wrapper as sender, to the wrapper's matching
 * RaiseOnOn method. For callbacks with ref or out parameters, the values are read back from the
 * argument's public fields after the raise call returns, so handlers can change what the control
 * receives. The remaining classes carry those per-event values, and the delegates define handler
 * signatures for these events and for the WpToolFrameOCX ones.
 */
namespace AxDocumentGeneratorOCX
{

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// this object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxXMLTableFrameOCXEventMulticaster :
        DocumentGeneratorOCX.IXMLTableFrameOCXEvents
    {
        
        /// <summary>
        /// The wrapper that each callback forwards to; it is set once in the constructor and used
        /// as both the target and the sender of every raise call.
        /// </summary>
        private AxXMLTableFrameOCX parent;
        
        /// <summary>
        /// The constructor does not check parent, so a null value makes the first callback throw
        /// NullReferenceException.
        /// </summary>
        public AxXMLTableFrameOCXEventMulticaster(AxXMLTableFrameOCX parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnActivate()
        {
            // Events without parameters get a new, empty EventArgs on each call.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnActivate(this.parent, e);
        }
        
        public virtual void OnClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnClick(this.parent, e);
        }
        
        public virtual void OnCreate()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnCreate(this.parent, e);
        }
        
        public virtual void OnDblClick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDblClick(this.parent, e);
        }
        
        public virtual void OnDestroy()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDestroy(this.parent, e);
        }
        
        public virtual void OnDeactivate()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnDeactivate(this.parent, e);
        }
        
        public virtual void OnKeyPress(ref short key)
        {
            // The key is copied into the argument object before the raise call, so a handler sees
            // the control's key code and may replace it.
            IXMLTableFrameOCXEvents_OnKeyPressEvent e = new IXMLTableFrameOCXEvents_OnKeyPressEvent(key);
            this.parent.RaiseOnOnKeyPress(this.parent, e);
            // Returns the handler's key through the ref parameter; for example, a handler that
            // sets e.key to 0 makes the control receive 0 instead of the pressed key.
            key = e.key;
        }
        
        public virtual void OnMouseEnter()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnMouseEnter(this.parent, e);
        }
        
        public virtual void OnMouseLeave()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnMouseLeave(this.parent, e);
        }
        
        public virtual void OnPaint()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOnPaint(this.parent, e);
        }
        
        public virtual void OnSetAnythingChanged(bool value)
        {
            // The flag arrives by value and is never read back, so a handler changing e.value has
            // no effect on the control.
            IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent e = new IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent(value);
            this.parent.RaiseOnOnSetAnythingChanged(this.parent, e);
        }
        
        public virtual void OnAddBookmarkActions(ref string bookMarkData, string nodeBookmarkId)
        {
            // nodeBookmarkId only goes in; bookMarkData is the one value returned to the control.
            IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent e = new IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent(bookMarkData, nodeBookmarkId);
            this.parent.RaiseOnOnAddBookmarkActions(this.parent, e);
            // The copy happens once the raise call returns, so the control gets whatever string
            // the field holds at that moment.
            bookMarkData = e.bookMarkData;
        }
        
        public virtual void OnIterateAddressesExCallback(string kindsStr, ref string addressStr, out bool result)
        {
            // result is not passed in, so it starts at the bool default of false.
            IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent e = new IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent(kindsStr, addressStr);
            this.parent.RaiseOnOnIterateAddressesExCallback(this.parent, e);
            addressStr = e.addressStr;
            // The out parameter is always assigned here; if no handler sets e.result, the control
            // receives false.
            result = e.result;
        }
    }

    /// <summary>Содержит данные для события OnIterateAddressesExCallback.</summary>
    public class IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent
    {
        /// <summary>
        /// Input from the control that is never copied back, so changing it in a handler does not
        /// reach the caller.
        /// </summary>
        public string kindsStr;
        /// <summary>
        /// Holds the control's address on entry and is returned through the ref parameter after the
        /// raise call.
        /// </summary>
        public string addressStr;
        /// <summary>
        /// Output only; the constructor leaves it false.
        /// </summary>
        public bool result;
            
        public IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent(string kindsStr, string addressStr)
        {
            this.kindsStr = kindsStr;
            this.addressStr = addressStr;
        }
    }

    /// <summary>Содержит данные для события OnKeyPress.</summary>
    public class IXMLTableFrameOCXEvents_OnKeyPressEvent
    {
        /// <summary>
        /// Read back into the ref key parameter of OnKeyPress after the raise call.
        /// </summary>
        public short key;
            
        public IXMLTableFrameOCXEvents_OnKeyPressEvent(short key)
        {
            this.key = key;
        }
    }

    /// <summary>Содержит данные для события OnSetAnythingChanged.</summary>
    public class IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent
    {
        /// <summary>
        /// Informational only; the multicaster does not return it to the control.
        /// </summary>
        public bool value;
            
        public IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent(bool value)
        {
            this.value = value;
        }
    }

    /// <summary>Содержит данные для события OnAddBookmarkActions.</summary>
    public class IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent
    {
        /// <summary>
        /// Round-trips through the ref parameter of OnAddBookmarkActions.
        /// </summary>
        public string bookMarkData;
        /// <summary>
        /// The multicaster never copies it back, so it acts as input only.
        /// </summary>
        public string nodeBookmarkId;
            
        public IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent(string bookMarkData, string nodeBookmarkId)
        {
            this.bookMarkData = bookMarkData;
            this.nodeBookmarkId = nodeBookmarkId;
        }
    }

    /// <summary>Представляет обработчик события OnKeyPress.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IWpToolFrameOCXEvents_OnKeyPressEvent"></see>, содержащий данные события.</param>
    public delegate void IWpToolFrameOCXEvents_OnKeyPressEventHandler(object sender, IWpToolFrameOCXEvents_OnKeyPressEvent e);

    /// <summary>Представляет обработчик события OnIterateAddressesExCallback.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent"></see>, содержащий данные события.</param>
    public delegate void IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEventHandler(object sender, IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent e);

    /// <summary>Представляет обработчик события OnSetAnythingChanged.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IWpToolFrameOCXEvents_OnSetAnythingChangedEvent"></see>, содержащий данные события.</param>
    public delegate void IWpToolFrameOCXEvents_OnSetAnythingChangedEventHandler(object sender, IWpToolFrameOCXEvents_OnSetAnythingChangedEvent e);


    /// <summary>Представляет обработчик, обрабатывающий событие OnAddBookmarkActions компонента XMLTableFrameOCX.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent"></see>, содержащий данные события.</param>
    public delegate void IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler(object sender, IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent e);

    /// <summary>Представляет обработчик, обрабатывающий событие OnIterateAddressesExCallback компонента XMLTableFrameOCX.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent"></see>, содержащий данные события.</param>
    public delegate void IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler(object sender, IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent e);

    /// <summary>Представляет обработчик, обрабатывающий событие OnKeyPress компонента XMLTableFrameOCX.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IXMLTableFrameOCXEvents_OnKeyPressEvent"></see>, содержащий данные события.</param>
    public delegate void IXMLTableFrameOCXEvents_OnKeyPressEventHandler(object sender, IXMLTableFrameOCXEvents_OnKeyPressEvent e);

    /// <summary>Представляет обработчик, обрабатывающий событие OnSetAnythingChanged компонента XMLTableFrameOCX.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Объект <see cref="IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent"></see>, содержащий данные события.</param>
    public delegate void IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler(object sender, IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent e);
}
