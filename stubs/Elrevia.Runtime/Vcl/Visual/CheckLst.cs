// Replacement of the VCL unit CheckLst's unit class (TCheckListBox itself stands in Vcl/Visual/StdCtrls.MemoCheckList.cs): the units
// that use it run its class constructor first.
namespace Elrevia.Vcl.Units
{
	public sealed partial class CheckLst { }
}
