/*
 * Metaclass for the Ident server component: it records the server type with the base TCP server's
 * metaclass as its parent, and its two Create overloads build a server with or without an owner
 * component.
 */
using Elrevia.Delphi;
namespace IdIdentServer
{
	[Elrevia.Delphi.TUnitNameAttribute("IdIdentServer")]
	public partial class TIdIdentServer : IdCustomTCPServer.TIdCustomTCPServer
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdIdentServer : IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer {
			public MetaTIdIdentServer()
			{
				FInstanceTypeHandle = typeof(TIdIdentServer).TypeHandle;
				FClassParent = IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer.Instance;
			}
			
			/// <summary>
			/// Sets the single Instance first, then forces the server type's static constructor,
			/// which runs at most once per type.
			/// </summary>
			static MetaTIdIdentServer()
			{
				Instance = new TIdIdentServer.MetaTIdIdentServer();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdIdentServer).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdIdentServer();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdIdentServer(AOwner);
				return result;
			}
		}
		
	}
	
}
