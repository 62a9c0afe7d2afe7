// TStrUtils (not in the tree): the string helpers SieImportUnit uses to split a telephone number.
namespace SieImportUnit
{
	public static partial class TStrUtils
	{
		/// <summary>How often AChar stands in AString.</summary>
		public static int CharCount(string AString, char AChar)
		{
			int Result = 0;
			foreach (char C in AString ?? "")
				if (C == AChar)
					Result++;
			return Result;
		}

		/// <summary>Whether ASubStr stands in AString from the 1-based AStartPos on; AFoundPos gets its 1-based position.</summary>
		public static bool StrWithin(string AString, string ASubStr, int AStartPos, ref int AFoundPos)
		{
			int Index = AStartPos < 1 || AStartPos > (AString ?? "").Length ? -1 : AString.IndexOf(ASubStr, AStartPos - 1, System.StringComparison.Ordinal);
			if (Index < 0)
				return false;
			AFoundPos = Index + 1;
			return true;
		}
	}
}
