/*
 * Attaches a class reference to EIdFTPSToSTransModesMustBeSame, the fifth child of
 * MetaEIdFTPSiteToSiteTransfer in the document. The reference holds its runtime type and parent
 * link and keeps one static Instance. It creates the exception through Create overloads with zero,
 * one or two arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPSToSTransModesMustBeSame : EIdFTPSiteToSiteTransfer {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPSToSTransModesMustBeSame : MetaEIdFTPSiteToSiteTransfer {
			public MetaEIdFTPSToSTransModesMustBeSame() {
				FInstanceTypeHandle = typeof(EIdFTPSToSTransModesMustBeSame).TypeHandle;
				FClassParent = IdFTP.EIdFTPSiteToSiteTransfer.MetaEIdFTPSiteToSiteTransfer.Instance;
			}

			static MetaEIdFTPSToSTransModesMustBeSame() {
				Instance = new EIdFTPSToSTransModesMustBeSame.MetaEIdFTPSToSTransModesMustBeSame();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSTransModesMustBeSame).TypeHandle);
			}

			/// <summary>
			/// Because this overrides the parent factory, code using any ancestor reference type
			/// that declares Create(string) gets this exception.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPSToSTransModesMustBeSame(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPSToSTransModesMustBeSame();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPSToSTransModesMustBeSame(message, innerException);
				return result;
			}
		}
	}
}
