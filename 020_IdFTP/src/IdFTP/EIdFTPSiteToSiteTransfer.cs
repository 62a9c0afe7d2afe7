/*
 * Supplies EIdFTPSiteToSiteTransfer with a class reference under MetaEIdFTPException. Five
 * references in the document, all named with the SToS prefix, use this Instance as their
 * FClassParent, so it groups the site-to-site exceptions in the chain. It also creates its own
 * exception through the Create overloads.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPSiteToSiteTransfer : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSiteToSiteTransfer : MetaEIdFTPException {
			public MetaEIdFTPSiteToSiteTransfer() {
				FInstanceTypeHandle = typeof(EIdFTPSiteToSiteTransfer).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// Other references read this Instance while setting FClassParent, so their chains link
			/// through it.
			/// </summary>
			static MetaEIdFTPSiteToSiteTransfer() {
				Instance = new EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSiteToSiteTransfer).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPSiteToSiteTransfer(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSiteToSiteTransfer();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSiteToSiteTransfer(message, innerException);
				return result;
			}
		}
	}
}
