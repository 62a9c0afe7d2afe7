/*
 * Provides the class reference for EIdFTPException, the base of the FTP exceptions here. Its
 * FClassParent is MetaEIdException. Most other exception references in the document point to this
 * Instance, either directly or through MetaEIdFTPAUTHException, MetaEIdFTPDataPortProtection or
 * MetaEIdFTPSiteToSiteTransfer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPException : IdException.EIdException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPException : IdException.EIdException.MetaEIdException {
			public MetaEIdFTPException() {
				FInstanceTypeHandle = typeof(EIdFTPException).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}

			static MetaEIdFTPException() {
				Instance = new EIdFTPException.MetaEIdFTPException();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPException).TypeHandle);
			}

			/// <summary>
			/// Overrides the factory of MetaEIdException, so a reference held at that level still
			/// creates an EIdFTPException.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPException(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPException();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPException(message, innerException);
				return result;
			}
		}
	}
}
