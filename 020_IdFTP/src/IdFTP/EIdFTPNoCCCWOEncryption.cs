/*
 * Attaches a class reference to EIdFTPNoCCCWOEncryption whose parent is MetaEIdFTPException. The
 * references for the data-port-protection exceptions sit under MetaEIdFTPDataPortProtection
 * instead. The reference stores its runtime type, keeps one Instance and creates new exceptions on
 * request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPNoCCCWOEncryption : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPNoCCCWOEncryption : MetaEIdFTPException {
			public MetaEIdFTPNoCCCWOEncryption() {
				FInstanceTypeHandle = typeof(EIdFTPNoCCCWOEncryption).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// The static constructor runs once per type and builds the Instance that other code
			/// reads.
			/// </summary>
			static MetaEIdFTPNoCCCWOEncryption() {
				Instance = new EIdFTPNoCCCWOEncryption.MetaEIdFTPNoCCCWOEncryption();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPNoCCCWOEncryption).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPNoCCCWOEncryption(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPNoCCCWOEncryption();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPNoCCCWOEncryption(message, innerException);
				return result;
			}
		}
	}
}
