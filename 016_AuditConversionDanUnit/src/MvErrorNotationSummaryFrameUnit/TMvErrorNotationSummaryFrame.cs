// The frame of MvErrorNotationSummaryFrameUnit (not in the tree: neither its code nor its form file). The tree only
// names the class (its unit class); nothing creates it, so it stands as a bare frame.
using System.ComponentModel;
using Elrevia.Delphi;

namespace MvErrorNotationSummaryFrameUnit
{
	[TUnitName("MvErrorNotationSummaryFrameUnit")]
	public partial class TMvErrorNotationSummaryFrame : Elrevia.Vcl.TFrame
	{
		static TMvErrorNotationSummaryFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvErrorNotationSummaryFrameUnit).TypeHandle);
		}

		public TMvErrorNotationSummaryFrame(Component AOwner) : base(AOwner)
		{
		}
	}
}
