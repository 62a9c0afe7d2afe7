/*
 * Holds a start date and an end date together, so a plan period can be passed around as one
 * struct.
 */
using Elrevia.Delphi;
using StorageTypes;
using AuditAppUnit;

namespace AptaISAOnPlanDlgUnit
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct IsaPlanDateRange
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
	}
	
	
} /* namespace AptaISAOnPlanDlgUnit */
