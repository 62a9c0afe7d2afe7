/*
 * Gives EIdFTPSToSIPProtoMustBeSame a class reference whose parent is
 * MetaEIdFTPSiteToSiteTransfer. The reference records the exception's runtime type. The static
 * constructor builds one Instance and triggers the exception type's static setup. Three Create
 * overloads return new instances as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPSToSIPProtoMustBeSame : EIdFTPSiteToSiteTransfer {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSToSIPProtoMustBeSame : MetaEIdFTPSiteToSiteTransfer {
			/// <summary>
			/// Links this reference to the site-to-site parent rather than directly to
			/// MetaEIdFTPException.
			/// </summary>
			public MetaEIdFTPSToSIPProtoMustBeSame() {
				FInstanceTypeHandle = typeof(EIdFTPSToSIPProtoMustBeSame).TypeHandle;
				FClassParent = IdFTP.EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer.Instance;
			}

			static MetaEIdFTPSToSIPProtoMustBeSame() {
				Instance = new EIdFTPSToSIPProtoMustBeSame.MetaEIdFTPSToSIPProtoMustBeSame();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSIPProtoMustBeSame).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPSToSIPProtoMustBeSame(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSToSIPProtoMustBeSame();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSToSIPProtoMustBeSame(message, innerException);
				return result;
			}
		}
	}
}
