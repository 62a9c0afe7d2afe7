// Missing pieces of MvAssignmentEntryViewUnit (not in the tree): the class references of TMergeFiles and TMergeFile
// (the Self of their class methods).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvAssignmentEntryViewUnit
{
	public partial class TMergeFiles
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MergeFilesSelf : ObjectClassRef
		{
			public static MergeFilesSelf Instance = new MergeFilesSelf();
			public MergeFilesSelf() { FInstanceTypeHandle = typeof(TMergeFiles).TypeHandle; }
		}
	}

	public partial class TMergeFile
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MergeFileSelf : ObjectClassRef
		{
			public static MergeFileSelf Instance = new MergeFileSelf();
			public MergeFileSelf() { FInstanceTypeHandle = typeof(TMergeFile).TypeHandle; }
		}
	}
}
