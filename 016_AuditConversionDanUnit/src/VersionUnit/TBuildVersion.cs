// The program and file versions (unit VersionUnit, not in the tree): "2021.1B" = major 2021, minor 1, release B (2);
// a part not given is BuildValueNotDefined (-1) and sorts before every given value, so "2011.3" < "2011.3.0.1".
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace VersionUnit
{
	/// <summary>The result of a comparison; as an integer -1, 0 or 1 (TWpTemplateItem.SelectCompare sorts by it).</summary>
	[TUnitName("VersionUnit")]
	public enum TCmpValue { cvLessThan = -1, cvEqual = 0, cvGreaterThan = 1 }

	[StructLayout(LayoutKind.Auto)]
	[TUnitName("VersionUnit")]
	public partial struct TBuildVersion
	{
		public int Major, Minor, Release, Build;
		string FText;

		public void Init(int AMajor, int AMinor, int ARelease, int ABuild)
		{
			Major = AMajor; Minor = AMinor; Release = ARelease; Build = ABuild;
			FText = null;
		}

		/// <summary>Reads "major.minor[.release[.build]]"; a letter after a number is the next part (A = 1).</summary>
		public void ParseVersion(string S)
		{
			int[] Parts = { -1, -1, -1, -1 };
			int N = 0;
			string Text = (S ?? "").Trim();
			int I = 0;
			while (I < Text.Length && N < 4)
			{
				if (char.IsDigit(Text[I]))
				{
					int Start = I;
					while (I < Text.Length && char.IsDigit(Text[I])) I++;
					Parts[N++] = int.Parse(Text.Substring(Start, I - Start));
				}
				else if (char.IsLetter(Text[I]))
					Parts[N++] = char.ToUpperInvariant(Text[I++]) - 'A' + 1;
				else
					I++;
			}
			Init(Parts[0], Parts[1], Parts[2], Parts[3]);
			FText = Text;
		}

		public TCmpValue Compare(TBuildVersion Other)
		{
			int[] A = { Major, Minor, Release, Build }, B = { Other.Major, Other.Minor, Other.Release, Other.Build };
			for (int I = 0; I < 4; I++)
				if (A[I] != B[I]) return A[I] < B[I] ? TCmpValue.cvLessThan : TCmpValue.cvGreaterThan;
			return TCmpValue.cvEqual;
		}

		static TBuildVersion Parsed(string S)
		{
			TBuildVersion Result = default(TBuildVersion);
			Result.ParseVersion(S);
			return Result;
		}

		public TCmpValue Compare(string S) { return Compare(Parsed(S)); }
		public bool LessThan(string S) { return Compare(Parsed(S)) == TCmpValue.cvLessThan; }
		public bool GreaterThan(string S) { return Compare(Parsed(S)) == TCmpValue.cvGreaterThan; }
		public bool Equal(string S) { return Compare(Parsed(S)) == TCmpValue.cvEqual; }

		public override string ToString()
		{
			if (FText != null) return FText;
			string Result = "";
			foreach (int Part in new[] { Major, Minor, Release, Build })
				if (Part >= 0) Result += (Result.Length > 0 ? "." : "") + Part;
			return Result;
		}
	}

	/// <summary>The program's version: the one shown (Visual) and the one files are written with (Internal).</summary>
	[TUnitName("VersionUnit")]
	public class TCyveviaAppVersion
	{
		public readonly string Visual;
		public TBuildVersion Internal;

		public TCyveviaAppVersion(string AVisual, string AInternal)
		{
			Visual = AVisual;
			Internal.ParseVersion(AInternal);
		}
	}
}
