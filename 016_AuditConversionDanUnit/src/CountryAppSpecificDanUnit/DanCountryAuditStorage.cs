/*
 * Wraps one audit storage unit reference, so it can be passed as a single value.
 */
using AuditStorageUnit;
using System.Runtime.InteropServices;

namespace CountryAppSpecificDanUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct DanCountryAuditStorage
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace CountryAppSpecificDanUnit */
