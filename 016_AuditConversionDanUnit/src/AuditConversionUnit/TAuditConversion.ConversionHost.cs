// Missing pieces of TAuditConversion (AuditConversionUnit) that its files name: its class reference ConversionHost
// (the Self of its class methods: bxr, Instance) and the context YearConvertEmptyChecklists hands down the tree.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AuditConversionUnit
{
	public partial class TAuditConversion
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ConversionHost : ClassReference
		{
			public static ConversionHost bxr;
			public static ConversionHost Instance => bxr;
			public ConversionHost() { FInstanceTypeHandle = typeof(TAuditConversion).TypeHandle; }
			static ConversionHost() { bxr = new ConversionHost(); }
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ChecklistContext
		{
			public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		}
	}
}
