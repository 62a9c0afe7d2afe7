// The unit class of BasInfoObjUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here. (TBasInfoObj, which TigerConnectionUnit names, is
// TigerConnectionUnit/TBasInfoObj.cs.)
namespace BasInfoObjUnit.Units
{
	[Elrevia.Delphi.TUnitName("BasInfoObjUnit")]
	public sealed partial class BasInfoObjUnit
	{
	}
}
