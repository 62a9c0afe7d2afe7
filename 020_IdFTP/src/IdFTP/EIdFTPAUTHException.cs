/*
 * Gives EIdFTPAUTHException a nested class reference, MetaEIdFTPAUTHException, so code can build
 * the exception from a type-level object instead of calling new directly. Its parent reference is
 * MetaEIdFTPException, which matches the exception's own base class. Two other references in the
 * document use this Instance as their FClassParent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPAUTHException : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPAUTHException : MetaEIdFTPException {
			/// <summary>
			/// Records the runtime type this reference builds and the reference one level above it
			/// in the chain.
			/// </summary>
			public MetaEIdFTPAUTHException() {
				FInstanceTypeHandle = typeof(EIdFTPAUTHException).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPAUTHException() {
				Instance = new EIdFTPAUTHException.MetaEIdFTPAUTHException();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPAUTHException).TypeHandle);
			}

			/// <summary>
			/// Returns the new exception as object, so callers must cast it before throwing.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPAUTHException(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPAUTHException();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPAUTHException(message, innerException);
				return result;
			}
		}
	}
}
