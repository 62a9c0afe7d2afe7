/*
 * Holds one audit storage unit reference as a single-field value type.
 */
using System.Runtime.InteropServices;
using AuditStorageUnit;

namespace CountryAppSpecificNorUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct NorCountryAuditStorage
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace CountryAppSpecificNorUnit */
