/*
 * Metaclasses for a line-printer client component and its error exception. The client metaclass
 * chains to the TCP client's metaclass and creates clients with or without an owner. The exception
 * metaclass chains to the base exception's metaclass and offers three factories, matching the
 * message-only, parameterless, and message-plus-inner-exception constructors.
 */
using Elrevia.Delphi;
namespace IdLPR
{
	
	[Elrevia.Delphi.TUnitNameAttribute("IdLPR")]
	public partial class TIdLPR : IdTCPClient.TIdTCPClientCustom
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdLPR : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom {
			public MetaTIdLPR()
			{
				FInstanceTypeHandle = typeof(TIdLPR).TypeHandle;
				FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
			}
			
			static MetaTIdLPR()
			{
				// Creates the one shared Instance before running TIdLPR's static constructor, so
				// that static setup can already see this metaclass.
				Instance = new TIdLPR.MetaTIdLPR();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdLPR).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdLPR();
				return result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdLPR(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdLPR")]
	public partial class EIdLPRErrorException : IdException.EIdException
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaEIdLPRErrorException : IdException.EIdException.MetaEIdException {
			public MetaEIdLPRErrorException()
			{
				FInstanceTypeHandle = typeof(EIdLPRErrorException).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}
			
			static MetaEIdLPRErrorException()
			{
				Instance = new EIdLPRErrorException.MetaEIdLPRErrorException();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdLPRErrorException).TypeHandle);
			}
			/// <summary>
			/// Overrides the base exception metaclass's message factory, so code that holds this
			/// object typed as the base metaclass gets an EIdLPRErrorException.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new EIdLPRErrorException(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdLPRErrorException();
				return result;
			}
			
			/// <summary>
			/// The message and innerException are passed straight through to the exception's
			/// constructor.
			/// </summary>
			public virtual object Create(string message, System.Exception innerException)
			{
				object result = new EIdLPRErrorException(message, innerException);
				return result;
			}
		}
		
	}
	
}
