// Stand-in for the verification of the Dalsa WebScan verifier: reads the demo symbol in a frame, measures it
// (reflectance, contrast, modulation, axial nonuniformity, bar width growth) and writes the report text
// sections the TruCheck component hands out (general characteristics, data detail, parameters, grades).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Dalsa.WebScan.WebscanSchema
{
	public static class VerificationReport
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		/// <summary>
		/// Verifies the symbol in Frame. Reflectance is grey level scaled by the calibration (grey
		/// V0 = 0 %, V1 = 100 %). CodeArea is the symbol's rectangle (empty when none is found).
		/// </summary>
		public static TruCheckUSB.DecodeResults Verify(Bitmap Frame, int V0, int V1, double MilsPerPixel, out Rectangle CodeArea)
		{
			TruCheckUSB.DecodeResults Res = new TruCheckUSB.DecodeResults();
			CodeArea = Rectangle.Empty;
			int W = Frame.Width, H = Frame.Height;
			byte[] Grey = GreyLevels(Frame);
			int Min = Grey.Min(), Max = Grey.Max();
			if (Max - Min < 40)
				return Res;
			int T = (Min + Max) / 2;
			int X0 = W, Y0 = H, X1 = -1, Y1 = -1;
			for (int Y = 0; Y < H; Y++)
				for (int X = 0; X < W; X++)
					if (Grey[Y * W + X] < T)
					{
						X0 = Math.Min(X0, X); X1 = Math.Max(X1, X); Y0 = Math.Min(Y0, Y); Y1 = Math.Max(Y1, Y);
					}
			// The clock track on the top row has a dark module at every even column: N / 2 dark runs.
			int Runs = 0, DarkPixels = 0;
			int ClockY = Y0 + 1;
			for (int X = X0; X <= X1; X++)
				if (Grey[ClockY * W + X] < T)
				{
					DarkPixels++;
					if (X == X0 || Grey[ClockY * W + X - 1] >= T) Runs++;
				}
			int N = 2 * Runs;
			if (N < 10)
				return Res;
			double MX = (X1 - X0 + 1) / (double)N, MY = (Y1 - Y0 + 1) / (double)N;
			double[,] R = new double[N, N];
			bool[,] D = new bool[N, N];
			for (int Row = 0; Row < N; Row++)
				for (int Col = 0; Col < N; Col++)
				{
					int G = Grey[(int)(Y0 + (Row + 0.5) * MY) * W + (int)(X0 + (Col + 0.5) * MX)];
					R[Row, Col] = Math.Max(0, Math.Min(1, (G - V0) / (double)(V1 - V0)));
					D[Row, Col] = G < T;
				}
			// Finder and clock must be whole for the symbol to be read.
			for (int I = 0; I < N; I++)
				if (!D[I, 0] || !D[N - 1, I] || D[0, I] != (I % 2 == 0) || (I < N - 1 && D[I, N - 1] != (I % 2 == 1)))
					return Res;
			int Bits = (N - 2) * (N - 2);
			byte[] Words = new byte[Bits / 8];
			for (int Bit = 0; Bit < Words.Length * 8; Bit++)
				if (D[1 + Bit / (N - 2), 1 + Bit % (N - 2)])
					Words[Bit / 8] |= (byte)(0x80 >> (Bit % 8));
			int Count = Words[0];
			if (Count + 1 > Words.Length)
				return Res;
			string Text = Encoding.GetEncoding(28591).GetString(Words, 1, Count);
			CodeArea = Rectangle.FromLTRB(X0, Y0, X1 + 1, Y1 + 1);

			double RMax = 0, RMin = 1, MinLight = 1, MaxDark = 0;
			foreach (int I in Enumerable.Range(0, N * N))
			{
				double V = R[I / N, I % N];
				RMax = Math.Max(RMax, V); RMin = Math.Min(RMin, V);
				if (D[I / N, I % N]) MaxDark = Math.Max(MaxDark, V); else MinLight = Math.Min(MinLight, V);
			}
			double SC = RMax - RMin, GT = (RMax + RMin) / 2;
			double MinMod = 1; int CURow = 0, CUCol = 0;
			double[] WordMod = Enumerable.Repeat(1.0, Count + 1).ToArray();
			for (int Row = 0; Row < N; Row++)
				for (int Col = 0; Col < N; Col++)
				{
					double Mod = SC > 0 ? Math.Min(1, 2 * Math.Abs(R[Row, Col] - GT) / SC) : 0;
					if (Mod < MinMod) { MinMod = Mod; CURow = Row; CUCol = Col; }
					int Bit = (Row - 1) * (N - 2) + (Col - 1);
					if (Row > 0 && Row < N - 1 && Col > 0 && Col < N - 1 && Bit / 8 <= Count)
						WordMod[Bit / 8] = Math.Min(WordMod[Bit / 8], Mod);
				}
			double ANU = Math.Abs(MX - MY) / (MX + MY);
			double HBWG = (DarkPixels / (double)Runs - MX) / MX;
			double VBWG = ((Y1 - Y0 + 1) / (double)N - MY) / MY;

			char SCG = Grade(SC, 0.70, 0.55, 0.40, 0.20), MODG = Grade(MinMod, 0.50, 0.40, 0.30, 0.20);
			char ANUG = Grade(-ANU, -0.06, -0.08, -0.10, -0.12);
			char Overall = new[] { SCG, MODG, ANUG }.Max();

			Res.resultValid = true;
			Res.decodedData = Text;
			Res.genCharacteristic = string.Join("\r\n", new[] {
				string.Format(Inv, "Matrix Size: {0}x{0} (Data:{1}x{1})", N, N - 2),
				string.Format(Inv, "Horizontal BWG: {0:0.0}%", HBWG * 100),
				string.Format(Inv, "Vertical BWG: {0:0.0}%", VBWG * 100),
				string.Format(Inv, "Encoded characters: {0}", Count),
				string.Format(Inv, "Total Codewords: {0}", Words.Length),
				string.Format(Inv, "Data Codewords: {0}", Count + 1),
				"Error Correction Budget: 0",
				"Errors Corrected: 0",
				"Error Capacity Used: 0%",
				"Error Correction Type: None",
				"Image is Black on white",
				string.Format(Inv, "Nominal X Dim = {0:0.0} mils", MX * MilsPerPixel),
				string.Format(Inv, "Contrast Uniformity: {0} at module({1},{2})", (int)Math.Round(MinMod * 100), CUCol, CURow),
				string.Format(Inv, "MRD: {0}% ({1}% - {2}%)", (int)Math.Round((MinLight - MaxDark) * 100), (int)Math.Round(MinLight * 100), (int)Math.Round(MaxDark * 100)) });
			Res.dataDetail = string.Join("\r\n", new[] {
				"Data:", Text,
				"ASCII Values:", string.Join(" ", Words.Skip(1).Take(Count).Select(B => B.ToString(Inv))), "",
				"Data Matrix Codewords:", string.Join(" ", Words.Take(Count + 1).Select(B => B.ToString(Inv))) });
			Res.printQualityParam = string.Join("\r\n", new[] {
				string.Format(Inv, "DC: ({0})", 'A'),
				string.Format(Inv, "UEC: 100% ({0})", 'A'),
				string.Format(Inv, "SC: {0}% ({1})", (int)Math.Round(SC * 100), SCG),
				string.Format(Inv, "MOD: ({0})", MODG),
				string.Format(Inv, "RM: ({0})", MODG),
				string.Format(Inv, "ANU: {0:0.0}% ({1})", ANU * 100, ANUG),
				string.Format(Inv, "GNU: 0% ({0})", 'A'),
				string.Format(Inv, "FPD: ({0})", 'A'),
				string.Format(Inv, "RMin: {0}%", (int)Math.Round(RMin * 100)),
				string.Format(Inv, "RMax: {0}%", (int)Math.Round(RMax * 100)) });
			Res.advancedDetail = "Codeword Modulation:\r\n" + string.Join(" ", WordMod.Select(M => ((int)Math.Round(M * 100)).ToString(Inv)));
			Res.iso15415Grade = string.Format(Inv, "{0} ({1:0.0})", Overall, Overall == 'F' ? 0.0 : 'E' - Overall);
			Res.iso16022Grade = Overall.ToString();
			Res.as9132Grade = Overall <= 'C' ? "PASS" : "FAIL";
			Res.mil130FormatGrade = "";
			Res.mil130QualityGrade = "";
			return Res;
		}

		/// <summary>Letter grade of V against the A, B, C, D thresholds (each "at least").</summary>
		static char Grade(double V, double A, double B, double C, double D)
		{
			return V >= A ? 'A' : V >= B ? 'B' : V >= C ? 'C' : V >= D ? 'D' : 'F';
		}

		static byte[] GreyLevels(Bitmap Frame)
		{
			Bitmap B = Frame.PixelFormat == PixelFormat.Format24bppRgb ? Frame : Frame.Clone(new Rectangle(0, 0, Frame.Width, Frame.Height), PixelFormat.Format24bppRgb);
			BitmapData Bits = B.LockBits(new Rectangle(0, 0, B.Width, B.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			byte[] Raw = new byte[Bits.Stride * B.Height];
			System.Runtime.InteropServices.Marshal.Copy(Bits.Scan0, Raw, 0, Raw.Length);
			B.UnlockBits(Bits);
			byte[] Grey = new byte[B.Width * B.Height];
			for (int Y = 0; Y < B.Height; Y++)
				for (int X = 0; X < B.Width; X++)
				{
					int I = Y * Bits.Stride + X * 3;
					Grey[Y * B.Width + X] = (byte)((Raw[I] + Raw[I + 1] + Raw[I + 2]) / 3);
				}
			if (B != Frame)
				B.Dispose();
			return Grey;
		}
	}
}
