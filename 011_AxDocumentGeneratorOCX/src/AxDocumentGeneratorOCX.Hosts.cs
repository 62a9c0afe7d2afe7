namespace AxDocumentGeneratorOCX
{
    /// <summary>
    /// Windows Forms host of the control (068fe9b6-fe59-4c4e-b6d2-c0e2d3d39662): the control's events as .NET events, fed by
    /// AxXMLTableFrameOCXEventMulticaster through the control's connection point.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{068fe9b6-fe59-4c4e-b6d2-c0e2d3d39662}")]
    public partial class AxXMLTableFrameOCX : System.Windows.Forms.AxHost
    {
        private DocumentGeneratorOCX.IXMLTableFrameOCX ocx;
        private AxXMLTableFrameOCXEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxXMLTableFrameOCX() : base("068fe9b6-fe59-4c4e-b6d2-c0e2d3d39662")
        {
        }

        public event System.EventHandler OnActivate;
        public event System.EventHandler OnClick;
        public event System.EventHandler OnCreate;
        public event System.EventHandler OnDblClick;
        public event System.EventHandler OnDestroy;
        public event System.EventHandler OnDeactivate;
        public event IXMLTableFrameOCXEvents_OnKeyPressEventHandler OnKeyPress;
        public event System.EventHandler OnMouseEnter;
        public event System.EventHandler OnMouseLeave;
        public event System.EventHandler OnPaint;
        public event IXMLTableFrameOCXEvents_OnSetAnythingChangedEventHandler OnSetAnythingChanged;
        public event IXMLTableFrameOCXEvents_OnAddBookmarkActionsEventHandler OnAddBookmarkActions;
        public event IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEventHandler OnIterateAddressesExCallback;

        internal void RaiseOnOnActivate(object sender, System.EventArgs e)
        {
            if (this.OnActivate != null)
                this.OnActivate(sender, e);
        }
        internal void RaiseOnOnClick(object sender, System.EventArgs e)
        {
            if (this.OnClick != null)
                this.OnClick(sender, e);
        }
        internal void RaiseOnOnCreate(object sender, System.EventArgs e)
        {
            if (this.OnCreate != null)
                this.OnCreate(sender, e);
        }
        internal void RaiseOnOnDblClick(object sender, System.EventArgs e)
        {
            if (this.OnDblClick != null)
                this.OnDblClick(sender, e);
        }
        internal void RaiseOnOnDestroy(object sender, System.EventArgs e)
        {
            if (this.OnDestroy != null)
                this.OnDestroy(sender, e);
        }
        internal void RaiseOnOnDeactivate(object sender, System.EventArgs e)
        {
            if (this.OnDeactivate != null)
                this.OnDeactivate(sender, e);
        }
        internal void RaiseOnOnKeyPress(object sender, IXMLTableFrameOCXEvents_OnKeyPressEvent e)
        {
            if (this.OnKeyPress != null)
                this.OnKeyPress(sender, e);
        }
        internal void RaiseOnOnMouseEnter(object sender, System.EventArgs e)
        {
            if (this.OnMouseEnter != null)
                this.OnMouseEnter(sender, e);
        }
        internal void RaiseOnOnMouseLeave(object sender, System.EventArgs e)
        {
            if (this.OnMouseLeave != null)
                this.OnMouseLeave(sender, e);
        }
        internal void RaiseOnOnPaint(object sender, System.EventArgs e)
        {
            if (this.OnPaint != null)
                this.OnPaint(sender, e);
        }
        internal void RaiseOnOnSetAnythingChanged(object sender, IXMLTableFrameOCXEvents_OnSetAnythingChangedEvent e)
        {
            if (this.OnSetAnythingChanged != null)
                this.OnSetAnythingChanged(sender, e);
        }
        internal void RaiseOnOnAddBookmarkActions(object sender, IXMLTableFrameOCXEvents_OnAddBookmarkActionsEvent e)
        {
            if (this.OnAddBookmarkActions != null)
                this.OnAddBookmarkActions(sender, e);
        }
        internal void RaiseOnOnIterateAddressesExCallback(object sender, IXMLTableFrameOCXEvents_OnIterateAddressesExCallbackEvent e)
        {
            if (this.OnIterateAddressesExCallback != null)
                this.OnIterateAddressesExCallback(sender, e);
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxXMLTableFrameOCXEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(DocumentGeneratorOCX.IXMLTableFrameOCXEvents));
            }
            catch (System.Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((DocumentGeneratorOCX.IXMLTableFrameOCX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }

    /// <summary>
    /// Windows Forms host of the control (4e815667-b638-4322-914b-119bdd6c4145): the control's events as .NET events, fed by
    /// AxWpToolFrameOCXEventMulticaster through the control's connection point.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{4e815667-b638-4322-914b-119bdd6c4145}")]
    public partial class AxWpToolFrameOCX : System.Windows.Forms.AxHost
    {
        private DocumentGeneratorOCX.IWpToolFrameOCX ocx;
        private AxWpToolFrameOCXEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxWpToolFrameOCX() : base("4e815667-b638-4322-914b-119bdd6c4145")
        {
        }

        public event System.EventHandler OnActivate;
        public event System.EventHandler OnClick;
        public event System.EventHandler OnCreate;
        public event System.EventHandler OnDblClick;
        public event System.EventHandler OnDestroy;
        public event System.EventHandler OnDeactivate;
        public event IWpToolFrameOCXEvents_OnKeyPressEventHandler OnKeyPress;
        public event System.EventHandler OnMouseEnter;
        public event System.EventHandler OnMouseLeave;
        public event System.EventHandler OnPaint;
        public event IWpToolFrameOCXEvents_OnSetAnythingChangedEventHandler OnSetAnythingChanged;
        public event IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEventHandler OnIterateAddressesExCallback;

        internal void RaiseOnOnActivate(object sender, System.EventArgs e)
        {
            if (this.OnActivate != null)
                this.OnActivate(sender, e);
        }
        internal void RaiseOnOnClick(object sender, System.EventArgs e)
        {
            if (this.OnClick != null)
                this.OnClick(sender, e);
        }
        internal void RaiseOnOnCreate(object sender, System.EventArgs e)
        {
            if (this.OnCreate != null)
                this.OnCreate(sender, e);
        }
        internal void RaiseOnOnDblClick(object sender, System.EventArgs e)
        {
            if (this.OnDblClick != null)
                this.OnDblClick(sender, e);
        }
        internal void RaiseOnOnDestroy(object sender, System.EventArgs e)
        {
            if (this.OnDestroy != null)
                this.OnDestroy(sender, e);
        }
        internal void RaiseOnOnDeactivate(object sender, System.EventArgs e)
        {
            if (this.OnDeactivate != null)
                this.OnDeactivate(sender, e);
        }
        internal void RaiseOnOnKeyPress(object sender, IWpToolFrameOCXEvents_OnKeyPressEvent e)
        {
            if (this.OnKeyPress != null)
                this.OnKeyPress(sender, e);
        }
        internal void RaiseOnOnMouseEnter(object sender, System.EventArgs e)
        {
            if (this.OnMouseEnter != null)
                this.OnMouseEnter(sender, e);
        }
        internal void RaiseOnOnMouseLeave(object sender, System.EventArgs e)
        {
            if (this.OnMouseLeave != null)
                this.OnMouseLeave(sender, e);
        }
        internal void RaiseOnOnPaint(object sender, System.EventArgs e)
        {
            if (this.OnPaint != null)
                this.OnPaint(sender, e);
        }
        internal void RaiseOnOnSetAnythingChanged(object sender, IWpToolFrameOCXEvents_OnSetAnythingChangedEvent e)
        {
            if (this.OnSetAnythingChanged != null)
                this.OnSetAnythingChanged(sender, e);
        }
        internal void RaiseOnOnIterateAddressesExCallback(object sender, IWpToolFrameOCXEvents_OnIterateAddressesExCallbackEvent e)
        {
            if (this.OnIterateAddressesExCallback != null)
                this.OnIterateAddressesExCallback(sender, e);
        }

        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxWpToolFrameOCXEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(DocumentGeneratorOCX.IWpToolFrameOCXEvents));
            }
            catch (System.Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((DocumentGeneratorOCX.IWpToolFrameOCX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
