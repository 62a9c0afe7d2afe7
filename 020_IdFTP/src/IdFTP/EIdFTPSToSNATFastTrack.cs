/*
 * Builds the class reference for EIdFTPSToSNATFastTrack under MetaEIdFTPSiteToSiteTransfer. The
 * constructor sets the runtime type and the parent link. The static constructor creates the shared
 * Instance. The factory methods return new exceptions that callers must cast from object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPSToSNATFastTrack : EIdFTPSiteToSiteTransfer {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSToSNATFastTrack : MetaEIdFTPSiteToSiteTransfer {
			public MetaEIdFTPSToSNATFastTrack() {
				FInstanceTypeHandle = typeof(EIdFTPSToSNATFastTrack).TypeHandle;
				FClassParent = IdFTP.EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer.Instance;
			}

			static MetaEIdFTPSToSNATFastTrack() {
				Instance = new EIdFTPSToSNATFastTrack.MetaEIdFTPSToSNATFastTrack();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSNATFastTrack).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPSToSNATFastTrack(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSToSNATFastTrack();
				return result;
			}

			/// <summary>
			/// Passes the message and the inner exception unchanged to the exception's two-argument
			/// constructor.
			/// </summary>
			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSToSNATFastTrack(message, innerException);
				return result;
			}
		}
	}
}
