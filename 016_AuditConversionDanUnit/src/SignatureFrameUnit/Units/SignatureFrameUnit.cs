// The unit class of SignatureFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SignatureFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("SignatureFrameUnit")]
	public sealed partial class SignatureFrameUnit
	{
	}
}
