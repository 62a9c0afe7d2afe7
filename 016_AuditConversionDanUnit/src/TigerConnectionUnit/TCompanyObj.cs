// The class TCompanyObj of unit TigerConnectionUnit (not in the tree): one legal form of the company lists
// (GetCompanyListNOR/DAN/SVE): its name, the bureau's person type, whether it is the default form of that type, and
// the name an older version used for it.
using Elrevia.Delphi;

namespace TigerConnectionUnit
{
	[TUnitName("TigerConnectionUnit")]
	public partial class TCompanyObj
	{
		public string CompanyType = "";
		public tiCustomClientUnit.TPersonType PersonType;
		public bool DefaultCompany;
		public string OldCompanyType = "";
	}
}
