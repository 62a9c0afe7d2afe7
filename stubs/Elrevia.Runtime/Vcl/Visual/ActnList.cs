// Replacement of the VCL unit ActnList's unit class (016's AppConnectionUnit runs its class constructor); the action
// classes stand in Vcl/Visual.
namespace Elrevia.Vcl.Units
{
	public sealed partial class ActnList
	{
	}
}
