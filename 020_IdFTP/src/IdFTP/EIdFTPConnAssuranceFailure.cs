/*
 * Attaches a class reference to EIdFTPConnAssuranceFailure. The reference records the exception's
 * runtime type, names MetaEIdFTPException as its parent and offers factory methods for new
 * instances. Code that holds the reference as a MetaEIdFTPException can still produce this
 * specific exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPConnAssuranceFailure : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPConnAssuranceFailure : MetaEIdFTPException {
			public MetaEIdFTPConnAssuranceFailure() {
				FInstanceTypeHandle = typeof(EIdFTPConnAssuranceFailure).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPConnAssuranceFailure() {
				Instance = new EIdFTPConnAssuranceFailure.MetaEIdFTPConnAssuranceFailure();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPConnAssuranceFailure).TypeHandle);
			}

			/// <summary>
			/// Because this overrides the parent's message-only factory, calling Create(AMsg)
			/// through a MetaEIdFTPException variable that holds this Instance yields an
			/// EIdFTPConnAssuranceFailure.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPConnAssuranceFailure(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPConnAssuranceFailure();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPConnAssuranceFailure(message, innerException);
				return result;
			}
		}
	}
}
