/*
 * Supplies EIdFTPNoAUTHWOSSL with a class reference under MetaEIdFTPAUTHException, which makes it
 * a sibling of MetaEIdFTPCanNotSetAUTHCon. Walking FClassParent from this reference passes through
 * MetaEIdFTPAUTHException and MetaEIdFTPException before reaching MetaEIdException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPNoAUTHWOSSL : EIdFTPAUTHException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPNoAUTHWOSSL : MetaEIdFTPAUTHException {
			public MetaEIdFTPNoAUTHWOSSL() {
				FInstanceTypeHandle = typeof(EIdFTPNoAUTHWOSSL).TypeHandle;
				FClassParent = IdFTP.EIdFTPAUTHException.MetaEIdFTPAUTHException.Instance;
			}

			static MetaEIdFTPNoAUTHWOSSL() {
				Instance = new EIdFTPNoAUTHWOSSL.MetaEIdFTPNoAUTHWOSSL();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPNoAUTHWOSSL).TypeHandle);
			}

			/// <summary>
			/// Overrides the message factory of MetaEIdFTPAUTHException, so dispatch through the
			/// parent reference type still creates this class.
			/// </summary>
			public override object Create(string AMsg) {
				object result = new EIdFTPNoAUTHWOSSL(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPNoAUTHWOSSL();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPNoAUTHWOSSL(message, innerException);
				return result;
			}
		}
	}
}
