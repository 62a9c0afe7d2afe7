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
			/// <summary>
			/// Linked directly under the FTP error base.
			/// </summary>
			public MetaEIdFTPConnAssuranceFailure() {
				FInstanceTypeHandle = typeof(EIdFTPConnAssuranceFailure).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// Builds the helper once, then makes sure EIdFTPConnAssuranceFailure's static state is
			/// initialized.
			/// </summary>
			static MetaEIdFTPConnAssuranceFailure() {
				Instance = new EIdFTPConnAssuranceFailure.MetaEIdFTPConnAssuranceFailure();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPConnAssuranceFailure).TypeHandle);
			}

			/// <summary>
			/// The three overloads forward to the message, parameterless and message-plus-inner
			/// constructors.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string AMsg) {
				object result = new EIdFTPConnAssuranceFailure(AMsg);
				return result;
			}

			public virtual object __n44d8890f883820620ec58307() {
				object result = new EIdFTPConnAssuranceFailure();
				return result;
			}

			public virtual object __n44d8890f883820620ec58307(string message, Exception innerException) {
				object result = new EIdFTPConnAssuranceFailure(message, innerException);
				return result;
			}
		}
	}
}
