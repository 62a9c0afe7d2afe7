// Unit SSNNumberUnit (not in the tree), continued: a Swedish personal number as the assignment page's staff grid takes it
// (the personal code column of a Swedish file). The digits are written YYMMDD-NNNN (YYYYMMDD-NNNN with the century when
// WithCentury and the text gave it); the last digit is the Luhn check digit of the nine before it. A text that is no
// number of 10 or 12 digits is left as it is.
namespace SSNNumberUnit.Units
{
	public sealed partial class SSNNumberUnit
	{
		/// <summary>Puts Ssn in its written form; true when it is a personal number whose check digit is right.</summary>
		public static bool CheckSsn(ref string Ssn, bool WithCentury)
		{
			string Digits = "";
			foreach (char C in Ssn ?? "")
				if (C >= '0' && C <= '9') Digits += C;
			if (Digits.Length != 10 && Digits.Length != 12)
				return false;
			string Century = Digits.Length == 12 ? Digits.Substring(0, 2) : "";
			string Number = Digits.Substring(Digits.Length - 10);
			Ssn = (WithCentury ? Century : "") + Number.Substring(0, 6) + "-" + Number.Substring(6);
			int Sum = 0;
			for (int I = 0; I < 9; I++)
			{
				int D = (Number[I] - '0') * (I % 2 == 0 ? 2 : 1);
				Sum += D > 9 ? D - 9 : D;
			}
			return (10 - Sum % 10) % 10 == Number[9] - '0';
		}
	}
}
