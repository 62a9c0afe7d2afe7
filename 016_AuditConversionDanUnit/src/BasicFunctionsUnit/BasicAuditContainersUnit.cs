/*
 * Declares two structs that each hold one audit storage unit. They have the same shape but are
 * distinct types, so neither can be passed where the other is expected.
 */
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using AuditStorageUnit;

namespace BasicFunctionsUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct BasicAuditStorage
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct BasicAuditStorageRef
	{
		public TAuditStorageUnit AuditStorageUnit;
	}
	
	
} /* namespace BasicFunctionsUnit */
