/*
 * Wraps one audit storage unit reference as a single-field value type.
 */
using System.Runtime.InteropServices;
using AuditStorageUnit;

namespace CountryAppSpecificBaseUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct BaseCountryAuditStorage
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace CountryAppSpecificBaseUnit */
