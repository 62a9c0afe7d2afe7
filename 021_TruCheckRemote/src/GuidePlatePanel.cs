/*
 * A panel that draws a scan window over a guide-plate background: a silver cutout with a shadow,
 * an optional cropped scan image, and red BEGIN and END lines with the scan height printed between
 * them. Public values are converted to pixel rows with value * 1000 / pixelPerMil, and most,
 * though not all, also add the pixel cutout offset. Dragging with the mouse moves whichever line
 * is nearer, kept between the bot and eot rows. Releasing the button raises SelectionChanged with
 * the values converted back. Each paint first draws every layer into the off-screen panelImage
 * through bufferGraphics, then copies that bitmap to the screen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Globalization;

namespace TruCheckRemote
{
	/// <summary>
	/// Summary description for GuidePlate.
	/// </summary>
	public class GuidePlatePanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;
		private System.ComponentModel.ComponentResourceManager resources;
		private System.Drawing.Image backgroundImage;
		private System.Drawing.Bitmap scanImage;
		private System.Drawing.Bitmap panelImage;
		private System.Drawing.Graphics bufferGraphics;
		System.Globalization.NumberFormatInfo nfi;

		private System.Drawing.Point[] imagePoints;
		private System.Drawing.Point[] cutoutPoints;
		private System.Drawing.Point[] shadowPoints1;
		private System.Drawing.Point[] shadowPoints2;
		/// <summary>
		/// stopPos, startPos, scanHeight, the cutout fields and the bot/eot rows are all pixel
		/// values; the public properties convert them.
		/// </summary>
		private int stopPos;
		private int startPos;
		/// <summary>
		/// -1 means no column set yet; ScanImage then centres on the middle of the source image.
		/// </summary>
		private int scanCenter;
		private int scanHeight;
		private int cutoutWidth;
		private int botPosition;
		private int eotPosition;
		private int cutoutHeight;
		private int cutoutOffset;
		private int scanImageY;
		/// <summary>
		/// True when the last press picked the BEGIN line, so later drag moves keep moving that
		/// same line.
		/// </summary>
		private bool startChanged;
		private bool draggingMouse;
		private double brushWidth;
		private double pixelPerMil;

		public event StartStopChangedHandler SelectionChanged;

		/// <summary>
		/// Creates a new instance of GuidePlate.
		/// </summary>
		public GuidePlatePanel()
		{
            try
            {
                // Must run first because it sets the designer size 450 x 384, which the scale and
                // the buffer bitmap below depend on.
                InitializeComponent();

                // With the designer width of 450 it is 5000 / 425, so pixelPerMil is about
                // 11.76. A width of 25 would divide by zero.
                pixelPerMil = 5000.0 / (this.Width - 25);

                startPos = 0;
                stopPos = 0;
                scanCenter = -1;
                brushWidth = 2;
                startChanged = false;
                draggingMouse = false;

                // A fixed en-US format makes the height text always use a dot decimal separator,
                // shown with two decimals.
                nfi = new CultureInfo("en-US", false).NumberFormat;
                nfi.NumberDecimalDigits = 2;

                // Instantiate the image which is called in the OnPaint method.
                scanImage = null;
                panelImage = new Bitmap(this.Width, this.Height);
                imagePoints = new Point[3];
                cutoutPoints = new Point[10];
                shadowPoints1 = new Point[8];
                shadowPoints2 = new Point[4];

                // Instantiate the Graphics object. Draw into the panelImage.
                bufferGraphics = Graphics.FromImage(panelImage);

                // Instantiate a new ComponentResourceManager.
                resources = new System.ComponentModel.ComponentResourceManager(typeof(GuidePlatePanel));

                // Load the background image for this panel.
                backgroundImage = (Image)resources.GetObject("$this.BackgroundImage");

                // Every cutout size is still zero here, so the points collapse until the cutout
                // properties are set.
                DefineCutoutShape();
            }
            catch
            {
                Dispose();
                throw;
            }

        }

		public void SetBotAndEotPosition(double bot, double eot)
		{
			// The same conversion as the StartPos setter; the results limit where mouse presses
			// and drags can put a line.
			botPosition = (int) (bot * 1000 / pixelPerMil + cutoutOffset);
			eotPosition = (int) (eot * 1000 / pixelPerMil + cutoutOffset);
		}

		public double ScanHeight
		{
			get
			{
				return scanHeight * pixelPerMil / 1000;
			}

			set
			{
				// Example at width 450: 2.0 gives 2000 / 11.7647 = 170 pixels, and the getter
				// gives 170 * 11.7647 / 1000 = 2.0. The value is truncated, and the stop line is
				// moved to keep the start row.
				scanHeight = (int) (value * 1000 / pixelPerMil);
				stopPos = startPos + scanHeight;
				this.Invalidate();
			}
		}

		public double StartPos
		{
			get
			{
				// Subtracts the offset in public units, undoing the pixel offset added by the
				// setter; the pixel truncation can make the round trip slightly lower.
				return (startPos * pixelPerMil / 1000) - CutoutOffset;
			}

			set
			{
				startPos = (int) ((value * 1000 / pixelPerMil) + cutoutOffset);
				this.Invalidate();
			}
		}

        public double CutoutWidth
		{
			get
			{
				return cutoutWidth * pixelPerMil / 1000;
			}

			set
			{
				// Each cutout setter rebuilds the polygon points but does not repaint.
				cutoutWidth = (int) (value * 1000 / pixelPerMil);
				DefineCutoutShape();
			}
		}

		public double CutoutHeight
		{
			get
			{
				return cutoutHeight * pixelPerMil / 1000;
			}

			set
			{
				cutoutHeight = (int) (value * 1000 / pixelPerMil);
				DefineCutoutShape();
			}
		}

		public double CutoutOffset
		{
			get
			{
				return cutoutOffset * pixelPerMil / 1000;
			}

			set
			{
				cutoutOffset = (int) (value * 1000 / pixelPerMil);
				DefineCutoutShape();
			}
		}

		public int ScanCenter
		{
			set
			{
				scanCenter = value;
			}
		}
        
        public Bitmap ScanImage
		{
			set
			{
				// With no image, or with start and stop on the same row, the scan image is
				// cleared.
				if ((value != null) && (startPos != stopPos))
				{
					// Source strip width in source pixels. Example: cutoutWidth 100 at the
					// designer width gives 100 * 11.7647 * 1.2 = 1411 pixels.
					int sourceWidth = (int) (cutoutWidth * pixelPerMil * 1.2f);

					if (scanCenter == -1)
						scanCenter = value.Width / 2;

                    scanImage = new Bitmap(cutoutWidth, (stopPos - startPos));

					// Instantiate the graphics object.
                    Graphics gXScan = Graphics.FromImage(scanImage);
					// Shrinks the strip to cutoutWidth wide and to the distance between the lines.
					// Example: 100 / 1411 is about 0.071 across, and 170 / 480 for a
					// 480-pixel-high source.
					gXScan.ScaleTransform(cutoutWidth / ((float) sourceWidth), 
										  ((float) (stopPos - startPos)) / value.Height);

					// The strip spans the full source height, centred on scanCenter.
					Rectangle srcRect = new Rectangle(scanCenter - sourceWidth / 2, 0, sourceWidth, value.Height);
                    gXScan.DrawImage(value, 0, 0, srcRect, GraphicsUnit.Pixel);
                    // Records the start row at this moment, so the image stays where it was made
                    // even if the lines move later.
                    scanImageY = startPos;
				}
				else
                    scanImage = null;

				this.Invalidate();
			}
		}

        private void DefineCutoutShape() 
		{
			// Centres the cutout horizontally. Example: width 450 and cutoutWidth 100 give x =
			// 174, with the top notch points at 214, 224 (10 above the top edge) and 234.
			int x = (this.Width - cutoutWidth) / 2 - 1;
			int y = cutoutOffset;

			cutoutPoints[0] = new Point(x, y);
			cutoutPoints[1] = new Point(x + cutoutWidth/2 - 10, y);
			cutoutPoints[2] = new Point(cutoutWidth/2 + x, y - 10);
			cutoutPoints[3] = new Point(x  + cutoutWidth/2 + 10, y);
			cutoutPoints[4] = new Point(cutoutWidth + x, y);
			cutoutPoints[5] = new Point(cutoutWidth + x, cutoutHeight + y);
			cutoutPoints[6] = new Point(x  + cutoutWidth/2 + 10, cutoutHeight + y);
			cutoutPoints[7] = new Point(cutoutWidth/2 + x, y + cutoutHeight + 10);
			cutoutPoints[8] = new Point(x  + cutoutWidth/2 - 10, cutoutHeight + y);
			cutoutPoints[9] = new Point(x, cutoutHeight + y);

            // The shadow is a 3-pixel band along the left edge and the top edge up to the peak.
            shadowPoints1[0] = cutoutPoints[0];
            shadowPoints1[1] = cutoutPoints[1];
            shadowPoints1[2] = cutoutPoints[2];
            shadowPoints1[3] = Point.Add(cutoutPoints[2], new Size(3,3));
            shadowPoints1[4] = Point.Add(cutoutPoints[1], new Size(3,3));
            shadowPoints1[5] = Point.Add(cutoutPoints[0], new Size(3,3));
            shadowPoints1[6] = Point.Add(cutoutPoints[9], new Size(3,0));
            shadowPoints1[7] = cutoutPoints[9];

            // A second 3-pixel band under the top edge to the right of the peak.
            shadowPoints2[0] = cutoutPoints[3];
            shadowPoints2[1] = cutoutPoints[4];
            shadowPoints2[2] = Point.Add(cutoutPoints[4], new Size(0,3));
            shadowPoints2[3] = Point.Add(cutoutPoints[3], new Size(3,3));            
		}

		private void CreatePanelImage()
		{
            // The scan height is converted back to public units for the label. Example: 170 pixels
            // prints as 2.00".
            double height = scanHeight * pixelPerMil / 1000;
            string heightString = height.ToString("N", nfi);

			// Instantiate the Font object.
			Font textFont = new System.Drawing.Font("Lucida Console", 12, FontStyle.Bold );

			// Draw background image.
			bufferGraphics.DrawImage(backgroundImage, 0, 0, this.Width, this.Height);

			// Fill area beyond crack edge.
			bufferGraphics.FillPolygon(Brushes.Silver, cutoutPoints);

			// Draw the image.
			if(scanImage != null)
            {
				// Drawn in the order background, silver cutout, scan image, shadows, then lines
				// and text, so each layer covers the earlier ones.
				bufferGraphics.DrawImage(scanImage, ((this.Width - cutoutWidth) / 2 - 1), scanImageY);
            }

			// Draw Shadow.
			bufferGraphics.FillPolygon(Brushes.Black, shadowPoints1);
			bufferGraphics.FillPolygon(Brushes.Black, shadowPoints2);

			// Draw the start line.
			bufferGraphics.DrawString("BEGIN", textFont, Brushes.White, this.Width / 2 - 30, startPos - 18, new StringFormat());
			bufferGraphics.DrawLine(new Pen(Color.Red, (float) brushWidth),0, startPos,this.Width,(float) startPos);

			// Draw the stop line.
			bufferGraphics.DrawString("END", textFont, Brushes.White, this.Width / 2 - 20, stopPos + 3, new StringFormat());
			bufferGraphics.DrawLine(new Pen(Color.Red, (float) brushWidth),0, stopPos,this.Width,(float) stopPos);

			// Draw the scan height text between the lines.
            float halfStop = (stopPos + startPos) / 2;
            // Subtracts half the font height from the midpoint between the lines so the text is
            // centred vertically between them.
            float scanHeightString = (float)(halfStop - (textFont.GetHeight(bufferGraphics) * 0.5));
            bufferGraphics.DrawString(heightString + "\"", textFont, Brushes.White, 25, scanHeightString, new StringFormat());
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// The row is clamped into the bot to eot range before it is used.
			int mousePosition = e.Y;

			draggingMouse = true;

			if (mousePosition > eotPosition)
				mousePosition = eotPosition;
			else if (mousePosition < botPosition)
				mousePosition = botPosition;

			// Moves whichever line is nearer. Example: start 100, stop 200, press at 150 is a tie;
			// because 150 is below the start row, the stop line moves to 150.
			if (Math.Abs(startPos - mousePosition) < Math.Abs(stopPos - mousePosition))
			{
				startPos = mousePosition;
				startChanged = true;
			}
			else if (Math.Abs(startPos - mousePosition) > Math.Abs(stopPos - mousePosition))
			{
				stopPos = mousePosition;
				startChanged = false;
			}
			else if (mousePosition <= startPos)
			{
				startPos = mousePosition;
				startChanged = true;
			}
			else
			{
				stopPos = mousePosition;
				startChanged = false;
			}

			scanHeight = stopPos - startPos;
			this.Invalidate();
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			int mousePosition = e.Y;

			if (mousePosition > eotPosition)
				mousePosition = eotPosition;
			else if (mousePosition < botPosition)
				mousePosition = botPosition;
			
			// Moves happen only between a press and a release; otherwise only the clamp runs.
			if(draggingMouse)
			{
				if(startChanged)
					startPos = mousePosition;
				else
					stopPos = mousePosition;

				// Er scanlinen negativ ?
				if (stopPos <= startPos)
					startPos = mousePosition;

				// Er der "opad" ?
				if (startPos >= stopPos)
					stopPos = mousePosition;

				scanHeight = stopPos - startPos;
				this.Invalidate();
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			draggingMouse = false;
			// Passes start and height in public units, plus whether the BEGIN line was the one
			// moved.
			SelectionChanged?.Invoke(this.StartPos, this.ScanHeight, startChanged);
		}

		/// <summary>
		/// Empty, so the default background erase is skipped; CreatePanelImage draws the background
		/// into the buffer itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
   		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Draw the panel, and all that it contains.
			CreatePanelImage();

			// Draw the buffered image, which contains all that was draw
			// in the CreatePanelImage() code.
			e.Graphics.DrawImage(panelImage, 0, 0);
		}
       
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
       {
            // Private cleanup runs first; the finally block disposes the base panel even if that
            // cleanup throws.
            if( disposing )
            {
                try
                {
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
            if (components != null)
	 		{
	 			components.Dispose();
	 		}        
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent() 
		{
            this.SuspendLayout();
            this.BackColor = Color.Silver;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Size = new System.Drawing.Size(450, 384);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
