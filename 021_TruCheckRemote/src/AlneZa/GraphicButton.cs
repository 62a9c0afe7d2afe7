/*
 * An owner-drawn button that paints a picture from an ImageList, chosen by the current mouse state
 * and, in push-button mode, by the checked state. The mouse handlers only set btnState and
 * mouseDown and call Invalidate; OnPaint then picks the image for that state and stretches it over
 * the whole control. In push-button mode each click flips Checked and raises CheckedChanged, and
 * the hover image doubles as the checked image. The designer class overrides PostFilterProperties
 * with an empty body, so the base designer's post-filter step does not run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace AlneZa
{
    /// <summary>
    /// Summary description for GraphicButtonDesigner.
    /// </summary>
    public class GraphicButtonDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        public GraphicButtonDesigner()
        {
        }

        protected override void PostFilterProperties(System.Collections.IDictionary Properties)
        {

        }

    }

    [Designer(typeof(GraphicButtonDesigner)), 
    Description("Graphic Button Control"), 
    ToolboxBitmap(typeof(Button))]
    public class GraphicButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Clicked is painted exactly like Normal; only Hover picks a different image.
        /// </summary>
        private enum ButtonState
        {
            Normal,
            Hover,
            Clicked
        };

        /// <summary>
        /// The image actually painted. When an ImageList is set, OnPaint overwrites it on every
        /// paint, so a ButtonImage set by hand only shows while ImageList is null.
        /// </summary>
        private System.Drawing.Image btnImage;
        private int imageIndex;
        private int hoverIndex;

        /// <summary>
        /// Changed by a click only in push-button mode; while true, the hover image is shown at
        /// rest.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Set between press and release so that mouse moves during a press do not switch to the
        /// hover image.
        /// </summary>
        private bool mouseDown;
        private bool isPushButton;
        private ButtonState btnState;

        private System.Windows.Forms.Timer reClickTimer;
        private bool reClickTimerExpired;

        private System.Windows.Forms.ImageList imageList;
        private System.Drawing.Imaging.ImageAttributes imageAttr;
        private System.ComponentModel.IContainer components = null;

        public event System.EventHandler CheckedChanged;

        public GraphicButton()
        {
            // If any setup step throws, the half-built control is disposed before the exception is
            // rethrown.
            try 
            {
                btnState = ButtonState.Normal;
                
                isChecked = false;
                isPushButton = false;
                reClickTimerExpired = true;

                imageAttr = new System.Drawing.Imaging.ImageAttributes();
                // Low and high keys are the same colour, so pixels of exactly that grey are drawn
                // transparent and all others are drawn as they are.
                imageAttr.SetColorKey(Color.FromArgb(255,204,204,204),
                            Color.FromArgb(255,204,204,204));

                // Double buffering with AllPaintingInWmPaint paints in one pass, and ResizeRedraw
                // repaints the whole image when the control is resized.
                SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserMouse | 
                         ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | 
                         ControlStyles.ResizeRedraw,true);

                InitializeComponent();
            }
            catch 
            {
                Dispose();
                throw;
            }
        }

        
        [Category("Button"), Description("PushButton")]
        public bool PushButton
        {
            get
            {
                return isPushButton;
            }

            set
            {
                isPushButton = value;
            }
        }

        [Category("Button"), Description("Checked")]
        public bool Checked
        {
            get
            {
                return isChecked;
            }

            set
            {
                // Only repaints; CheckedChanged is raised by OnClick alone, not by this setter.
                isChecked = value;
                Invalidate();
            }
        }

        [Category("Button"), Description("ButtonImage")]
        public System.Drawing.Image ButtonImage
        {
            get
            {
                return btnImage;
            }

            set
            {
                btnImage = value;
            }
        }

        [Category("Button"), Description("ImageIndex"), Editor("System.Windows.Forms.ImageEditorIndex, System.Design", typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
        public int ImageIndex
        {
            get
            {
                return imageIndex;
            }

            set
            {
                // The new index is looked up in the list at once when a list is set, so it must be
                // a valid index for that list.
                if (imageIndex != value)
                {
                    if (value != -1)
                        btnImage = null;

                    imageIndex = value;

                    if (imageList != null)
                        btnImage = imageList.Images[value];

                    Invalidate();

                }
            }
        }

        [Category("Button"), Description("HoverImageIndex"), Editor("System.Windows.Forms.ImageEditorIndex, System.Design", typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
        public int HoverImageIndex
        {
            get
            {
                return hoverIndex;
            }

            set
            {
                if (hoverIndex != value)
                {
                    // Only stored here; the hover image is read from the list in OnPaint on the
                    // next repaint.
                    if (value != -1)
                        btnImage = null;

                    hoverIndex = value;

                }
            }
        }

        [Category("Button"), Description("ImageList")]
        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return imageList;
            }

            set
            {
                if (imageList != value)
                {
                    if (value != null)
                        btnImage = null;

                    imageList = value;
                    // Loads the image at the current ImageIndex from the new list, so that index
                    // must exist in it.
                    if (value != null)
                        btnImage = value.Images[imageIndex];

                    Invalidate();
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    // Clearing mouseDown is all the private cleanup does; the finally block makes
                    // sure the base control is disposed even if it throws.
                    dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void dispose()
        {
            mouseDown = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            btnState = ButtonState.Normal;
            Invalidate();
            base.OnMouseLeave (e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Push buttons never show hover, so their image reflects only the checked state.
            if (!mouseDown && !isPushButton)
            {
                btnState = ButtonState.Hover;
                Invalidate();
            }

            base.OnMouseMove (e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            mouseDown = false;
            // Releasing always returns to Normal, whether or not the pointer is still over the
            // control.
            btnState = ButtonState.Normal;
            Invalidate();
            base.OnMouseUp (e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            mouseDown = true;
            btnState = ButtonState.Clicked;
            Invalidate();
            base.OnMouseDown (e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (isPushButton)
            {
                // Toggled before base.OnClick, so CheckedChanged fires first and Click handlers
                // already see the new state.
                isChecked = !isChecked;
                CheckedChanged?.Invoke (this, new EventArgs());
            }

            base.OnClick (e);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (imageList != null)
            {
                switch (btnState)
                {
                    // Example: push button with imageIndex 0 and hoverIndex 1; checked paints
                    // image 1, unchecked paints image 0; a plain button paints 0 here and 1 on
                    // hover.
                    case ButtonState.Normal: 
                    case ButtonState.Clicked: 
                    {
                        if (isPushButton)
                        {
                            if (isChecked)
                            {
                                btnImage = imageList.Images[hoverIndex];
                            }
                            else
                            {
                                btnImage = imageList.Images[imageIndex];
                            }
                        }
                        else
                        {
                            btnImage = imageList.Images[imageIndex];
                        }
                        break;
                    }
                    case ButtonState.Hover: 
                    {
                        // Leaves btnImage as it was, so the last normal or checked image is
                        // redrawn.
                        if (isPushButton)
                            break;

                        btnImage = imageList.Images[hoverIndex];
                        break;
                    }
                }
            }

            if (btnImage != null)
            {
                Rectangle rect = new Rectangle (0, 0, Width, Height);
                // Stretches the full source image to the client size and applies the colour key.
                e.Graphics.DrawImage (btnImage, rect, 0, 0, btnImage.Width, btnImage.Height, GraphicsUnit.Pixel, imageAttr);
            }
        }

        protected void reClickTimer_Tick(object sender, EventArgs e)
        {
            // Stops the one-shot timer on its first tick and marks the delay as over.
            lock(this)
            {
                reClickTimer.Stop();
                reClickTimerExpired = true;
            }
        }

        /// <summary>
        /// The timer is created disabled, with a 250 ms interval, owned by the components
        /// container.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            reClickTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // reClickTimer
            // 
            reClickTimer.Enabled = false;
            reClickTimer.Interval = 250;
            reClickTimer.Tick += new System.EventHandler(reClickTimer_Tick);
            ResumeLayout(false);
        }
    }
}
