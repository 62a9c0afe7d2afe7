// The unit class of CyveviaExchangeParseUnit (not in the tree): the units that use it run its class constructor first; the
// unit's globals the tree uses are not written here.
namespace CyveviaExchangeParseUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaExchangeParseUnit")]
	public sealed partial class CyveviaExchangeParseUnit
	{
	}
}
