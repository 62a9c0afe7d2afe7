/*
 * Provides EIdFTPSToSNoDataProtection with a class reference sitting under
 * MetaEIdFTPSiteToSiteTransfer. Its chain climbs to MetaEIdFTPException and MetaEIdException. A
 * single static Instance is created once, and the Create overloads produce new exceptions from it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPSToSNoDataProtection : EIdFTPSiteToSiteTransfer {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSToSNoDataProtection : MetaEIdFTPSiteToSiteTransfer {
			public MetaEIdFTPSToSNoDataProtection() {
				FInstanceTypeHandle = typeof(EIdFTPSToSNoDataProtection).TypeHandle;
				FClassParent = IdFTP.EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer.Instance;
			}

			/// <summary>
			/// After storing the Instance, RunClassConstructor forces the outer exception type's
			/// static constructor if it has not yet run.
			/// </summary>
			static MetaEIdFTPSToSNoDataProtection() {
				Instance = new EIdFTPSToSNoDataProtection.MetaEIdFTPSToSNoDataProtection();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSNoDataProtection).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPSToSNoDataProtection(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSToSNoDataProtection();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSToSNoDataProtection(message, innerException);
				return result;
			}
		}
	}
}
