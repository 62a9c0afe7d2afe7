// The unit class of AuditBasicUnit (not in the tree): the unit's globals that 016 sets and reads (where a file or
// its values come from: a conversion, a year change, a template, an old engagement letter; a new period).
namespace AuditBasicUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditBasicUnit")]
	public sealed partial class AuditBasicUnit
	{
		public static bool FromConvert;
		public static bool FromYearConvert;
		public static bool FromMall;
		public static string FromOldEngagementLetter = "";
		public static bool NewPeriode;
	}
}
