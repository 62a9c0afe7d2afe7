// PrintRiskList as the other version of the unit (PrintCompanyDescriptionUnit.DescriptionPrintouts.cs, the Swedish sections) calls it: with the
// printout itself as Self where this version takes the class reference (not in the tree). The risk list does not read Self.
using AuditPrint;
using MvNavigationTreeUnit;

namespace PrintCompanyDescriptionUnit
{
	public abstract partial class TPrintCompanyDescriptionBase
	{
		protected internal static void PrintRiskList(TPrintCompanyDescriptionBase Self, string aBasicAddress, TMvFormItemMd aMvFormItemMd, TAuditMvPrintout Report)
		{
			PrintRiskList(CompanyDescriptionBaseFactory.Instance, aBasicAddress, aMvFormItemMd, Report);
		}
	}
}
