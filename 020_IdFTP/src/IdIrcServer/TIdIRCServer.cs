/*
 * Metaclass for the IRC server component, whose parent metaclass belongs to the command-based TCP
 * server. Create builds a new server, optionally owned by a component, and returns it as object
 * for the caller to cast.
 */
using Elrevia.Delphi;
namespace IdIrcServer
{
	[Elrevia.Delphi.TUnitNameAttribute("IdIrcServer")]
	public partial class TIdIRCServer : IdCmdTCPServer.TIdCmdTCPServer
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdIRCServer : IdCmdTCPServer.TIdCmdTCPServer.MetaTIdCmdTCPServer {
			public MetaTIdIRCServer()
			{
				FInstanceTypeHandle = typeof(TIdIRCServer).TypeHandle;
				// Reads the parent's Instance when this object is built; if the parent's static
				// constructor had not yet set it, this link would be null.
				FClassParent = IdCmdTCPServer.TIdCmdTCPServer.MetaTIdCmdTCPServer.Instance;
			}
			
			static MetaTIdIRCServer()
			{
				Instance = new TIdIRCServer.MetaTIdIRCServer();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdIRCServer).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdIRCServer();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdIRCServer(AOwner);
				return result;
			}
		}
		
	}
	
}
