/*
 * Gives EIdFTPServerSentInvalidPort a class reference directly under MetaEIdFTPException, not
 * under the site-to-site group. The constructor records the runtime type and parent. The static
 * constructor builds the shared Instance, and the Create overloads hand back new exceptions typed
 * as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPServerSentInvalidPort : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPServerSentInvalidPort : MetaEIdFTPException {
			public MetaEIdFTPServerSentInvalidPort() {
				FInstanceTypeHandle = typeof(EIdFTPServerSentInvalidPort).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// Creates the Instance and then forces the exception class's static initialisation.
			/// </summary>
			static MetaEIdFTPServerSentInvalidPort() {
				Instance = new EIdFTPServerSentInvalidPort.MetaEIdFTPServerSentInvalidPort();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPServerSentInvalidPort).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPServerSentInvalidPort(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPServerSentInvalidPort();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPServerSentInvalidPort(message, innerException);
				return result;
			}
		}
	}
}
