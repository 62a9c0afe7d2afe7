/*
 * Registers a class reference for EIdFTPMustUseExtWithNATFastTrack directly under
 * MetaEIdFTPException. The nested constructor records the runtime type and parent. The static
 * constructor creates the shared Instance and forces the exception type's static initialisation.
 * The Create methods return new exceptions typed as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPMustUseExtWithNATFastTrack : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPMustUseExtWithNATFastTrack : MetaEIdFTPException {
			public MetaEIdFTPMustUseExtWithNATFastTrack() {
				FInstanceTypeHandle = typeof(EIdFTPMustUseExtWithNATFastTrack).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPMustUseExtWithNATFastTrack() {
				Instance = new EIdFTPMustUseExtWithNATFastTrack.MetaEIdFTPMustUseExtWithNATFastTrack();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPMustUseExtWithNATFastTrack).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPMustUseExtWithNATFastTrack(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPMustUseExtWithNATFastTrack();
				return result;
			}

			/// <summary>
			/// Forwards both the message and the inner exception to the matching constructor of the
			/// exception class.
			/// </summary>
			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPMustUseExtWithNATFastTrack(message, innerException);
				return result;
			}
		}
	}
}
