// Unit SSNNumberUnit (not in the tree), continued: the kind of company a Swedish organisation number tells. A personal
// number (third digit 0 or 1: a month) is a sole trader's; otherwise the first digit is the number's group:
// 2 state, county or municipality, 5 limited company, 9 trading or limited partnership. Any other group, or a text
// that is no number of 10 digits (12 with the century prefix), is ctUnknown.
using Elrevia.Delphi;

namespace SSNNumberUnit
{
	[TUnitName("SSNNumberUnit")]
	public enum TCompanyType { ctUnknown, ctSole, ctPLC, ctMunicipal, ctFinancial, ctCommandPartnership }
}

namespace SSNNumberUnit.Units
{
	public sealed partial class SSNNumberUnit
	{
		public static global::SSNNumberUnit.TCompanyType GetCompanyTypeFromOrgNo(string OrgNo)
		{
			string Digits = "";
			foreach (char C in OrgNo ?? "")
				if (C >= '0' && C <= '9') Digits += C;
			if (Digits.Length == 12) Digits = Digits.Substring(2);
			if (Digits.Length != 10) return global::SSNNumberUnit.TCompanyType.ctUnknown;
			if (Digits[2] < '2') return global::SSNNumberUnit.TCompanyType.ctSole;
			switch (Digits[0])
			{
				case '2': return global::SSNNumberUnit.TCompanyType.ctMunicipal;
				case '5': return global::SSNNumberUnit.TCompanyType.ctPLC;
				case '9': return global::SSNNumberUnit.TCompanyType.ctCommandPartnership;
			}
			return global::SSNNumberUnit.TCompanyType.ctUnknown;
		}
	}
}
