// Unit NaCyveviaAddressFactoryUnit (not in the tree): the factory of the named addresses; FactoryId names it to the data
// provider items (TNaAddr.HandleFactoryId claims its addresses).
namespace NaCyveviaAddressFactoryUnit
{
	[Elrevia.Delphi.TUnitName("NaCyveviaAddressFactoryUnit")]
	public partial class TNaCyveviaAddressFactory
	{
		public static string FactoryId() { return "NaCyveviaAddress"; }
	}
}
