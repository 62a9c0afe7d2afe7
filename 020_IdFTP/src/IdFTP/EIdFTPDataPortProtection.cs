/*
 * Builds the class reference for EIdFTPDataPortProtection, a direct child of MetaEIdFTPException.
 * MetaEIdFTPNoDataPortProtectionAfterCCC and MetaEIdFTPNoDataPortProtectionWOEncryption both take
 * this Instance as their FClassParent, so it is the shared parent of two references in the
 * document.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPDataPortProtection : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPDataPortProtection : MetaEIdFTPException {
			public MetaEIdFTPDataPortProtection() {
				FInstanceTypeHandle = typeof(EIdFTPDataPortProtection).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// Creates the single Instance that the child references read when their own
			/// constructors set FClassParent.
			/// </summary>
			static MetaEIdFTPDataPortProtection() {
				Instance = new EIdFTPDataPortProtection.MetaEIdFTPDataPortProtection();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPDataPortProtection).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPDataPortProtection(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPDataPortProtection();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPDataPortProtection(message, innerException);
				return result;
			}
		}
	}
}
