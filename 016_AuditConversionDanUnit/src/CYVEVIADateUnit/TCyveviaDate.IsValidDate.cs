// TCyveviaDate's class reference and its class function IsValidDate (the sign-and-date and template dialogs check a
// typed date with it): a text is a valid date when the date rules read it as one.
using Elrevia.Delphi;

namespace CYVEVIADateUnit
{
	public partial class TCyveviaDate
	{
		public partial class CyveviaDateClassRef : ObjectClassRef
		{
			public static readonly CyveviaDateClassRef Instance = new CyveviaDateClassRef { FInstanceTypeHandle = typeof(TCyveviaDate).TypeHandle };
		}

		public static bool IsValidDate(CyveviaDateClassRef Self, string DateStr)
		{
			return TDateRules.GetInstance().GetDate(new TCyveviaDate(), DateStr);
		}
	}
}
