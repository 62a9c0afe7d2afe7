/*
 * Builds the class reference for EIdFTPNoDataPortProtectionAfterCCC, one of two children of
 * MetaEIdFTPDataPortProtection in the document. Its parent chain runs
 * MetaEIdFTPDataPortProtection, then MetaEIdFTPException, then MetaEIdException. The Create
 * overloads return new instances of this exception as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPNoDataPortProtectionAfterCCC : EIdFTPDataPortProtection {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPNoDataPortProtectionAfterCCC : MetaEIdFTPDataPortProtection {
			/// <summary>
			/// FClassParent reads the parent reference's static Instance, so the chain is linked at
			/// construction time.
			/// </summary>
			public MetaEIdFTPNoDataPortProtectionAfterCCC() {
				FInstanceTypeHandle = typeof(EIdFTPNoDataPortProtectionAfterCCC).TypeHandle;
				FClassParent = IdFTP.EIdFTPDataPortProtection.MetaEIdFTPDataPortProtection.Instance;
			}

			static MetaEIdFTPNoDataPortProtectionAfterCCC() {
				Instance = new EIdFTPNoDataPortProtectionAfterCCC.MetaEIdFTPNoDataPortProtectionAfterCCC();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPNoDataPortProtectionAfterCCC).TypeHandle);
			}

			/// <summary>
			/// A caller holding MetaEIdFTPDataPortProtection gets this subclass from Create(AMsg)
			/// because the method is an override.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPNoDataPortProtectionAfterCCC(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPNoDataPortProtectionAfterCCC();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPNoDataPortProtectionAfterCCC(message, innerException);
				return result;
			}
		}
	}
}
