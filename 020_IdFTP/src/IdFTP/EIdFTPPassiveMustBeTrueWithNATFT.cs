/*
 * Attaches a class reference to EIdFTPPassiveMustBeTrueWithNATFT, one level under
 * MetaEIdFTPException. The reference knows its runtime type through FInstanceTypeHandle and keeps
 * a single static Instance. Its Create overloads build new exceptions, and the message-only
 * overload overrides the parent's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPPassiveMustBeTrueWithNATFT : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPPassiveMustBeTrueWithNATFT : MetaEIdFTPException {
			public MetaEIdFTPPassiveMustBeTrueWithNATFT() {
				FInstanceTypeHandle = typeof(EIdFTPPassiveMustBeTrueWithNATFT).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// Runs once per type; it builds the Instance and then makes sure the exception class's
			/// own static constructor has executed.
			/// </summary>
			static MetaEIdFTPPassiveMustBeTrueWithNATFT() {
				Instance = new EIdFTPPassiveMustBeTrueWithNATFT.MetaEIdFTPPassiveMustBeTrueWithNATFT();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPPassiveMustBeTrueWithNATFT).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPPassiveMustBeTrueWithNATFT(AMsg);
				return result;
			}

			public virtual object Create() {
				object result = new EIdFTPPassiveMustBeTrueWithNATFT();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPPassiveMustBeTrueWithNATFT(message, innerException);
				return result;
			}
		}
	}
}
