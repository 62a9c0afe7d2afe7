/*
 * Metaclass for the mapped UDP port component, chained to the UDP server's metaclass; its two
 * Create overrides build the component with or without an owner and return it as object.
 */
using Elrevia.Delphi;
using System;
namespace IdMappedPortUDP
{
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedPortUDP")]
	public partial class TIdMappedPortUDP : IdUDPServer.TIdUDPServer
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdMappedPortUDP : IdUDPServer.TIdUDPServer.MetaTIdUDPServer {
			public MetaTIdMappedPortUDP()
			{
				FInstanceTypeHandle = typeof(TIdMappedPortUDP).TypeHandle;
				FClassParent = IdUDPServer.TIdUDPServer.MetaTIdUDPServer.Instance;
			}
			
			/// <summary>
			/// Runs once per metaclass type: it creates Instance, then makes sure
			/// TIdMappedPortUDP's own static setup has run.
			/// </summary>
			static MetaTIdMappedPortUDP()
			{
				Instance = new TIdMappedPortUDP.MetaTIdMappedPortUDP();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedPortUDP).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdMappedPortUDP();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdMappedPortUDP(AOwner);
				return result;
			}
		}
		
	}
	
}
