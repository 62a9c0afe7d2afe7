using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TorbeRo.Units
{
	public sealed partial class TorbeRo
	{
		/// <summary>
		/// The bitmap as a Windows bitmap file (BMP), base64 encoded on one line.
		/// </summary>
		internal static string BitMapToBase64(Bitmap ABitmap)
		{
			using (MemoryStream Stream = new MemoryStream())
			{
				ABitmap.Save(Stream, ImageFormat.Bmp);
				return Convert.ToBase64String(Stream.ToArray());
			}
		}
	}
}
