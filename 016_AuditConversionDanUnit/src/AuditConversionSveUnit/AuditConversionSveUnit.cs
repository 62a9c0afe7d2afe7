/*
 * Wraps the audit storage unit, twice under different names, and a list of account row intervals,
 * each as a single-field value type.
 */
using System.Runtime.InteropServices;
using AuditStorageUnit;
using AccountRowIntervalUnit;

namespace AuditConversionSveUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct SveAuditStorageHolder
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct SveIntervalHolder
	{
		public TRowAccountIntervalList Intervals;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct SveAuditStorageRef
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace AuditConversionSveUnit */
