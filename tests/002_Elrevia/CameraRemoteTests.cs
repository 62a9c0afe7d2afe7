using System;
using System.Drawing;
using System.Windows.Forms;
using TruCheckRemote;
using Xunit;

namespace ControlWrapperAppVCL.Tests
{
	/// <summary>The camera remote (021): the overlay over the live image, and the settings files of older versions.</summary>
	public class CameraRemoteTests
	{
		class PaintedPanel : TransparentPanel
		{
			public void PaintInto(Graphics g) { OnPaint(new PaintEventArgs(g, ClientRectangle)); }
			public void Drag(int x1, int y1, int x2, int y2)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
			}
		}

		/// <summary>A 512x384 overlay over a 1024x768 image (scale 0.5), its image black with a white area.</summary>
		static PaintedPanel Overlay(Rectangle white)
		{
			PaintedPanel panel = new PaintedPanel();
			panel.TransparencyOn = false;
			panel.AllocateBackgroundImage();
			using (Graphics g = panel.GetGraphics())
			{
				g.Clear(Color.Black);
				g.FillRectangle(Brushes.White, white);
			}
			return panel;
		}

		static Color Shown(PaintedPanel panel, int x, int y)
		{
			using (Bitmap shown = new Bitmap(512, 384))
			{
				using (Graphics g = Graphics.FromImage(shown))
					panel.PaintInto(g);
				return shown.GetPixel(x, y);
			}
		}

		[Fact]
		public void Overlay_ShowsTheWholeImage()
		{
			using (PaintedPanel panel = Overlay(new Rectangle(512, 384, 512, 384)))
			{
				Assert.Equal(Color.White.ToArgb(), Shown(panel, 500, 370).ToArgb());   // image (1000, 740)
				Assert.Equal(Color.Black.ToArgb(), Shown(panel, 200, 150).ToArgb());   // image (400, 300)
			}
		}

		[Fact]
		public void Overlay_ZoomsIntoTheDraggedArea()
		{
			using (PaintedPanel panel = Overlay(new Rectangle(200, 150, 400, 300)))
			{
				panel.Drag(100, 75, 300, 225);   // image (200, 150) to (600, 450): the white area
				Assert.Equal(Color.White.ToArgb(), Shown(panel, 20, 20).ToArgb());
				Assert.Equal(Color.White.ToArgb(), Shown(panel, 500, 370).ToArgb());
			}
		}

		[Fact]
		public void SettingsOfVersion1_9_AreReadInTheOldLayout()
		{
			CrossVersionDeserializationBinder binder = new CrossVersionDeserializationBinder();
			Type bound = binder.BindToType("TruCheckUSB, Version=1.9.0.0, Culture=neutral, PublicKeyToken=null", "TruCheckUSB.SystemSettings");
			Assert.Equal(typeof(OldSystemSettings), bound);
		}
	}
}
