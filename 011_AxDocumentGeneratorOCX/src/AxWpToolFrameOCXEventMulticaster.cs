/*
 * Receives the outgoing event calls of the ActiveX control's IWpToolFrameOCXEvents interface and
 * forwards each one to the matching Raise method on the parent wrapper, passing the parent as
 * sender. Calls with parameters wrap them in small argument classes; for ref and out parameters,
 * values that handlers leave on the argument object are copied back after raising, so handlers can
 * answer the control. ClassInterfaceType.None keeps COM from generating a class interface, so the
 * control sees only the implemented event interface.
 */
namespace AxDocumentGeneratorOCX
{

    ///<summary>
    /// Event for handling  OnKeyPress Event  of IWpToolFrameOCXEvents.  
    ///</summary>
    public class IWpToolFrameOCXEvents_OnKeyPressEvent
    {
        public IWpToolFrameOCXEvents_OnKeyPressEvent(System.Int16 key)
        {
            this.key = key;
        }
        /// <summary>
        /// Public and writable on purpose: a handler may replace the key, and OnKeyPress returns
        /// whatever value is left here to the control.
        /// </summary>
        public System.Int16 key;
    }


    ///<summary>
    /// Event for handling  OnSetAnythingChanged Event  of IWpToolFrameOCXEvents.  
    ///</summary>
    public class IWpToolFrameOCXEvents_OnSetAnythingChangedEvent
    {
        public IWpToolFrameOCXEvents_OnSetAnythingChangedEvent(System.Boolean value)
        {
            this.value = value;
        }
        public System.Boolean value;
    }

    ///<summary>
    /// Event for handling  OnIterateAddressesExCallback Event  of IWpToolFrameOCXEvents.  
    ///</summary>
    public class IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent
    {
        public IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent(System.String kindsStr, System.String addressStr)
        {
            this.kindsStr = kindsStr;
            this.addressStr = addressStr;
        }
        public System.String kindsStr;
        public System.String addressStr;
        /// <summary>
        /// Not set by the constructor, so it starts as false and stays false unless a handler
        /// assigns it; that value becomes the callback's out result.
        /// </summary>
        public System.Boolean result;
    }


    ///<summary>
    ///Class handling Event multicasting from the IWpToolFrameOCXEvents outgoing interface of the DocumentGeneratorOCX.WpToolFrameOCX ActiveX control.
    ///</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxWpToolFrameOCXEventMulticaster : DocumentGeneratorOCX.IWpToolFrameOCXEvents
    {
    
        /// <summary>
        /// Must be non-null, since every callback dereferences it without a check.
        /// </summary>
        private AxWpToolFrameOCX parent;
    
        public AxWpToolFrameOCXEventMulticaster(AxWpToolFrameOCX parent)
        {
            this.parent = parent;
        }        
        
        public virtual void OnActivate()
        {
            // The callbacks without parameters pass an empty EventArgs.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnActivate(parent, e);
        }
        
        public virtual void OnClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnClick(parent, e);
        }
        
        public virtual void OnCreate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnCreate(parent, e);
        }
        
        public virtual void OnDblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDblClick(parent, e);
        }
        
        public virtual void OnDestroy()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDestroy(parent, e);
        }
        
        public virtual void OnDeactivate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDeactivate(parent, e);
        }
        
        public virtual void OnKeyPress(ref System.Int16 key)
        {
            // Example: the control passes key 13, a handler sets e.key to 0, and the ref parameter
            // returns 0; with no change, 13 goes back unchanged.
            IWpToolFrameOCXEvents_OnKeyPressEvent e = new IWpToolFrameOCXEvents_OnKeyPressEvent(key);
            parent.RaiseOnOnKeyPress(parent, e);
            key = e.key;
        }
        
        public virtual void OnMouseEnter()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnMouseEnter(parent, e);
        }
        
        public virtual void OnMouseLeave()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnMouseLeave(parent, e);
        }
        
        public virtual void OnPaint()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnPaint(parent, e);
        }
        
        public virtual void OnSetAnythingChanged(System.Boolean value)
        {
            IWpToolFrameOCXEvents_OnSetAnythingChangedEvent e = new IWpToolFrameOCXEvents_OnSetAnythingChangedEvent(value);
            // The parameter is by value, so a handler's change to e.value never reaches the
            // control.
            parent.RaiseOnOnSetAnythingChanged(parent, e);
        }
        
        public virtual void OnIterateAddressesExCallback(System.String kindsStr, ref System.String addressStr, out System.Boolean result)
        {
            IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent e = new IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent(kindsStr, addressStr);
            parent.RaiseOnOnIterateAddressesExCallback(parent, e);
            // Copied only after raising; reading earlier would drop any address a handler rewrote.
            addressStr = e.addressStr;

            // The out parameter must be assigned on every return path; an unhandled event yields
            // false.
            result = e.result;
        }
    }
}
