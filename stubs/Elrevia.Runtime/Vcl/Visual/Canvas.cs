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

		public TFont Font { get { return FFont ?? (FFont = new TFont()); } }
		public TBrush Brush { get { return FBrush ?? (FBrush = new TBrush()); } }

		/// <summary>A surface to draw on: the one being painted, else a new one on the bitmap or control.</summary>
		protected virtual Graphics CreateGraphics()
		{
			return FBitmap != null && FBitmap.FBitmap != null ? Graphics.FromImage(FBitmap.FBitmap) : null;
		}

		private void Use(Action<Graphics> Draw)
		{
			if (FGraphics != null) { Draw(FGraphics); return; }
			Graphics G = CreateGraphics();
			if (G == null) return;
			using (G) Draw(G);
			if (FBitmap != null) FBitmap.Changed();
		}

		private static Rectangle R(TRect Rect) { return Rectangle.FromLTRB(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom); }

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
