/*
 * Keeps the current start and end dates, the previous year's start and end dates, and the storage
 * unit they belong to as a single struct.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using StorageTypes;
using BaseAppStorageUnit;
using AuditStorageUnit;
using AuditKeyRatioDanUnit;

namespace AuditKeyRatioEnuUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct EnuKeyRatioPeriod
	{
		public TDateTime StartDate;
		public TDateTime EndDate;
		public TBaseAppStorageUnit AppStorageUnit;
		public TDateTime StartDateLastYear;
		public TDateTime EndDateLastYear;
	}
	
} /* namespace AuditKeyRatioEnuUnit */
