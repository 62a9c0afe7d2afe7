// The unit class of UpdateAuditFormUnit (not in the tree): the margins (pixels) the update form draws its two step lists
// with; TUpdateAuditForm.FormShow sets them from the screen's resolution.
namespace UpdateAuditFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("UpdateAuditFormUnit")]
	public sealed partial class UpdateAuditFormUnit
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
