/*
 * Provides the class reference for EIdFTPOnCustomFTPProxyRequired, with MetaEIdFTPException as its
 * parent. The nested constructor records the runtime type and the parent link. The static
 * constructor stores one Instance. The Create methods let code that holds only the reference
 * produce the exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPOnCustomFTPProxyRequired : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPOnCustomFTPProxyRequired : MetaEIdFTPException {
			public MetaEIdFTPOnCustomFTPProxyRequired() {
				FInstanceTypeHandle = typeof(EIdFTPOnCustomFTPProxyRequired).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPOnCustomFTPProxyRequired() {
				Instance = new EIdFTPOnCustomFTPProxyRequired.MetaEIdFTPOnCustomFTPProxyRequired();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPOnCustomFTPProxyRequired).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPOnCustomFTPProxyRequired(AMsg);
				return result;
			}

			/// <summary>
			/// Returns a new exception with no message, typed as object.
			/// </summary>
			public virtual object Create() {
				object result = new EIdFTPOnCustomFTPProxyRequired();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPOnCustomFTPProxyRequired(message, innerException);
				return result;
			}
		}
	}
}
