// Missing pieces of TAuditConversion (AuditConversionUnit) that its files name: its class reference ConversionHost
// (the Self of its class methods: Instance) and the context YearConvertEmptyChecklists hands down the tree.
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
			public static ConversionHost Instance;
			public ConversionHost() { FInstanceTypeHandle = typeof(TAuditConversion).TypeHandle; }
			static ConversionHost() { Instance = new ConversionHost(); }

			/// <summary>Called by TAuditStorageUnit when the Mv model of a file has been read (the model's OnManagerLoaded),
			/// with the program's and the file's application version. The file-version conversions run through
			/// InitCnv/DoneCnv (FileNeedsConversion of the country classes); a model-level conversion script for this step
			/// is not in the tree, so nothing is converted here.</summary>
			public virtual void RunCnvFile(AuditStorageUnit.TAuditStorageUnit AppStorageUnit, string AppVersion, string FileAppVersion)
			{
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ChecklistContext
		{
			public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		}
	}
}
