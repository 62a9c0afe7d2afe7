// The class reference of TRecordStreamMessageDatabase (not in the tree; TRecordStreamMessageDatabase's class methods take it as Self).
using System.Runtime.InteropServices;

namespace RecordStreamMessageDatabaseUnit
{
	public partial class TRecordStreamMessageDatabase
	{
		[ComVisible(false)]
		public partial class RecordStreamMessageDatabaseClass : Elrevia.Delphi.ClassReference
		{
			public static readonly RecordStreamMessageDatabaseClass Instance = new RecordStreamMessageDatabaseClass();
			public RecordStreamMessageDatabaseClass() { FInstanceTypeHandle = typeof(TRecordStreamMessageDatabase).TypeHandle; }
		}
	}
}
