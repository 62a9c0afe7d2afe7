// The class reference of TAuditUtils (unit AuditUtilsUnit): passed as Self to its class methods (Instance).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AuditUtilsUnit
{
	public partial class TAuditUtils
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditUtilsClassRef : ClassReference
		{
			public static readonly AuditUtilsClassRef Instance = new AuditUtilsClassRef();
			public AuditUtilsClassRef() { FInstanceTypeHandle = typeof(TAuditUtils).TypeHandle; }
		}
	}
}
