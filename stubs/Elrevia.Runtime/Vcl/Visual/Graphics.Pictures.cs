// Replacement of the VCL units Graphics, Buttons, ImgList and ComCtrls, the picture members 016's ScaleUtilsUnit uses:
// bitmaps to and from streams, metafiles stretched onto a canvas, button glyphs, image lists of bitmaps, a control's
// parent colour and the rich edit's selection size.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public enum TDrawingStyle { dsFocus, dsSelected, dsNormal, dsTransparent }

	public partial class TBitmap
	{
		/// <summary>Writes the bitmap as a BMP file image.</summary>
		public void SaveToStream(Stream Stream)
		{
			if (FBitmap != null)
				FBitmap.Save(Stream, System.Drawing.Imaging.ImageFormat.Bmp);
		}

		/// <summary>Reads a picture (BMP, PNG...) from the stream's current position.</summary>
		public void LoadFromStream(Stream Stream)
		{
			using (Bitmap B = new Bitmap(Stream))
				LoadFromBitmap(B);
		}
	}

	/// <summary>A Windows metafile (WMF/EMF) picture.</summary>
	public partial class TMetafile
	{
		internal System.Drawing.Imaging.Metafile FMetafile;
		public void LoadFromFile(string FileName) { Free(); FMetafile = new System.Drawing.Imaging.Metafile(FileName); }
		public void Free() { if (FMetafile != null) FMetafile.Dispose(); FMetafile = null; }
	}

	public partial class TCanvas
	{
		/// <summary>Draws the metafile stretched into the rectangle (right and bottom included).</summary>
		public void StretchDraw(TRect Rect, TMetafile Graphic)
		{
			if (Graphic.FMetafile == null || FBitmap.FBitmap == null)
				return;
			using (Graphics G = Graphics.FromImage(FBitmap.FBitmap))
				G.DrawImage(Graphic.FMetafile, new Rectangle(Rect.Left, Rect.Top, Rect.Right - Rect.Left + 1, Rect.Bottom - Rect.Top + 1));
			FBitmap.Changed();
		}
	}

	/// <summary>The parent of a control, as the VCL gives it: a control with a Color.</summary>
	public sealed partial class TParentControl
	{
		public readonly Control Control;
		private TParentControl(Control AControl) { Control = AControl; }
		public TColor Color { get { return VclColors.FromColor(Control.BackColor); } }
		public static implicit operator Control(TParentControl P) { return P == null ? null : P.Control; }
		public static implicit operator TParentControl(Control C) { return C == null ? null : new TParentControl(C); }
	}

	public partial class TImage
	{
		public new TParentControl Parent { get { return base.Parent; } set { base.Parent = value; } }
	}

	public partial class TSpeedButton
	{
		private TBitmap FGlyph;
		/// <summary>The picture on the button (assigning copies it).</summary>
		public TBitmap Glyph
		{
			get { if (FGlyph == null) { FGlyph = new TBitmap(); FGlyph.OnChange = S => Image = FGlyph.FBitmap == null ? null : new Bitmap(FGlyph.FBitmap); } return FGlyph; }
			set { Glyph.Assign(value); }
		}
		public new TParentControl Parent { get { return base.Parent; } set { base.Parent = value; } }
	}

	public partial class TBitBtn
	{
		private TBitmap FGlyph;
		/// <summary>The picture on the button (assigning copies it).</summary>
		public TBitmap Glyph
		{
			get { if (FGlyph == null) { FGlyph = new TBitmap(); FGlyph.OnChange = S => { Image = FGlyph.FBitmap == null ? null : new Bitmap(FGlyph.FBitmap); ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; }; } return FGlyph; }
			set { Glyph.Assign(value); }
		}
		public new TParentControl Parent { get { return base.Parent; } set { base.Parent = value; } }
	}

	public partial class TImageList
	{
		public TDrawingStyle DrawingStyle = TDrawingStyle.dsNormal;
		public int Count { get { return FIcons.Count; } }

		/// <summary>Adds the image (scaled to the list's size); the mask is not used (the image's own transparency is kept).</summary>
		public int Add(TBitmap Image, TBitmap Mask)
		{
			using (Bitmap B = new Bitmap(Image.FBitmap, Width, Height))
				FIcons.Add(Icon.FromHandle(B.GetHicon()));
			return FIcons.Count - 1;
		}

		/// <summary>Copies image Index into the bitmap; false when there is no such image.</summary>
		public bool GetBitmap(int Index, TBitmap Image)
		{
			if (Index < 0 || Index >= FIcons.Count)
				return false;
			using (Bitmap B = FIcons[Index].ToBitmap())
				Image.LoadFromBitmap(B);
			return true;
		}
	}

	/// <summary>The text attributes of a rich edit's selection.</summary>
	public partial class TTextAttributes
	{
		private readonly RichTextBox FBox;
		public TTextAttributes(RichTextBox ABox) { FBox = ABox; }
		public int Size
		{
			get { return (int)Math.Round((FBox.SelectionFont ?? FBox.Font).SizeInPoints); }
			set { Font F = FBox.SelectionFont ?? FBox.Font; FBox.SelectionFont = new Font(F.FontFamily, value, F.Style); }
		}
	}

	public partial class TCustomRichEdit
	{
		private TTextAttributes FSelAttributes;
		public TTextAttributes SelAttributes { get { return FSelAttributes ?? (FSelAttributes = new TTextAttributes(this)); } }
		public int SelLength { get { return SelectionLength; } set { SelectionLength = value; } }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public static byte GetRValue(uint RGB) { return (byte)RGB; }
		public static byte GetGValue(uint RGB) { return (byte)(RGB >> 8); }
		public static byte GetBValue(uint RGB) { return (byte)(RGB >> 16); }
	}
}
