/*
 * Wraps EIdFTPMustUseExtWithIPv6 in a class reference that names its runtime type and links to
 * MetaEIdFTPException as its parent. The reference keeps one static Instance and creates new
 * exceptions through factory overloads. Each overload returns the exception as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPMustUseExtWithIPv6 : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPMustUseExtWithIPv6 : MetaEIdFTPException {
			public MetaEIdFTPMustUseExtWithIPv6() {
				FInstanceTypeHandle = typeof(EIdFTPMustUseExtWithIPv6).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// The Instance is assigned before RunClassConstructor, so any static setup of the
			/// exception type can already find the reference.
			/// </summary>
			static MetaEIdFTPMustUseExtWithIPv6() {
				Instance = new EIdFTPMustUseExtWithIPv6.MetaEIdFTPMustUseExtWithIPv6();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPMustUseExtWithIPv6).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPMustUseExtWithIPv6(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPMustUseExtWithIPv6();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPMustUseExtWithIPv6(message, innerException);
				return result;
			}
		}
	}
}
