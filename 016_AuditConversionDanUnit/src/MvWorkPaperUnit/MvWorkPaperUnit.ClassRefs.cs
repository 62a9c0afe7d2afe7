// The class references of MvWorkPaperUnit.cs's classes (their static methods take them as Self).
using Elrevia.Delphi;

namespace MvWorkPaperUnit
{
	public partial class TMvWorkPaperRow
	{
		public partial class TMvWorkPaperRowClass : ObjectClassRef
		{
			public static readonly TMvWorkPaperRowClass Instance = new TMvWorkPaperRowClass { FInstanceTypeHandle = typeof(TMvWorkPaperRow).TypeHandle };
		}
	}

	public partial class TMvWorkPaperStepItem
	{
		public partial class TMvWorkPaperStepItemClass : ObjectClassRef
		{
			public static readonly TMvWorkPaperStepItemClass Instance = new TMvWorkPaperStepItemClass { FInstanceTypeHandle = typeof(TMvWorkPaperStepItem).TypeHandle };
		}
	}

	public partial class TErrorNotationSum
	{
		public partial class TErrorNotationSumClass : ObjectClassRef
		{
			public static readonly TErrorNotationSumClass DefaultInstance = new TErrorNotationSumClass { FInstanceTypeHandle = typeof(TErrorNotationSum).TypeHandle };
		}
	}
}

namespace ReAptaSelectionTypeUnit
{
	public partial class TPostConnection
	{
		public partial class TPostConnectionClass : ObjectClassRef
		{
			public static readonly TPostConnectionClass Instance = new TPostConnectionClass { FInstanceTypeHandle = typeof(TPostConnection).TypeHandle };
		}
	}
}
