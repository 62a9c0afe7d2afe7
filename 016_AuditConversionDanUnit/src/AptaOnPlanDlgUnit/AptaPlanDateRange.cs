/*
 * Pairs a start and an end TDateTime into one value type, so a plan period travels as a unit.
 */
using Elrevia.Delphi;
using StorageTypes;

namespace AptaOnPlanDlgUnit
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct AptaPlanDateRange
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
	}
	
	
} /* namespace AptaOnPlanDlgUnit */
