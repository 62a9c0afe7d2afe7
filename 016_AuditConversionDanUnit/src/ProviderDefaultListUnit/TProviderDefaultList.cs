// Unit ProviderDefaultListUnit (not in the tree): the defaults a report gives a data provider, passed to the items'
// value members (TNaAddr reads none).
namespace ProviderDefaultListUnit
{
	[Elrevia.Delphi.TUnitName("ProviderDefaultListUnit")]
	public partial class TProviderDefaultList { }
}
