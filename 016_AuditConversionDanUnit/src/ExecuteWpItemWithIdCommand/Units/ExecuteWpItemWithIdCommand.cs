// The unit class of ExecuteWpItemWithIdCommand (not in the tree): its class runs the unit's class constructor first.
namespace ExecuteWpItemWithIdCommand.Units
{
	[Elrevia.Delphi.TUnitName("ExecuteWpItemWithIdCommand")]
	public sealed partial class ExecuteWpItemWithIdCommand { }
}
