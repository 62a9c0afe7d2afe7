// The class TBasInfoObj of unit TigerConnectionUnit (not in the tree): an audit file offered for the bureau's client
// list (AddOnFileToBasFormCollection): the company's id number, the file and the firm name, and the file's
// financial year.
using Elrevia.Delphi;
using CYVEVIADateUnit;

namespace TigerConnectionUnit
{
	[TUnitName("TigerConnectionUnit")]
	public partial class TBasInfoObj
	{
		public string CompanyIdNo;
		public string FileName;
		public string FirmName;
		public TCyveviaDate RYearStart = new TCyveviaDate();
		public TCyveviaDate RYearEnd = new TCyveviaDate();

		public TBasInfoObj(string ACompanyIdNo, string AFileName, string AFirmName)
		{
			CompanyIdNo = ACompanyIdNo;
			FileName = AFileName;
			FirmName = AFirmName;
		}

		public void Free() { }
	}
}
