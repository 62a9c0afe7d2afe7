using System;
using Elrevia.Vcl;

namespace PersistDecodeResults.Units
{
    public sealed partial class PersistDecodeResults
    {
        /// <summary>
        /// The characters an INI line gives a meaning to ('=' ';' '[' ']'), which RemoveTrickyChars
        /// replaces like the control characters.
        /// </summary>
        static PersistDecodeResults()
        {
            TrickyChars = TruCheckUtils.Units.TruCheckUtils.MakeCharSet("=;[]");
        }

        /// <summary>
        /// One base64 line per pixel row, one byte per pixel: the grey level (mean of red, green and
        /// blue). An empty bitmap gives no lines.
        /// </summary>
        internal static void BitmapToBase64Array(ref string[] Lines, TBitmap ABitmap)
        {
            Lines = new string[ABitmap.Height];
            TCanvas Canvas = ABitmap.Canvas;
            byte[] Row = new byte[ABitmap.Width];
            for (int Y = 0; Y < ABitmap.Height; Y++)
            {
                for (int X = 0; X < ABitmap.Width; X++)
                {
                    int C = Canvas.Pixels[X, Y];
                    Row[X] = (byte)(((C & 0xFF) + ((C >> 8) & 0xFF) + ((C >> 16) & 0xFF)) / 3);
                }
                Lines[Y] = Convert.ToBase64String(Row);
            }
        }

        /// <summary>
        /// The reverse of BitmapToBase64Array: as many rows as lines, each line's bytes make a row
        /// of grey pixels, BytesPerPixel bytes per pixel (the first of them is the grey level).
        /// </summary>
        internal static void Base64ToBitmap(ref TBitmap ABitmap, [System.Runtime.InteropServices.In] string[] Base64Strings, int BytesPerPixel)
        {
            if (ABitmap == null)
                ABitmap = new TBitmap();
            int Height = Base64Strings == null ? 0 : Base64Strings.Length;
            int Width = Height == 0 ? 0 : Convert.FromBase64String(Base64Strings[0]).Length / BytesPerPixel;
            ABitmap.SetSize(Width, Height);
            TCanvas Canvas = ABitmap.Canvas;
            for (int Y = 0; Y < Height; Y++)
            {
                byte[] Row = Convert.FromBase64String(Base64Strings[Y]);
                for (int X = 0; X < Width; X++)
                {
                    int G = Row[X * BytesPerPixel];
                    Canvas.Pixels[X, Y] = G | (G << 8) | (G << 16);
                }
            }
        }
    }
}
