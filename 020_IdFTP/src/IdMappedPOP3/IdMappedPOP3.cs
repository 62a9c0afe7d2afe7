/*
 * Metaclasses for a mapped POP3 component built on the mapped Telnet component, and for its
 * per-connection thread built on the mapped Telnet thread. Each chains to its base type's
 * metaclass. The component factory takes an optional owner. The thread factory overrides the
 * context factory and passes the connection, AYarn and the thread list to the new thread's
 * constructor.
 */
using Elrevia.Delphi;
using System;
namespace IdMappedPOP3
{
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedPOP3")]
	public partial class TIdMappedPOP3 : IdMappedTelnet.TIdMappedTelnet
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdMappedPOP3 : IdMappedTelnet.TIdMappedTelnet.MetaTIdMappedTelnet {
			public MetaTIdMappedPOP3()
			{
				FInstanceTypeHandle = typeof(TIdMappedPOP3).TypeHandle;
				FClassParent = IdMappedTelnet.TIdMappedTelnet.MetaTIdMappedTelnet.Instance;
			}
			
			/// <summary>
			/// Both metaclasses in this file set Instance before forcing their outer type's static
			/// constructor.
			/// </summary>
			static MetaTIdMappedPOP3()
			{
				Instance = new TIdMappedPOP3.MetaTIdMappedPOP3();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedPOP3).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdMappedPOP3();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdMappedPOP3(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedPOP3")]
	public partial class TIdMappedPOP3Thread : IdMappedTelnet.TIdMappedTelnetThread
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdMappedPOP3Thread : IdMappedTelnet.TIdMappedTelnetThread.MetaTIdMappedTelnetThread {
			public MetaTIdMappedPOP3Thread()
			{
				FInstanceTypeHandle = typeof(TIdMappedPOP3Thread).TypeHandle;
				FClassParent = IdMappedTelnet.TIdMappedTelnetThread.MetaTIdMappedTelnetThread.Instance;
			}
			
			static MetaTIdMappedPOP3Thread()
			{
				Instance = new TIdMappedPOP3Thread.MetaTIdMappedPOP3Thread();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedPOP3Thread).TypeHandle);
			}
			/// <summary>
			/// AList carries a null default through DefaultParameterValue; whatever value is given,
			/// null included, goes unchanged to the constructor.
			/// </summary>
			public override object Create(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList)
			{
				object result = new TIdMappedPOP3Thread(AConnection, AYarn, AList);
				return result;
			}
		}
		
	}
	
}
