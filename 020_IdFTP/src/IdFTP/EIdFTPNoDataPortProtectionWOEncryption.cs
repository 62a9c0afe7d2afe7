/*
 * Gives EIdFTPNoDataPortProtectionWOEncryption a class reference under
 * MetaEIdFTPDataPortProtection, beside MetaEIdFTPNoDataPortProtectionAfterCCC. The static
 * constructor creates the shared Instance and then forces static initialisation of the exception
 * type. The factory overloads construct the exception with no arguments, with a message, or with a
 * message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPNoDataPortProtectionWOEncryption : EIdFTPDataPortProtection {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPNoDataPortProtectionWOEncryption : MetaEIdFTPDataPortProtection {
			public MetaEIdFTPNoDataPortProtectionWOEncryption() {
				FInstanceTypeHandle = typeof(EIdFTPNoDataPortProtectionWOEncryption).TypeHandle;
				FClassParent = IdFTP.EIdFTPDataPortProtection.MetaEIdFTPDataPortProtection.Instance;
			}

			/// <summary>
			/// Builds the Instance first, then uses RunClassConstructor so that the outer type's
			/// static constructor has run before either is used.
			/// </summary>
			static MetaEIdFTPNoDataPortProtectionWOEncryption() {
				Instance = new EIdFTPNoDataPortProtectionWOEncryption.MetaEIdFTPNoDataPortProtectionWOEncryption();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPNoDataPortProtectionWOEncryption).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPNoDataPortProtectionWOEncryption(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPNoDataPortProtectionWOEncryption();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPNoDataPortProtectionWOEncryption(message, innerException);
				return result;
			}
		}
	}
}
