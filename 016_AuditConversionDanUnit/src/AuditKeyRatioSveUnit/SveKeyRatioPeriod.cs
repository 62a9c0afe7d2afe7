/*
 * Bundles start and end dates for this year and for last year with the storage unit they go with.
 */
using Elrevia.Delphi;
using StorageTypes;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using AuditKeyRatioDanUnit;

namespace AuditKeyRatioSveUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct SveKeyRatioPeriod
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
		public TBaseAppStorageUnit AppStorageUnit;
		public TDateTime StartDateLastYear;
		public TDateTime EndDateLastYear;
	}
	
} /* namespace AuditKeyRatioSveUnit */
