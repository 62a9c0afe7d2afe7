// The unit class of MvAuditStepViewUnit (not in the tree): the margins (pixels) the audit-step frame draws its step list
// with; TAuditStepFrame.ViewOpen sets them from the screen's resolution.
namespace MvAuditStepViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvAuditStepViewUnit")]
	public sealed partial class MvAuditStepViewUnit
	{
		public static int cRevMalVerticalMargin;
		public static int cRevMalLeftMargin;
		public static int cRevMalRightMargin;
		public static int cAtgNrTabPos;
		public static int cTextLeftMargin;
		public static int cTextRightMargin;
		public static int cBottomAtgMargin;
		public static int cMarkRightMargin;
	}
}
