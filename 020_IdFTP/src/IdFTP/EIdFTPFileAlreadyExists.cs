/*
 * Gives EIdFTPFileAlreadyExists a class reference whose parent is MetaEIdFTPException. The static
 * constructor stores one Instance and then forces the exception class's static setup. The three
 * Create overloads cover no arguments, a message, or a message with an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPFileAlreadyExists : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPFileAlreadyExists : MetaEIdFTPException {
			/// <summary>
			/// Sets the two fields that tie this reference to its runtime type and to its parent in
			/// the chain.
			/// </summary>
			public MetaEIdFTPFileAlreadyExists() {
				FInstanceTypeHandle = typeof(EIdFTPFileAlreadyExists).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			static MetaEIdFTPFileAlreadyExists() {
				Instance = new EIdFTPFileAlreadyExists.MetaEIdFTPFileAlreadyExists();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPFileAlreadyExists).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPFileAlreadyExists(AMsg);
				return result;
			}

			/// <summary>
			/// Creates an exception with no message argument.
			/// </summary>
			public virtual object Create() {
				object result = new EIdFTPFileAlreadyExists();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPFileAlreadyExists(message, innerException);
				return result;
			}
		}
	}
}
