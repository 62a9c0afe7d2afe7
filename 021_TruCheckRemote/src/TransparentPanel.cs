/*
 * A user control that paints overlays over an image area: a crosshair or focus circle, two angle
 * guide lines, a dotted code-region rectangle and a drag-selection rectangle. All overlays are
 * given in image coordinates and scaled to the control by ScaleTransform. The scale factors come
 * from ImageWidth/ImageHeight and are recomputed on Layout. A mouse drag either sets the
 * code-region rectangle or selects a zoom area. On release, a large enough selection is cropped
 * from the background image, or from the current zoomed image, and painted in its place. While
 * DrawTarget is on, a timer repeatedly invalidates the parent area under the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TruCheckRemote
{
	public class TransparentPanel : System.Windows.Forms.UserControl
	{
	/// <summary>
	/// Receives the Y position of a double-click in control pixels, not image units.
	/// </summary>
	public delegate void DoubleClickHandler(int value);

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Enabled only while DrawTarget is true; each tick invalidates the parent under this
		/// control.
		/// </summary>
		private System.Windows.Forms.Timer invalidateTimer;
		/// <summary>
		/// In image coordinates. It starts at X -5 with width imageWidth + 5 and height 0, and
		/// GetCodeCoords reports the whole image while the height is not positive.
		/// </summary>
		private Rectangle codeRect;
	       	private Point endPoint;
		private Point startPoint;
		private Pen pen;
		private Bitmap zoomedInImage;
		/// <summary>
		/// drawingCodeRect is true from mouse down to mouse up. isCtrlDown marks a zoom drag in
		/// progress; it is set by OnMouseDown, not by any key.
		/// </summary>
		private bool zoomedIn, drawTarget, drawAngles, isCtrlDown, inFocusMode, transparencyOn, drawingCodeRect;
		
		/// <summary>
		/// When true, the code rectangle is drawn, and mouse drags set its top and height.
		/// Double-clicks raise no event.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool m_bDrawRedLines;

		public event DoubleClickHandler DoubleClickEvent;

		private int imageWidth, imageHeight;
		/// <summary>
		/// center_x/center_y come from the image size. draw_center_x/draw_center_y come from
		/// SetDrawnCenter and place the focus circle.
		/// </summary>
		private int center_y, center_x, draw_center_x, draw_center_y;
		private int start_y, start_x,  end_y1, end_x1, end_y2, end_x2;
		/// <summary>
		/// Control pixels per image pixel: a control 512 wide showing a 1024-wide image gives 0.5.
		/// </summary>
		private float scaleFactorX, scaleFactorY;
		/// <summary>
		/// Selects the branch taken in SetAngle.
		/// </summary>
		public int angle;

		public TransparentPanel()
		{
			m_bDrawRedLines = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			zoomedIn = false;
			drawTarget = false;
			drawAngles = false;
			isCtrlDown = false;
			inFocusMode = false;
			transparencyOn = true;
			drawingCodeRect = false;

			// The setters divide the designer width and height (512×384) by 1024×768, giving 0.5,
			// the same values assigned just below.
			ImageWidth = 1024;
			ImageHeight = 768;
			scaleFactorX = 0.5f;
			scaleFactorY = 0.5f;

			// The width is divided by the scale so the line is 2 control pixels wide after
			// ScaleTransform: at 0.5 that is 4 image units. Pens are not rebuilt when the scale
			// later changes.
			pen = new Pen(Color.Red, (float)(2/scaleFactorX));
			codeRect = new Rectangle(-5, 0, imageWidth + 5, 0);
			endPoint = new Point(0, 0);
			startPoint = new Point(0, 0);
			zoomedInImage = null;

			// With Opaque set, the control's background is not painted before OnPaint.
			SetStyle(ControlStyles.Opaque, true);
			
			UpdateStyles();
		}
		
		/// <summary>
		/// Write-only. For example, 1024 gives center_x 512 and a codeRect width of 1029, matching
		/// the X offset of -5, and rescales to the current Width.
		/// </summary>
		public int ImageWidth
		{
			set 
			{
				center_x = value / 2;
				imageWidth = value;
				codeRect.Width = value + 5;
				scaleFactorX = ((float)Width / imageWidth);
			}
		}

		/// <summary>
		/// Leaves codeRect's height untouched, unlike ImageWidth, which resets its width.
		/// </summary>
		public int ImageHeight
		{
			set 
			{ 
				center_y = value / 2;
				imageHeight = value; 
				scaleFactorY = ((float)Height / imageHeight);
			}
		}

		/// <summary>
		/// Row maps to y and col to x, both in image coordinates.
		/// </summary>
		public void SetDrawnCenter(int row, int col) { draw_center_x = col; draw_center_y = row; }

		public bool DrawTarget
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return drawTarget; }
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{ 
				// Switching the target on starts the refresh timer, and switching it off stops it.
				drawTarget = value;
				if(value)
					invalidateTimer.Enabled = true;
				else
					invalidateTimer.Enabled = false;
			}
		}

		public bool UseGreenPen
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{ 
				if(value)
				{
					pen = new Pen(Color.Green, (float)(2/scaleFactorX));
				}
				else
				{
					pen = new Pen(Color.Red, (float)(2/scaleFactorX));
				}
			}
		}

		public bool FocusMode 
		{ 
			[param: MarshalAs(UnmanagedType.U1)]
			set { inFocusMode = value; }
		}

		public Color PenColor { set { pen = new Pen(value, (float)(2/scaleFactorX)); } }

		public bool DrawAngles 
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{ return drawAngles; }
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{ 
				drawAngles = value;
			}
		}

		public bool TransparencyOn 
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{ 
				transparencyOn = value;
			}
		}

		public bool ZoomedIn
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set { zoomedIn = value; }
		}

		/// <summary>
		/// Creates a blank bitmap at the current image size, disposing any old one first.
		/// GetGraphics with transparency off and OnPaint's unzoomed path both draw this bitmap, so
		/// it has to exist before they run.
		/// </summary>
		public void AllocateBackgroundImage()
		{
			if(BackgroundImage == null)
				BackgroundImage = new Bitmap(imageWidth, imageHeight);
			else
			{
				((IDisposable)BackgroundImage).Dispose();
				BackgroundImage = null;
				BackgroundImage = new Bitmap(imageWidth, imageHeight);
			}
		}

		/// <summary>
		/// The arguments are image coordinates: top 100 and bottom 300 give Y 100 and Height 200.
		/// </summary>
		public void SetCodeCoords(int codeTop, int codeBottom, int codeLeft, int codeRight)
		{
			codeRect.Y = codeTop;
			codeRect.X = codeLeft;
			codeRect.Width = codeRight - codeLeft;
			codeRect.Height = codeBottom - codeTop;
		}

		/// <summary>
		/// Reports the code rectangle only when no drag is in progress and its height is positive.
		/// Otherwise it reports the full image; for 1024×768 that is 0..767 and 0..1023.
		/// </summary>
		public unsafe void GetCodeCoords(int* codeTop, int* codeBottom, int* codeLeft, int* codeRight)
		{
			if(!drawingCodeRect && codeRect.Height > 0)
			{
				*codeTop = codeRect.Y;
				*codeBottom = codeRect.Y + codeRect.Height;
				*codeLeft = codeRect.X;
				*codeRight = codeRect.X + codeRect.Width;
			}
			else
			{
				*codeTop = 0;
				*codeBottom = imageHeight - 1;
				*codeLeft = 0;
				*codeRight = imageWidth - 1;
			}
		}

		/// <summary>
		/// With transparency on, the caller draws straight onto the control surface. Otherwise it
		/// draws into BackgroundImage, which OnPaint then stretches over the control.
		/// </summary>
		public Graphics GetGraphics()
		{
			Graphics graph;

			if(transparencyOn)
				graph = CreateGraphics();
			else
				graph = Graphics.FromImage(BackgroundImage);
			return graph;
		}

		public void mEnableLiveModeSelect([MarshalAs(UnmanagedType.U1)] bool bEnMouse)
		{
			m_bDrawRedLines = bEnMouse;
		}

		/// <summary>
		/// Keeps the scale factors in step with the control size whenever layout runs.
		/// </summary>
		private void TransparentPanel_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			scaleFactorX = ((float)Width / imageWidth);
			scaleFactorY = ((float)Height / imageHeight);
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.invalidateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// invalidateTimer
			// 
			this.invalidateTimer.Interval = 330;
			this.invalidateTimer.Tick += new System.EventHandler(this.invalidateTimer_Tick);
			// 
			// TransparentPanel
			// 
			this.Name = "TransparentPanel";
			this.Size = new System.Drawing.Size(512, 384);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.TransparentPanel_Layout);
			this.ResumeLayout(false);
		}
		#endregion

		private void invalidateTimer_Tick(object sender, System.EventArgs e)
		{
			if(Parent != null)
			{
				// The parent's own coordinates are used, and children are included. The region
				// under this control is then repainted, and so is this control's OnPaint.
				Rectangle rect = new Rectangle(Location, Size);
				Parent.Invalidate(rect, true);
			}
		}

		/// <summary>
		/// Fills start_x/start_y and the two end points in image coordinates. Cases 1 to 4 use
		/// fixed positions. In the default case, for angle 0 on 1024×768, dblAngle is π/4, start is
		/// (128,384) and tan is about 1. Both ends land about 192 units from start, near (320,192)
		/// and (320,576).
		/// </summary>
		private void SetAngle()
		{
			switch(angle)
			{
				case 1:
				{
					start_x = imageWidth / 3;
					start_y = imageHeight / 6;
					end_y1 = start_y + (imageHeight / 3);
					end_x1 = (int)(Math.Abs((end_y1 - start_y)) * Math.Tan(1.0995574287563947) + start_x);
					end_x2 = start_x - (imageHeight / 4);
					end_y2 = (int)(Math.Abs((start_x - end_x2)) * Math.Tan(1.0995574287563947) + start_y);
					break;
				}
				case 2:
				{
					start_x = imageWidth - (imageWidth / 4);
					start_y = imageHeight / 6;
					end_y1 = start_y + (imageHeight / 3);
					end_x1 = (int)(Math.Abs((end_y1 - start_y)) * Math.Tan(-0.15707963267948521) + start_x);
					end_x2 = start_x - (imageHeight / 4);
					end_y2 = (int)(Math.Abs((start_x - end_x2)) * Math.Tan(-0.15707963267948521) + start_y);
					break;
				}
				case 3:
				{
					start_x = imageWidth - (imageWidth / 4);
					start_y = imageHeight - (imageHeight / 4);
					end_x1 = start_x - (imageWidth / 3);
					end_y1 = (int)(start_y - Math.Abs((start_x - end_x1)) / Math.Tan(-4.5553093477050652));
					end_y2 = start_y - (imageHeight / 3);
					end_x2 = (int)(Math.Abs((start_y - end_y2)) / Math.Tan(-4.5553093477050652) + start_x);
					break;
				}
				case 4:
				{
					start_x = imageWidth / 4;
					start_y = imageHeight - (imageHeight / 6);
					end_y1 = start_y - (imageHeight / 3);
					end_x1 = (int)(Math.Abs((end_y1 - start_y)) * Math.Tan(5.8119464091409452) + start_x);
					end_x2 = (imageHeight / 3) + start_x;
					end_y2 = (int)(Math.Abs((start_x - end_x2)) * Math.Tan(5.8119464091409452) + start_y);
					break;
				}
				default:
				{
					double dblAngle = angle*(Math.PI*0.4) + Math.PI*0.25;
					start_x = imageWidth / 8;
					start_y = imageHeight / 2;
					end_y1 = start_y - (imageHeight / 4);
					end_x1 = (int)(Math.Abs((end_y1 - start_y)) * Math.Tan(dblAngle) + start_x);
					end_x2 = (imageHeight / 4) + start_x;
					end_y2 = (int)(Math.Abs((start_x - end_x2)) * Math.Tan(dblAngle) + start_y);
					break;
				}
			}
		}

		private void ResetZoom()
		{
		}

        protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				// Adds a bit to the extended window style; it only takes effect when the window
				// handle is created.
				CreateParams cp = base.CreateParams;
				cp.ExStyle = cp.ExStyle | 0x20;
				return cp;
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graph = e.Graphics;
			// Crosshair arm length in image units: 10 control pixels, which is 20 units at scale
			// 0.5.
			int len = (int)(10/scaleFactorX);

			// Only this case paints an image. Otherwise only the overlays below change pixels.
			if(!drawTarget && !transparencyOn)
			{
				if(!zoomedIn)
				{
					// Drawn before ScaleTransform, so the rectangle is given in control pixels.
					Rectangle rect = new Rectangle(0, 0, Width, Height);
					
					graph.DrawImage(BackgroundImage, rect, 0, 0, BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel);
				}
				else
				{
					// The zoomed crop is stretched over the whole control, so bicubic filtering is
					// used for it and reset afterwards.
					graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
					Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
					graph.DrawImage(zoomedInImage, rect, 0, 0, zoomedInImage.Width, zoomedInImage.Height, GraphicsUnit.Pixel);
					graph.InterpolationMode = InterpolationMode.Default;
				}
			}

			// From here on, coordinates are image units.
			graph.ScaleTransform(scaleFactorX, scaleFactorY);
			if(m_bDrawRedLines)
			{
				// The pen is shared, so it goes back to solid after the dotted outline.
				pen.DashStyle = DashStyle.Dot;
				graph.DrawRectangle(pen, codeRect);
				pen.DashStyle= DashStyle.Solid;
			}

			if(drawTarget)
			{
				if(inFocusMode)
				{
					int halfLen = len / 2;
					// A circle of diameter len centred on the point given to SetDrawnCenter.
					graph.DrawEllipse(pen, draw_center_x - halfLen, draw_center_y - halfLen, len, len);
				
				}
				else
				{
					graph.DrawLine(pen, center_x - len, center_y, center_x + len, center_y);
					graph.DrawLine(pen, center_x, center_y - len, center_x, center_y + len);
				}

				if(drawAngles)
				{
					SetAngle();
					Pen yellowPen = new Pen(Color.Yellow, (float)(2/scaleFactorX));
					// Replaces the shared pen field. After this block it is red, whatever
					// UseGreenPen or PenColor set before.
					pen = yellowPen;
					graph.DrawLine(yellowPen, start_x, start_y, end_x1, end_y1);

					Pen redPen = new Pen(Color.Red, (float)(2/scaleFactorX));
					pen = redPen;
					graph.DrawLine(redPen, start_x, start_y, end_x2, end_y2);
				}
			}
			else
			{
				// Outline of the current zoom drag; it is zero-sized when no drag is active.
				pen.DashStyle = DashStyle.Dot;
				Rectangle mZoomRect = GetMagnifyRect(startPoint, endPoint);
				graph.DrawRectangle(pen, mZoomRect);
				pen.DashStyle = DashStyle.Solid;
			}
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);

			drawingCodeRect = true;
			if(!drawTarget)
			{
				isCtrlDown=true;
				// Stored in image units: a click at (100,50) at scale 0.5 becomes (200,100).
				startPoint = new Point((int)(e.X * (1/scaleFactorX)), (int)(e.Y * (1/scaleFactorY)));
				endPoint = startPoint;
			}
			if(m_bDrawRedLines)
			{
				// The code rectangle's top follows the press position, and OnMouseMove then sets
				// its height.
				codeRect.Y = (int)(e.Y * (1/scaleFactorY));
			}
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(drawingCodeRect)
			{
				// Tracks only while pressed and strictly inside the control. Refresh repaints at
				// once so the outline follows the pointer.
				if((e.X > 0) && (e.X < Width) && (e.Y > 0) && (e.Y < Height))
				{
				
					if(isCtrlDown)
					{
						endPoint = new Point((int)(e.X * (1/scaleFactorX)), (int)(e.Y * (1/scaleFactorY)));
						Refresh();
					}
					if(m_bDrawRedLines)
					{
						// Dragging above the top gives a negative height, which GetCodeCoords
						// treats as no rectangle.
						codeRect.Height = (int)(e.Y * (1/scaleFactorY)) - codeRect.Y;
					}
				}
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if(isCtrlDown)
			{
				Bitmap image;
				float magnifyScaleFactorX, magnifyScaleFactorY;

				Rectangle mZoomRect = GetMagnifyRect(startPoint, endPoint);
					
				// A selection 10 units or less in either direction drops any zoom and returns to
				// the full image.
				if(mZoomRect.Width > 10 && mZoomRect.Height > 10)
				{
					// Forces a 4:3 shape: 400×100 becomes 400×300, and 100×200 becomes 266×200.
					if(mZoomRect.Width >= mZoomRect.Height)
					{
						mZoomRect.Height = (int)(mZoomRect.Width * .75);
					}
					else
					{
						mZoomRect.Width = (int)(mZoomRect.Height * 1.3333333333333333);
					}
					if(zoomedIn)
					{
						// Converts to pixels of the zoomed bitmap: a point stored as c/scale times
						// zoomedWidth/Width·scale gives c·zoomedWidth/Width. For a 400-pixel crop
						// on a 512-wide control, the factor is about 0.39.
						magnifyScaleFactorX = (float)(zoomedInImage.Width / (float)this.Width * scaleFactorX);
						magnifyScaleFactorY = (float)(zoomedInImage.Height / (float)this.Height  * scaleFactorY);
						image = zoomedInImage;
					}
					else
					{
						magnifyScaleFactorX = 1.0f;
						magnifyScaleFactorY = 1.0f;
						image = (Bitmap)BackgroundImage;
					}

					mZoomRect.X = (int)(mZoomRect.X * magnifyScaleFactorX);
					mZoomRect.Y = (int)(mZoomRect.Y * magnifyScaleFactorY);
					mZoomRect.Width = (int)(mZoomRect.Width * magnifyScaleFactorX);
					mZoomRect.Height = (int)(mZoomRect.Height * magnifyScaleFactorY);
					
					// The crop must still exceed 10 units and end within the source bitmap's right
					// and bottom edges. If not, the zoom state is kept and only the drag ends.
					if(mZoomRect.Width > 10 && mZoomRect.Height > 10 && 
						mZoomRect.Width + mZoomRect.X <= image.Width && 
						mZoomRect.Height + mZoomRect.Y <= image.Height)
					{
						zoomedIn = true;
						zoomedInImage = image.Clone(mZoomRect, PixelFormat.Format32bppArgb);
					}
					
					isCtrlDown = false;
					endPoint = new Point(0, 0);
					startPoint = new Point(0, 0);
				}
				else
				{
					zoomedIn = false;
					endPoint = new Point(0, 0);
					startPoint = new Point(0, 0);
					zoomedInImage = null;
				}
				Refresh();
			}//ctrl down

			// Cleared so GetCodeCoords reports the code rectangle again.
			drawingCodeRect = false;
		}

		protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if(!m_bDrawRedLines)
			{
				if(DoubleClickEvent != null)
				{
					DoubleClickEvent(e.Y);
				}
			}
		}

		/// <summary>
		/// Turns two corners into a rectangle with non-negative size: (50,80) and (20,30) give X
		/// 20, Y 30, width 30, height 50.
		/// </summary>
		protected Rectangle GetMagnifyRect(Point sPoint, Point ePoint)
		{
			Rectangle magRect = new Rectangle();
			magRect.X = Math.Min(sPoint.X, ePoint.X);
			magRect.Y = Math.Min(sPoint.Y, ePoint.Y);
			magRect.Width = Math.Abs(sPoint.X - ePoint.X);
			magRect.Height = Math.Abs(sPoint.Y - ePoint.Y);
			
			return magRect;
		}
	}//end class TransparentPanel
}
