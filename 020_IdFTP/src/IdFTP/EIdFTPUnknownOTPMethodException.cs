/*
 * Builds the class reference for EIdFTPUnknownOTPMethodException, whose parent is
 * MetaEIdFTPException. The nested constructor ties the reference to its runtime type and parent.
 * The static constructor stores one Instance and runs the exception type's static setup. The
 * Create overloads construct new exceptions on demand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPUnknownOTPMethodException : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPUnknownOTPMethodException : MetaEIdFTPException {
			public MetaEIdFTPUnknownOTPMethodException() {
				FInstanceTypeHandle = typeof(EIdFTPUnknownOTPMethodException).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPUnknownOTPMethodException() {
				Instance = new EIdFTPUnknownOTPMethodException.MetaEIdFTPUnknownOTPMethodException();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPUnknownOTPMethodException).TypeHandle);
			}

			/// <summary>
			/// Overrides the parent's message factory, so dispatch through MetaEIdFTPException or
			/// MetaEIdException creates this type.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPUnknownOTPMethodException(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPUnknownOTPMethodException();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPUnknownOTPMethodException(message, innerException);
				return result;
			}
		}
	}
}
