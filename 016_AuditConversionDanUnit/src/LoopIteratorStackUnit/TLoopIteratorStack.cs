// Unit LoopIteratorStackUnit (not in the tree): the loops a report runs at an address, passed to the data provider
// items' value members (TNaAddr reads no loop).
namespace LoopIteratorStackUnit
{
	[Elrevia.Delphi.TUnitName("LoopIteratorStackUnit")]
	public partial class TLoopIteratorStack { }
}
