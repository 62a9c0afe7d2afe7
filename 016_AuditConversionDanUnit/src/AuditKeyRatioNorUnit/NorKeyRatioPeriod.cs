/*
 * Gathers this year's period dates, last year's period dates and the storage unit they go with, so
 * the five values can be handed over as one struct.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using StorageTypes;
using BaseAppStorageUnit;
using AuditStorageUnit;
using ProposalRowTotalsManagerUnit;
using CyveviaSystemTypes;

namespace AuditKeyRatioNorUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct NorKeyRatioPeriod
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
		public TBaseAppStorageUnit AppStorageUnit;
		public TDateTime StartDateLastYear;
		public TDateTime EndDateLastYear;
	}
	
} /* namespace AuditKeyRatioNorUnit */
