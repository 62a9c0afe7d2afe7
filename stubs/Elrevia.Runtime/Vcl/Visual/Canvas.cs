// Replacement of the VCL unit Graphics, the drawing side of TCanvas (font, brush, text and rectangles) on a bitmap,
// on a control (TControlCanvas) or on the surface an owner-drawn control is painting.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TBrush
	{
		public TColor Color = TColor.clWhite;
	}

	public partial class TPen
	{
		public TColor Color = TColor.clBlack;
		public int Width = 1;
		internal Pen Make() { return new Pen(VclColors.ToColor(Color), Width); }
	}

	public partial class TFont
	{
		/// <summary>A font not bound to a control (a canvas's font).</summary>
		public TFont() : this(new Control()) { }
		internal Font Value { get { return FControl.Font; } }
		internal Color ForeColor { get { return FControl.ForeColor; } }
		public int Size
		{
			get { return (int)Math.Round(FControl.Font.SizeInPoints); }
			set { FControl.Font = new Font(FControl.Font.FontFamily, value, FControl.Font.Style); }
		}
		/// <summary>The VCL's Height: the font's height in pixels, negative for the character height without leading.</summary>
		public int Height
		{
			get { return -(int)Math.Round(FControl.Font.SizeInPoints * 96 / 72); }
			set { FControl.Font = new Font(FControl.Font.FontFamily, Math.Abs(value) * 72f / 96, FControl.Font.Style); }
		}
		public string Name
		{
			get { return FControl.Font.Name; }
			set { FControl.Font = new Font(value, FControl.Font.SizeInPoints, FControl.Font.Style); }
		}
	}

	public partial class TCanvas
	{
		/// <summary>The surface being painted, while an owner-drawn control paints.</summary>
		internal Graphics FGraphics;
		private TFont FFont;
		private TBrush FBrush;

		private TPen FPen;
		private Point FPenPos;

		public TFont Font { get { return FFont ?? (FFont = new TFont()); } }
		public TBrush Brush { get { return FBrush ?? (FBrush = new TBrush()); } }
		public TPen Pen { get { return FPen ?? (FPen = new TPen()); } }

		/// <summary>A rectangle from X1, Y1 to X2, Y2 (exclusive): filled with the brush, outlined with the pen.</summary>
		public void Rectangle(int X1, int Y1, int X2, int Y2)
		{
			Use(G =>
			{
				using (SolidBrush B = new SolidBrush(VclColors.ToColor(Brush.Color))) G.FillRectangle(B, X1, Y1, X2 - X1, Y2 - Y1);
				using (Pen P = Pen.Make()) G.DrawRectangle(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
			});
		}

		public void Ellipse(int X1, int Y1, int X2, int Y2)
		{
			Use(G =>
			{
				using (SolidBrush B = new SolidBrush(VclColors.ToColor(Brush.Color))) G.FillEllipse(B, X1, Y1, X2 - X1, Y2 - Y1);
				using (Pen P = Pen.Make()) G.DrawEllipse(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
			});
		}

		/// <summary>Lines through the points with the pen.</summary>
		public void Polyline(TPoint[] Points)
		{
			if (Points == null || Points.Length < 2) return;
			Point[] Pts = Array.ConvertAll(Points, P => new Point(P.X, P.Y));
			Use(G => { using (Pen P = Pen.Make()) G.DrawLines(P, Pts); });
			FPenPos = Pts[Pts.Length - 1];
		}

		public void MoveTo(int X, int Y) { FPenPos = new Point(X, Y); }

		public void LineTo(int X, int Y)
		{
			Point From = FPenPos, To = new Point(X, Y);
			Use(G => { using (Pen P = Pen.Make()) G.DrawLine(P, From, To); });
			FPenPos = To;
		}

		/// <summary>A surface to draw on: the one being painted, else a new one on the bitmap or control.</summary>
		protected virtual Graphics CreateGraphics()
		{
			return FBitmap != null && FBitmap.FBitmap != null ? Graphics.FromImage(FBitmap.FBitmap) : null;
		}

		private void Use(Action<Graphics> Draw)
		{
			Graphics Painting = FGraphics ?? PaintGraphics();
			if (Painting != null) { Draw(Painting); return; }
			Graphics G = CreateGraphics();
			if (G == null) return;
			using (G) Draw(G);
			if (FBitmap != null) FBitmap.Changed();
		}

		private static System.Drawing.Rectangle R(TRect Rect) { return System.Drawing.Rectangle.FromLTRB(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom); }

		public void FillRect(TRect Rect) { Use(G => { using (SolidBrush B = new SolidBrush(VclColors.ToColor(Brush.Color))) G.FillRectangle(B, R(Rect)); }); }

		public void TextOut(int X, int Y, string Text)
		{
			Use(G => TextRenderer.DrawText(G, Text, Font.Value, new Point(X, Y), Font.ForeColor, VclColors.ToColor(Brush.Color)));
		}

		/// <summary>Writes the text at X, Y clipped to the rectangle, which is filled with the brush first.</summary>
		public void TextRect(TRect Rect, int X, int Y, string Text)
		{
			Use(G =>
			{
				using (SolidBrush B = new SolidBrush(VclColors.ToColor(Brush.Color))) G.FillRectangle(B, R(Rect));
				Region Old = G.Clip;
				G.SetClip(R(Rect));
				TextRenderer.DrawText(G, Text, Font.Value, new Point(X, Y), Font.ForeColor, TextFormatFlags.NoPadding);
				G.Clip = Old;
			});
		}

		public void Draw(int X, int Y, TBitmap Graphic)
		{
			if (Graphic != null && Graphic.FBitmap != null)
				Use(G => G.DrawImageUnscaled(Graphic.FBitmap, X, Y));
		}

		public int TextWidth(string Text) { return TextRenderer.MeasureText(Text ?? "", Font.Value, Size.Empty, TextFormatFlags.NoPadding).Width; }
		public int TextHeight(string Text) { return TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? "Wg" : Text, Font.Value, Size.Empty, TextFormatFlags.NoPadding).Height; }
		public void Free() { }
	}

	/// <summary>A canvas on a control: draws on it and measures text in the control's font.</summary>
	public partial class TControlCanvas : TCanvas
	{
		private Control FControl;
		public TControlCanvas() : base(null) { }

		public Control Control
		{
			get { return FControl; }
			set { FControl = value; if (value != null) Font.Name = value.Font.Name; if (value != null) Font.Size = (int)Math.Round(value.Font.SizeInPoints); }
		}

		protected override Graphics CreateGraphics() { return FControl == null ? null : FControl.CreateGraphics(); }
	}
}
