/*
 * Wraps one storage unit reference as a value type, so it can be passed as one argument.
 */
using System.Runtime.InteropServices;
using BaseAppStorageUnit;

namespace AuditConversionUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct ConversionAppStorage
	{
		public TBaseAppStorageUnit AppStorageUnit;
	}
	
	
} /* namespace AuditConversionUnit */
