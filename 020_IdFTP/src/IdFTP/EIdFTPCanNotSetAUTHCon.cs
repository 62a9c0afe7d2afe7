/*
 * Supplies EIdFTPCanNotSetAUTHCon with a class reference that sits under MetaEIdFTPAUTHException,
 * mirroring the exception's base class. The static constructor builds the shared Instance and then
 * triggers the exception type's static initialisation. After that, the Create overloads produce
 * new exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class EIdFTPCanNotSetAUTHCon : EIdFTPAUTHException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPCanNotSetAUTHCon : MetaEIdFTPAUTHException {
			public MetaEIdFTPCanNotSetAUTHCon() {
				FInstanceTypeHandle = typeof(EIdFTPCanNotSetAUTHCon).TypeHandle;
				FClassParent = IdFTP.EIdFTPAUTHException.MetaEIdFTPAUTHException.Instance;
			}

			/// <summary>
			/// RunClassConstructor runs the outer exception type's static constructor now, if it
			/// has not run yet, rather than on first use.
			/// </summary>
			static MetaEIdFTPCanNotSetAUTHCon() {
				Instance = new EIdFTPCanNotSetAUTHCon.MetaEIdFTPCanNotSetAUTHCon();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPCanNotSetAUTHCon).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPCanNotSetAUTHCon(AMsg);
				return result;
			}

			/// <summary>
			/// The result is typed as object; cast it to EIdFTPCanNotSetAUTHCon or a base exception
			/// type before throwing it.
			/// </summary>
			public virtual object Create() {
				object result = new EIdFTPCanNotSetAUTHCon();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPCanNotSetAUTHCon(message, innerException);
				return result;
			}
		}
	}
}
