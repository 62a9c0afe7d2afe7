/*
 * Metaclasses for a three-level hierarchy of mapped Telnet types: a custom base component derived
 * from the mapped TCP port, a concrete component derived from that base, and a per-connection
 * thread derived from the mapped port context. Each metaclass stores its outer type's handle and
 * its parent's Instance, so the metaclass links follow the class hierarchy. The component
 * factories take an optional owner, and the thread factory takes a connection, AYarn and an
 * optional list. The mapped POP3 component and thread in this document derive from these types.
 */
using Elrevia.Delphi;
namespace IdMappedTelnet
{
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedTelnet")]
	public partial class TIdCustomMappedTelnet : IdMappedPortTCP.TIdMappedPortTCP
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdCustomMappedTelnet : IdMappedPortTCP.TIdMappedPortTCP.MetaTIdMappedPortTCP {
			public MetaTIdCustomMappedTelnet()
			{
				FInstanceTypeHandle = typeof(TIdCustomMappedTelnet).TypeHandle;
				FClassParent = IdMappedPortTCP.TIdMappedPortTCP.MetaTIdMappedPortTCP.Instance;
			}
			
			static MetaTIdCustomMappedTelnet()
			{
				// Instance is set before the outer type's static constructor is forced, because
				// the derived Telnet metaclass reads it as its parent.
				Instance = new TIdCustomMappedTelnet.MetaTIdCustomMappedTelnet();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdCustomMappedTelnet).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdCustomMappedTelnet();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdCustomMappedTelnet(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedTelnet")]
	public partial class TIdMappedTelnet : TIdCustomMappedTelnet
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdMappedTelnet : TIdCustomMappedTelnet.MetaTIdCustomMappedTelnet {
			public MetaTIdMappedTelnet()
			{
				FInstanceTypeHandle = typeof(TIdMappedTelnet).TypeHandle;
				// The parent is the custom Telnet metaclass, not the mapped port one, so this link
				// depends on MetaTIdCustomMappedTelnet.Instance having been set first.
				FClassParent = TIdCustomMappedTelnet.MetaTIdCustomMappedTelnet.Instance;
			}
			
			static MetaTIdMappedTelnet()
			{
				Instance = new TIdMappedTelnet.MetaTIdMappedTelnet();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedTelnet).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdMappedTelnet();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdMappedTelnet(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedTelnet")]
	public partial class TIdMappedTelnetThread : IdMappedPortTCP.TIdMappedPortContext
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdMappedTelnetThread : IdMappedPortTCP.TIdMappedPortContext.MetaTIdMappedPortContext {
			public MetaTIdMappedTelnetThread()
			{
				FInstanceTypeHandle = typeof(TIdMappedTelnetThread).TypeHandle;
				FClassParent = IdMappedPortTCP.TIdMappedPortContext.MetaTIdMappedPortContext.Instance;
			}
			
			static MetaTIdMappedTelnetThread()
			{
				Instance = new TIdMappedTelnetThread.MetaTIdMappedTelnetThread();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedTelnetThread).TypeHandle);
			}
			/// <summary>
			/// Overrides the mapped port context factory; the mapped POP3 thread's metaclass
			/// overrides it again.
			/// </summary>
			public override object Create(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList)
			{
				object result = new TIdMappedTelnetThread(AConnection, AYarn, AList);
				return result;
			}
		}
		
	}
	
}
