/*
 * Wraps one TStream reference as a value type, so a stream can be passed as a single field.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using WordProcessorModelUnit;
using BasicAuditContainersUnit;
using AuditWpAttributeUnit;

namespace AuditWpUtilsUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct StreamHolder
	{
		public TStream Stream;
	}
	
	
} /* namespace AuditWpUtilsUnit */
