// The class references of ReAptaSelectionTypeUnit's classes (their static methods take them as Self; the frames call
// GetSelectionQueryCaption with the instance CaptionStyle.Instance) and the unit class the class constructors run.
using Elrevia.Delphi;

namespace ReAptaSelectionTypeUnit
{
	public partial class TStepConnection
	{
		public partial class TStepConnectionClassType : ObjectClassRef
		{
			public static readonly TStepConnectionClassType Instance = new TStepConnectionClassType { FInstanceTypeHandle = typeof(TStepConnection).TypeHandle };
		}
	}

	public partial class TAptaSelectionQueriesHandler
	{
		public partial class CaptionStyle : ObjectClassRef
		{
			public static readonly CaptionStyle Instance = new CaptionStyle { FInstanceTypeHandle = typeof(TAptaSelectionQueriesHandler).TypeHandle };
		}
	}
}

namespace ReAptaSelectionTypeUnit.Units
{
	[TUnitName("ReAptaSelectionTypeUnit")]
	public sealed partial class ReAptaSelectionTypeUnit { }
}
