// The class references of TCombinedDataItem and TCSVTextDataTransferManager (not in the tree): their class methods take
// them as Self; TCSVTextDataTransferManager.ImportCSVData passes its own (cmq).
using System.Runtime.InteropServices;

namespace CSVTextDataTransferManagerUnit
{
	public partial class TCombinedDataItem
	{
		[ComVisible(false)]
		public partial class CombinedDataItemSelfType : Elrevia.Delphi.ClassReference
		{
			public static readonly CombinedDataItemSelfType Instance = new CombinedDataItemSelfType();
			public CombinedDataItemSelfType() { FInstanceTypeHandle = typeof(TCombinedDataItem).TypeHandle; }
		}
	}

	public partial class TCSVTextDataTransferManager
	{
		[ComVisible(false)]
		public partial class CsvTransferManagerSelfType : Elrevia.Delphi.ClassReference
		{
			public static readonly CsvTransferManagerSelfType Instance = new CsvTransferManagerSelfType();
			public CsvTransferManagerSelfType() { FInstanceTypeHandle = typeof(TCSVTextDataTransferManager).TypeHandle; }
		}
	}
}
