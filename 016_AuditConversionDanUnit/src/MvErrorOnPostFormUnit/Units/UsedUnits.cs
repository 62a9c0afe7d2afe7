// The unit classes of MvEndlessControlUnit (010) and ControlUtilsUnit, not in the tree: the error-note units
// (MvErrorOnPostFormUnit, MvErrorNotationSummaryFrameUnit) run their class constructors first; the units have no
// globals the tree reaches through them.
namespace MvEndlessControlUnit.Units
{
	public sealed partial class MvEndlessControlUnit
	{
	}
}

namespace ControlUtilsUnit.Units
{
	public sealed partial class ControlUtilsUnit
	{
	}
}
