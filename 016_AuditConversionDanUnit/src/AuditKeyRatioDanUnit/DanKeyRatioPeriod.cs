/*
 * Bundles the period's start and end dates, the same dates for the year before, and the storage
 * unit they go with into one value.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using StorageTypes;
using AuditStorageUnit;
using ProposalRowTotalsManagerUnit;
using BaseAppStorageUnit;

namespace AuditKeyRatioDanUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct DanKeyRatioPeriod
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
		public TBaseAppStorageUnit AppStorageUnit;
		public TDateTime StartDateLastYear;
		public TDateTime EndDateLastYear;
	}
	
} /* namespace AuditKeyRatioDanUnit */
