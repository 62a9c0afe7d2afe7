/*
 * Attaches a class reference to EIdFTPWrongIOHandler with MetaEIdFTPException as its parent. The
 * constructor records the runtime type and parent link. The static constructor creates the shared
 * Instance. The Create overloads let code holding only the reference produce this exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPWrongIOHandler : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPWrongIOHandler : MetaEIdFTPException {
			public MetaEIdFTPWrongIOHandler() {
				FInstanceTypeHandle = typeof(EIdFTPWrongIOHandler).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPWrongIOHandler() {
				Instance = new EIdFTPWrongIOHandler.MetaEIdFTPWrongIOHandler();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPWrongIOHandler).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPWrongIOHandler(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPWrongIOHandler();
				return result;
			}

			/// <summary>
			/// Forwards both arguments to the two-argument constructor of the exception class.
			/// </summary>
			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPWrongIOHandler(message, innerException);
				return result;
			}
		}
	}
}
