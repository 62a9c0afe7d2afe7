// Stand-in for the frames of the Dalsa WebScan verifier and its symbol reader: renders and reads back the demo
// symbol (a square module matrix: solid finder on the left column and bottom row, alternating clock on the top
// row and right column, the data bytes inside, row by row, most significant bit first, dark = 1, the first byte
// being the count of text bytes). It is the stand-in's own symbol, not a Data Matrix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Dalsa.WebScan.Wrapper
{
	public static class DemoSymbol
	{
		public const int FrameWidth = 640, FrameHeight = 480, ModulePixels = 8;
		const int Dark = 25, Light = 225;

		/// <summary>The frame showing the symbol of Text (white when Text is null).</summary>
		public static Bitmap Render(string Text)
		{
			Bitmap B = new Bitmap(FrameWidth, FrameHeight);
			using (Graphics G = Graphics.FromImage(B))
			{
				G.Clear(Color.FromArgb(Light, Light, Light));
				if (Text == null)
					return B;
				byte[] Data = Encoding.GetEncoding(28591).GetBytes(Text);
				List<byte> Bytes = new List<byte> { (byte)Math.Min(255, Data.Length) };
				Bytes.AddRange(Data);
				int N = 10;
				while ((N - 2) * (N - 2) < 8 * Bytes.Count)
					N += 2;
				int Size = N * ModulePixels, X0 = (FrameWidth - Size) / 2, Y0 = (FrameHeight - Size) / 2;
				using (Brush Ink = new SolidBrush(Color.FromArgb(Dark, Dark, Dark)))
					for (int R = 0; R < N; R++)
						for (int C = 0; C < N; C++)
							if (IsDark(N, R, C, Bytes))
								G.FillRectangle(Ink, X0 + C * ModulePixels, Y0 + R * ModulePixels, ModulePixels, ModulePixels);
			}
			return B;
		}

		static bool IsDark(int N, int R, int C, List<byte> Bytes)
		{
			if (C == 0 || R == N - 1) return true;
			if (R == 0) return C % 2 == 0;
			if (C == N - 1) return R % 2 == 1;
			int Bit = (R - 1) * (N - 2) + (C - 1);
			return Bit / 8 < Bytes.Count && (Bytes[Bit / 8] & (0x80 >> (Bit % 8))) != 0;
		}
	}
}
