// The Danish application utilities of unit CountryAppSpecificDanUnit (not in the tree; TAuditApp's constructor makes
// one): the Danish program keeps the base's rules (TBaseCountryAppUtils); no Danish value of the update host, app id or
// conversion set is known from the tree, so none is overridden and the base's own refusals stay.
using Elrevia.Delphi;

namespace CountryAppSpecificDanUnit
{
	[TUnitName("CountryAppSpecificDanUnit")]
	public partial class TDanAppUtils : CountryAppSpecificBaseUnit.TBaseCountryAppUtils
	{
	}
}
