// Unit LoopIteratorInterfaceUnit (not in the tree): a loop of a report over rows of a data provider item (TNaAddr has
// none: its GetLoopIterator gives nil).
namespace LoopIteratorInterfaceUnit
{
	[Elrevia.Delphi.TUnitName("LoopIteratorInterfaceUnit")]
	public interface ILoopIterator { }
}
