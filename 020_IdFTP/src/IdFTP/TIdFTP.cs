/*
 * Provides the class reference for the TIdFTP client, which derives from TIdExplicitTLSClient. The
 * static constructor creates one Instance and forces TIdFTP's static initialisation. Both
 * factories override the parent's, so code holding a MetaTIdExplicitTLSClient can create a TIdFTP,
 * with or without an owning Component.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdExplicitTLSClientServerBase;

namespace IdFTP {
	[Elrevia.Delphi.TUnitNameAttribute("IdFTP")]
	public partial class TIdFTP : TIdExplicitTLSClient {
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaTIdFTP : TIdExplicitTLSClient.MetaTIdExplicitTLSClient {
			/// <summary>
			/// The helper for the client itself. Its parent comes from TIdExplicitTLSClient.MetaTIdExplicitTLSClient, not
			/// from the exception helpers.
			/// </summary>
			public MetaTIdFTP() {
				FInstanceTypeHandle = typeof(TIdFTP).TypeHandle;
				FClassParent = IdExplicitTLSClientServerBase.TIdExplicitTLSClient.MetaTIdExplicitTLSClient.Instance;
			}

			static MetaTIdFTP() {
				Instance = new TIdFTP.MetaTIdFTP();
				RuntimeHelpers.RunClassConstructor(typeof(TIdFTP).TypeHandle);
			}

			public override object Create() {
				object result = new TIdFTP();
				return result;
			}

			/// <summary>
			/// Passes AOwner straight to the TIdFTP constructor; the result is returned as object.
			/// </summary>
			public override object Create(Component AOwner) {
				object result = new TIdFTP(AOwner);
				return result;
			}
		}
	}
}
