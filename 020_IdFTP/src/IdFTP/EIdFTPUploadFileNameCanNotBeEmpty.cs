/*
 * Gives EIdFTPUploadFileNameCanNotBeEmpty a class reference linked to MetaEIdFTPException. It
 * keeps a single static Instance created by its static constructor. New exceptions come from three
 * Create overloads, which return them as object and so need a cast before use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdException;

namespace IdFTP {
	[TUnitName("IdFTP")]
	public partial class EIdFTPUploadFileNameCanNotBeEmpty : EIdFTPException {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaEIdFTPUploadFileNameCanNotBeEmpty : MetaEIdFTPException {
			public MetaEIdFTPUploadFileNameCanNotBeEmpty() {
				FInstanceTypeHandle = typeof(EIdFTPUploadFileNameCanNotBeEmpty).TypeHandle;
				FClassParent = IdFTP.EIdFTPException.MetaEIdFTPException.Instance;
			}

			/// <summary>
			/// RunClassConstructor forces the outer exception type's static constructor to run, if
			/// it has not run already.
			/// </summary>
			static MetaEIdFTPUploadFileNameCanNotBeEmpty() {
				Instance = new EIdFTPUploadFileNameCanNotBeEmpty.MetaEIdFTPUploadFileNameCanNotBeEmpty();
				RuntimeHelpers.RunClassConstructor(typeof(EIdFTPUploadFileNameCanNotBeEmpty).TypeHandle);
			}

			public override object Create(string AMsg) {
				object result = new EIdFTPUploadFileNameCanNotBeEmpty(AMsg);
				return result;
			}

			/// <summary>
			/// Builds the exception without any message.
			/// </summary>
			public virtual object Create() {
				object result = new EIdFTPUploadFileNameCanNotBeEmpty();
				return result;
			}

			public virtual object Create(string message, Exception innerException) {
				object result = new EIdFTPUploadFileNameCanNotBeEmpty(message, innerException);
				return result;
			}
		}
	}
}
