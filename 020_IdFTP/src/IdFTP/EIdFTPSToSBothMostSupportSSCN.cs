/*
 * Supplies EIdFTPSToSBothMostSupportSSCN with a class reference under
 * MetaEIdFTPSiteToSiteTransfer, one of five such children in the document. Walking FClassParent
 * from here goes through MetaEIdFTPSiteToSiteTransfer and MetaEIdFTPException. The static Instance
 * and the Create overloads let this exception be made from the reference alone.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPSToSBothMostSupportSSCN : EIdFTPSiteToSiteTransfer {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSToSBothMostSupportSSCN : MetaEIdFTPSiteToSiteTransfer {
			public MetaEIdFTPSToSBothMostSupportSSCN() {
				FInstanceTypeHandle = typeof(EIdFTPSToSBothMostSupportSSCN).TypeHandle;
				FClassParent = IdFTP.EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer.Instance;
			}

			static MetaEIdFTPSToSBothMostSupportSSCN() {
				Instance = new EIdFTPSToSBothMostSupportSSCN.MetaEIdFTPSToSBothMostSupportSSCN();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSBothMostSupportSSCN).TypeHandle);
			}

			/// <summary>
			/// Overrides the parent's message factory, so calling it through a
			/// MetaEIdFTPSiteToSiteTransfer variable still yields this exception.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPSToSBothMostSupportSSCN(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSToSBothMostSupportSSCN();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSToSBothMostSupportSSCN(message, innerException);
				return result;
			}
		}
	}
}
