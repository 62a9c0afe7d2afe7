/*
 * Metaclass for the per-connection context of the mapped TCP port. It chains to the base context
 * metaclass and overrides its factory, so a request for a context given a connection, AYarn and an
 * optional list yields this derived context.
 */
using Elrevia.Delphi;
namespace IdMappedPortTCP
{
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedPortTCP")]
	public partial class TIdMappedPortContext : IdContext.TIdContext
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdMappedPortContext : IdContext.TIdContext.MetaTIdContext {
			public MetaTIdMappedPortContext()
			{
				FInstanceTypeHandle = typeof(TIdMappedPortContext).TypeHandle;
				FClassParent = IdContext.TIdContext.MetaTIdContext.Instance;
			}
			
			static MetaTIdMappedPortContext()
			{
				Instance = new TIdMappedPortContext.MetaTIdMappedPortContext();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedPortContext).TypeHandle);
			}
			/// <summary>
			/// The mapped Telnet thread's metaclass overrides this factory in turn, so the type
			/// built depends on which metaclass object the call is made on.
			/// </summary>
			public override object Create(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TThreadList AList)
			{
				object result = new TIdMappedPortContext(AConnection, AYarn, AList);
				return result;
			}
		}
		
	}
	
}
