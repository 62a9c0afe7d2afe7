// The unit class of CopyAllDlgUnit (not in the tree), whose class constructor TCopyAllDlg runs before its first use;
// the unit has no initialization of its own.
namespace CopyAllDlgUnit.Units
{
	public sealed class CopyAllDlgUnit
	{
	}
}
