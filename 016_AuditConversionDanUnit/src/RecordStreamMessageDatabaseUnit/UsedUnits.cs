// The unit Resources as TRecordStreamMessageDatabase's `using Resources;` finds it first (see
// MessageRecordStreamHackUnit/UsedUnits.cs), and the unit class of RecordStreamMessageDatabaseUnit (not in the
// tree): TRecordStreamMessageDatabase runs its class constructor first; the unit has no globals the tree reaches
// through it.
namespace RecordStreamMessageDatabaseUnit.Resources { }

namespace RecordStreamMessageDatabaseUnit.Units
{
	public sealed partial class RecordStreamMessageDatabaseUnit
	{
	}
}
