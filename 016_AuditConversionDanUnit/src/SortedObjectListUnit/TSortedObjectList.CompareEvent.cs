// TSortedObjectList's compare event as a property (TransferToKlientDataModule orders its list by another key once the
// files are checked): a sorted list is put in the new order.
namespace SortedObjectListUnit
{
	public partial class TSortedObjectList
	{
		public TCompareEvent CompareEvent
		{
			get { return FCompare; }
			set
			{
				FCompare = value;
				if (Sorted) Sort();
			}
		}
	}
}
