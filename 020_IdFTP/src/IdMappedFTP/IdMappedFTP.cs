/*
 * Metaclasses for a mapped-port FTP component and its data-transfer thread. The component
 * metaclass chains to the mapped TCP port's metaclass and creates instances with or without an
 * owner. The thread metaclass chains to the base thread metaclass and has a single factory, which
 * needs the FTP context the thread is built for.
 */
using Elrevia.Delphi;
namespace IdMappedFTP
{
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedFTP")]
	public partial class TIdMappedFTP : IdMappedPortTCP.TIdMappedPortTCP
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdMappedFTP : IdMappedPortTCP.TIdMappedPortTCP.MetaTIdMappedPortTCP {
			public MetaTIdMappedFTP()
			{
				FInstanceTypeHandle = typeof(TIdMappedFTP).TypeHandle;
				FClassParent = IdMappedPortTCP.TIdMappedPortTCP.MetaTIdMappedPortTCP.Instance;
			}
			
			static MetaTIdMappedFTP()
			{
				Instance = new TIdMappedFTP.MetaTIdMappedFTP();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedFTP).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdMappedFTP();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdMappedFTP(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMappedFTP")]
	public partial class TIdMappedFtpDataThread : IdThread.TIdThread
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdMappedFtpDataThread : IdThread.TIdThread.MetaTIdThread {
			public MetaTIdMappedFtpDataThread()
			{
				FInstanceTypeHandle = typeof(TIdMappedFtpDataThread).TypeHandle;
				FClassParent = IdThread.TIdThread.MetaTIdThread.Instance;
			}
			
			static MetaTIdMappedFtpDataThread()
			{
				Instance = new TIdMappedFtpDataThread.MetaTIdMappedFtpDataThread();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMappedFtpDataThread).TypeHandle);
			}
			/// <summary>
			/// This is the only factory in this metaclass, so every thread built through it
			/// receives the given TIdMappedFtpContext, which goes unchanged to the thread's
			/// constructor.
			/// </summary>
			public virtual object Create(TIdMappedFtpContext AMappedFtpThread)
			{
				object result = new TIdMappedFtpDataThread(AMappedFtpThread);
				return result;
			}
		}
		
	}
	
}
