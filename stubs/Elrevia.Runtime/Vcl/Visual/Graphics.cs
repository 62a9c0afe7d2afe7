// Replacement of the VCL unit Graphics: TBitmap, TPicture, TCanvas over System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Elrevia.Vcl
{
	public enum TPixelFormat { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }

	/// <summary>A VCL bitmap; an empty one (0 x 0) holds no System.Drawing bitmap.</summary>
	public partial class TBitmap
	{
		internal Bitmap FBitmap;
		private TPixelFormat FPixelFormat = TPixelFormat.pf24bit;
		public TNotifyEvent OnChange;

		public TBitmap() { }

		public int Width { get { return FBitmap == null ? 0 : FBitmap.Width; } set { SetSize(value, Height); } }
		public int Height { get { return FBitmap == null ? 0 : FBitmap.Height; } set { SetSize(Width, value); } }

		public TPixelFormat PixelFormat
		{
			get { return FPixelFormat; }
			set { FPixelFormat = value; if (FBitmap != null) Replace(new Bitmap(FBitmap)); }
		}

		public TCanvas Canvas { get { return new TCanvas(this); } }

		public bool Empty { get { return FBitmap == null; } }

		/// <summary>Keeps the picture of the given bitmap (a copy).</summary>
		public void LoadFromBitmap(Bitmap ABitmap) { Replace(new Bitmap(ABitmap)); }

		public void Assign(object Source)
		{
			TBitmap B = Source as TBitmap;
			if (B == null && Source != null)
				throw new InvalidCastException("Cannot assign a " + Source.GetType().Name + " to a TBitmap");
			FPixelFormat = B == null ? FPixelFormat : B.FPixelFormat;
			Replace(B == null || B.FBitmap == null ? null : new Bitmap(B.FBitmap));
		}

		public void SetSize(int AWidth, int AHeight)
		{
			Bitmap N = null;
			if (AWidth > 0 && AHeight > 0)
			{
				N = new Bitmap(AWidth, AHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (Graphics g = Graphics.FromImage(N))
				{
					g.Clear(Color.White);
					if (FBitmap != null)
						g.DrawImageUnscaled(FBitmap, 0, 0);
				}
			}
			Replace(N);
		}

		private void Replace(Bitmap N)
		{
			if (N != null && FPixelFormat == TPixelFormat.pf24bit && N.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
			{
				Bitmap C = new Bitmap(N.Width, N.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				using (Graphics g = Graphics.FromImage(C))
					g.DrawImage(N, new Rectangle(0, 0, N.Width, N.Height));
				N.Dispose();
				N = C;
			}
			if (FBitmap != null)
				FBitmap.Dispose();
			FBitmap = N;
			if (OnChange != null)
				OnChange(this);
		}

		internal void Changed()
		{
			if (OnChange != null)
				OnChange(this);
		}

		public void Free() { Replace(null); OnChange = null; }
	}

	/// <summary>Drawing surface of a bitmap; Pixels reads and writes TColor values ($00BBGGRR).</summary>
	public partial class TCanvas
	{
		private readonly TBitmap FBitmap;

		public TCanvas(TBitmap ABitmap) { FBitmap = ABitmap; Pixels = new TPixels(ABitmap); }

		public readonly TPixels Pixels;

		public partial class TPixels
		{
			private readonly TBitmap B;
			internal TPixels(TBitmap ABitmap) { B = ABitmap; }

			public int this[int X, int Y]
			{
				get
				{
					Color c = B.FBitmap.GetPixel(X, Y);
					return c.R | (c.G << 8) | (c.B << 16);
				}
				set
				{
					B.FBitmap.SetPixel(X, Y, Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF));
					B.Changed();
				}
			}
		}
	}

	/// <summary>The picture an TImage shows.</summary>
	public partial class TPicture
	{
		private TBitmap FBitmap;
		public TNotifyEvent OnChange;

		public TBitmap Bitmap
		{
			get
			{
				if (FBitmap == null)
					Bitmap = new TBitmap();
				return FBitmap;
			}
			set
			{
				// As in the VCL, assigning copies the bitmap into the picture's own one.
				if (FBitmap == null)
				{
					FBitmap = new TBitmap();
					FBitmap.OnChange = BitmapChanged;
				}
				FBitmap.Assign(value);
			}
		}

		private void BitmapChanged(object Sender)
		{
			if (OnChange != null)
				OnChange(this);
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Graphics { }
}
