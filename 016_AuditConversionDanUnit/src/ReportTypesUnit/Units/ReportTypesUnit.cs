// The unit class of ReportTypesUnit (not in the tree).
using Elrevia.Delphi;

namespace ReportTypesUnit.Units
{
	[TUnitName("ReportTypesUnit")]
	public sealed partial class ReportTypesUnit
	{
		static ReportTypesUnit() { InitializeUnit(); }
		public static void InitializeUnit() { }
	}
}
