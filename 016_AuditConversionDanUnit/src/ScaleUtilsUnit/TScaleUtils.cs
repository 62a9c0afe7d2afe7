/*
 * Resizes VCL bitmaps, button glyphs and image lists using System.Drawing. Each scaler saves the
 * VCL bitmap to a stream and loads it as a GDI+ Bitmap. It can optionally make the bottom-left
 * pixel's colour transparent, then stretches the image onto a canvas prefilled with a background
 * colour. The result is saved as PNG and loaded back into a VCL bitmap. Metafile helpers rasterize
 * a WMF file into a square bitmap for buttons and images. Rich edit helpers set the font size on
 * all text and save and restore content through a memory stream.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Forms = Elrevia.Vcl.Units.Forms;
using Types = Elrevia.Vcl.Units.Types;
using VclGraphics = Elrevia.Vcl.Units.Graphics;
using Windows = Elrevia.Vcl.Units.Windows;

namespace ScaleUtilsUnit
{
    [TUnitName("ScaleUtilsUnit")]
    public partial class TScaleUtils
    {
        /// <summary>
        /// Scales the glyph in place to a square whose side is the glyph width converted from 96
        /// DPI to the screen DPI, capped at MaxSize. For example, a 16 px glyph at 144 DPI gives
        /// round(16*144/96) = 24, and with MaxSize 20 the side becomes 20. The glyph height is
        /// ignored, so a non-square glyph is distorted.
        /// </summary>
        internal static void ScaleGlyph(TBitmap Glyph, int MaxSize, TColor BackgroundColor, bool UseAutoTransparent)
        {
            long d = (int)Math.Round(unchecked(Glyph.Width * Forms.Screen.PixelsPerInch) / 96D);
            var size = (int)(d);
            size = Math.Min(size, MaxSize);

            Graphics g;

            var stream = new TMemoryStream();
            Glyph.SaveToStream(stream);
            stream.Position = 0;
            var b0 = new Bitmap(stream);
            //Workaround for auto transparent colors not working from delphi
            if (UseAutoTransparent)
            {
                // Every pixel matching the bottom-left colour becomes transparent, so the
                // background fill shows through those areas after drawing.
                Color transparent = b0.GetPixel(0, Glyph.Height - 1);
                b0.MakeTransparent(transparent);
            }

            var Backup = new Bitmap(size, size);
            try
            {
                g = Graphics.FromImage(Backup);
                int dr, dg;
                int db;
                // ColorToRGB resolves system colours to a concrete RGB value before it is split
                // into channels. FromArgb with three arguments yields a fully opaque colour.
                int RGB = VclGraphics.ColorToRGB(BackgroundColor);
                dr = Windows.GetRValue((uint) (RGB));
                dg = Windows.GetGValue((uint) (RGB));
                db = Windows.GetBValue((uint) (RGB));

                Color drawColor0 = Color.FromArgb(dr, dg, db);

                g.FillRectangle(new SolidBrush(drawColor0), new Rectangle(0, 0, size, size));

                g.InterpolationMode = InterpolationMode.High;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The source is stretched to fill the whole square, and the aspect ratio is not
                // preserved.
                g.DrawImage(b0, new Rectangle(0, 0, size, size));
                b0.Dispose();

                var ns = new MemoryStream();
                try
                {
                    // The PNG round trip is how the GDI+ pixels get back into the VCL bitmap.
                    // Loading into Glyph replaces its contents, so the caller's object ends up
                    // with the new size.
                    Backup.Save(ns, ImageFormat.Png);
                    ns.Seek(0L, SeekOrigin.Begin);
                    Glyph.LoadFromStream(ns);
                }
                finally
                {
                    ns.Dispose();
                }
            }
            finally
            {
                Backup.Dispose();
            }
        }

        /// <summary>
        /// Returns a new stream positioned at the start, which the caller owns and must free. The
        /// intermediate bitmap is freed here.
        /// </summary>
        public static TMemoryStream ConvertWmfToBmpStream(string WMFFileName, int BmpSize)
        {
            TMemoryStream result;
            result = new TMemoryStream();
            TBitmap iBmp = ConvertWmfToBmp(WMFFileName, BmpSize);
            try
            {
                iBmp.SaveToStream(result);
                result.Position = 0L;
            }
            finally
            {
                iBmp.Free();
            }
            return result;
        }

        /// <summary>
        /// Rasterizes the metafile into a new square bitmap of BmpSize per side, which the caller
        /// must free. The metafile itself is always released.
        /// </summary>
        public static TBitmap ConvertWmfToBmp(string WMFFileName, int BmpSize)
        {
            TBitmap result;
            TMetafile iWmf;
            iWmf = new TMetafile();
            result = new TBitmap();
            try
            {
                iWmf.LoadFromFile(WMFFileName);
                result.Height = BmpSize;
                result.Width = BmpSize;

                result.Canvas.StretchDraw(Types.Rect(0, 0, result.Width - 1, result.Height - 1), iWmf);
                return result;
            }
            finally
            {
                iWmf.Free();
            }
        }

        public static void SetWmfIntoSpeedButton(string WMFFileName, TSpeedButton Button, int Size)
        {
            TBitmap iBmp = ConvertWmfToBmp(WMFFileName, Size);
            Button.Glyph = iBmp;
            iBmp.Free();
        }

        public static void SetWmfIntoImage(string WMFFileName, TImage Image, int Size)
        {
            TBitmap iBmp;
            // A Size below 1 means the image's smaller dimension is used; a 40x30 image gives 30.
            if (Size < 1)
                Size = Math.Min(Image.Width, Image.Height);
            iBmp = ConvertWmfToBmp(WMFFileName, Size);
            Image.Picture.Bitmap = iBmp;
            iBmp.Free();
        }

        /// <summary>
        /// Math.Round uses round-half-to-even by default, so a 5 px side at ratio 0.5 gives 2.5,
        /// which rounds to 2.
        /// </summary>
        public static TBitmap ScaleImage(ClassHandle Self, TBitmap Bitmap, double ScaleRatio, bool ImageUseAutoTransparent,
            TColor BackgroundColor)
        {
            // Ratio 1.5 on a 20x10 bitmap asks for 30x15.
            return ScaleImage(Self, Bitmap, (int)(Math.Round(Bitmap.Width * ScaleRatio)),
                (int)(Math.Round(Bitmap.Height * ScaleRatio)), ImageUseAutoTransparent, BackgroundColor);
        }

        /// <summary>
        /// Returns a new bitmap of exactly Width by Height, which the caller must free, and leaves
        /// the source bitmap unchanged. The source is stretched to fit with no aspect correction.
        /// </summary>
        public static TBitmap ScaleImage(ClassHandle Self, TBitmap Bitmap, int Width, int Height, bool UseAutoTransparent,
            TColor BackgroundColor)
        {
            TBitmap result = new TBitmap();
            // The output size is the requested Width and Height.
            long d = Width;
            var width = (int) (d);

            long e = Height;
            var height = (int) (e);

            Graphics g;

            var stream = new TMemoryStream();
            Bitmap.SaveToStream(stream);
            stream.Position = 0;
            Bitmap mbmp = new Bitmap(stream);

            //Workaround for auto transparent colors not working from delphi
            if (UseAutoTransparent)
            {
                // The transparent colour is taken from the bottom-left pixel, as in ScaleGlyph.
                Color transparent = mbmp.GetPixel(0, Bitmap.Height - 1);
                mbmp.MakeTransparent(transparent);
            }

            Bitmap backup = new Bitmap(width, height);
            try
            {
                g = Graphics.FromImage(backup);
                int dr, dg;
                int db;
                int RGB = VclGraphics.ColorToRGB(BackgroundColor);
                dr = Windows.GetRValue((uint) (RGB));
                dg = Windows.GetGValue((uint) (RGB));
                db = Windows.GetBValue((uint) (RGB));
                Color drawColor1 = Color.FromArgb(dr, dg, db);
                g.FillRectangle(new SolidBrush(drawColor1), new Rectangle(0, 0, width, height));

                g.InterpolationMode = InterpolationMode.High;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(mbmp, new Rectangle(0, 0, width, height));
                mbmp.Dispose();

                var ns = new MemoryStream();
                try
                {
                    backup.Save(ns, ImageFormat.Png);
                    ns.Seek(0L, SeekOrigin.Begin);
                    result.LoadFromStream(ns);
                }
                finally
                {
                    ns.Dispose();
                }
            }
            finally
            {
                backup.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Scales the picture in place, capped at the image height minus 4. The parent's colour is
        /// used as the fill, so transparent areas blend with the surrounding control; the image
        /// must have a parent.
        /// </summary>
        public static void ScaleImageAutoTransparent(ClassHandle Self, TImage Image, bool ImageUseAutoTransparent)
        {
            ScaleGlyph(Image.Picture.Bitmap, Image.Height - 4, Image.Parent.Color, ImageUseAutoTransparent);
        }

        /// <summary>
        /// Same as the image overload, but uses the button's glyph and the button height minus 4 as
        /// the cap.
        /// </summary>
        public static void ScaleImageAutoTransparent(ClassHandle Self, TBitBtn Button, bool ImageUseAutoTransparent)
        {
            ScaleGlyph(Button.Glyph, Button.Height - 4, Button.Parent.Color, ImageUseAutoTransparent);
        }

        /// <summary>
        /// Unlike the other overloads, this one always applies auto-transparency and caps the size
        /// by the button width minus 4 rather than its height. It takes the fill colour from the
        /// button's parent.
        /// </summary>
        public static void ScaleImageAutoTransparent(ClassHandle Self, TSpeedButton Button)
        {
            long d = (int)Math.Round(unchecked(Button.Glyph.Width * Forms.Screen.PixelsPerInch) / 96D);
            var size = (int)(d);
            size = Math.Min(size, Button.Width - 4);

            Graphics g;

            var stream = new TMemoryStream();
            Button.Glyph.SaveToStream(stream);
            stream.Position = 0;
            var b0 = new Bitmap(stream);
            //Workaround for auto transparent colors not working from delphi
            Color Transparent = b0.GetPixel(0, Button.Glyph.Height - 1);
            b0.MakeTransparent(Transparent);

            var Backup = new Bitmap(size, size);
            try
            {
                g = Graphics.FromImage(Backup);
                TColor bgColor = Button.Parent.Color;
                int dr, dg;
                int db;
                int RGB = VclGraphics.ColorToRGB(bgColor);
                dr = Windows.GetRValue((uint) (RGB));
                dg = Windows.GetGValue((uint) (RGB));
                db = Windows.GetBValue((uint) (RGB));

                Color drawColor2 = Color.FromArgb(dr, dg, db);
                g.FillRectangle(new SolidBrush(drawColor2), new Rectangle(0, 0, size, size));

                g.InterpolationMode = InterpolationMode.High;
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(b0, new Rectangle(0, 0, size, size));
                b0.Dispose();

                var ns = new MemoryStream();
                try
                {
                    Backup.Save(ns, ImageFormat.Png);
                    ns.Seek(0L, SeekOrigin.Begin);
                    Button.Glyph.LoadFromStream(ns);
                }
                finally
                {
                    ns.Dispose();
                }
            }
            finally
            {
                Backup.Dispose();
            }
        }

        /// <summary>
        /// Builds a new image list that the caller owns, leaving the source list unchanged.
        /// </summary>
        public static TImageList ScaleImageList(ClassHandle Self, TImageList ImageList, double ScaleRatio, int NoOfStateImages,
            TColor BackgroundColor)
        {
            ScaleInfo iSelf;
            iSelf.NoOfStateImages = Math.Max(NoOfStateImages, 1);
            iSelf.ScaleRatio = ScaleRatio;
            TBitmap bmp = new TBitmap();
            TImageList result;
            try
            {
                result = new TImageList(null);
                result.DrawingStyle = TDrawingStyle.dsTransparent;
                // Multiplying by the state image count and dividing back truncates the width to a
                // whole number; a count of zero is taken as one.
                result.Width = (int)((long)Math.Round((ImageList.Width) * iSelf.ScaleRatio * iSelf.NoOfStateImages) / iSelf.NoOfStateImages);
                // The height is rounded directly, so the same 16 at 1.3 gives 21, and cells can
                // end up non-square.
                result.Height = (int) (Math.Round((ImageList.Height*iSelf.ScaleRatio)));
                int limit = (ImageList.Count - 1);
                int i = 0;
                // An empty source list skips the loop and returns an empty list with the scaled
                // dimensions.
                if (limit >= i)
                {
                    limit = (limit + 1);
                    do
                    {
                        // Clears the previous image so that a failed GetBitmap cannot leave stale
                        // pixels behind.
                        bmp.Assign(null);
                        // Images that GetBitmap cannot extract are skipped, which shifts the
                        // indexes of later images in the result relative to the source.
                        if (ImageList.GetBitmap(i, bmp))
                        {
                            // Auto-transparency is off here; each scaled copy is freed right after
                            // it is added to the list.
                            TBitmap im = ScaleImage(
                                Self,
                                    bmp, result.Width, result.Height, false, BackgroundColor);
                            result.Add(im, null);
                            im.Free();
                        }

                        i = (i + 1);
                    } while (i != limit);
                }
            }
            finally
            {
                bmp.Free();
            }

            return result;
        }

        /// <summary>
        /// Selects all text so the size applies to everything, then clears the selection length so
        /// no text is left highlighted.
        /// </summary>
        public static void SetFontSizeOnText(ClassHandle Self, TRichEdit RichEdit, int Size)
        {
            RichEdit.SelectAll();
            RichEdit.SelAttributes.Size = Size;
            RichEdit.SelLength = 0;
        }

        /// <summary>
        /// Returns the content stream rewound to the start. It is meant to be handed back to
        /// LoadTempRtfAndFreeStream, which restores the content and frees the stream.
        /// </summary>
        public static TStream SaveTempRtf(ClassHandle Self, TRichEdit RichEdit)
        {
            TStream result;
            result = new TMemoryStream();
            RichEdit.Lines.SaveToStream(result);
            result.Position = 0L;
            return result;
        }

        /// <summary>
        /// Takes ownership of the stream and frees it after loading, so the caller must not use it
        /// afterwards.
        /// </summary>
        public static void LoadTempRtfAndFreeStream(ClassHandle Self, TRichEdit RichEdit, TStream Stream)
        {
            RichEdit.Lines.LoadFromStream(Stream);
            Stream.Free();
        }
    }
}
