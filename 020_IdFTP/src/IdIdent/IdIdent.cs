/*
 * Metaclass objects for an Ident client component and two Ident reply exceptions. Each nested Meta
 * class records its outer type, links to its parent type's metaclass, and builds instances through
 * Create overloads that return object. The static constructor makes the single Instance and then
 * forces the outer type's static constructor to run. The instance constructor reads the parent
 * metaclass's Instance, so that Instance must already be set or FClassParent is null. Callers
 * choose a constructor by calling the Create overload whose parameters match it, and they must
 * cast the result.
 */
using Elrevia.Delphi;
namespace IdIdent
{
	[Elrevia.Delphi.TUnitNameAttribute("IdIdent")]
	public partial class TIdIdent : IdTCPClient.TIdTCPClientCustom
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdIdent : IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom {
			/// <summary>
			/// Stores the runtime type this metaclass creates and the base client's metaclass, so
			/// the chain of metaclass links mirrors the class inheritance.
			/// </summary>
			public MetaTIdIdent()
			{
				FInstanceTypeHandle = typeof(TIdIdent).TypeHandle;
				FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
			}
			
			static MetaTIdIdent()
			{
				// Instance is assigned before RunClassConstructor, so any static setup of TIdIdent
				// that runs here can already find this metaclass. RunClassConstructor does nothing
				// if that setup has already run.
				Instance = new TIdIdent.MetaTIdIdent();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdIdent).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdIdent();
				return result;
			}
			
			/// <summary>
			/// AOwner is passed unchanged to the constructor that takes an owner component.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdIdent(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdIdent")]
	public partial class EIdIdentUnknownError : EIdIdentReply
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaEIdIdentUnknownError : EIdIdentReply.MetaEIdIdentReply {
			public MetaEIdIdentUnknownError()
			{
				FInstanceTypeHandle = typeof(EIdIdentUnknownError).TypeHandle;
				FClassParent = EIdIdentReply.MetaEIdIdentReply.Instance;
			}
			
			static MetaEIdIdentUnknownError()
			{
				Instance = new EIdIdentUnknownError.MetaEIdIdentUnknownError();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdIdentUnknownError).TypeHandle);
			}
			/// <summary>
			/// Overrides the reply exception metaclass's message factory, so a caller holding only
			/// that base metaclass still gets this exception type. The other two overloads are
			/// added here.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new EIdIdentUnknownError(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdIdentUnknownError();
				return result;
			}
			
			public virtual object Create(string message, System.Exception innerException)
			{
				object result = new EIdIdentUnknownError(message, innerException);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdIdent")]
	public partial class EIdIdentQueryTimeOut : EIdIdentReply
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaEIdIdentQueryTimeOut : EIdIdentReply.MetaEIdIdentReply {
			public MetaEIdIdentQueryTimeOut()
			{
				FInstanceTypeHandle = typeof(EIdIdentQueryTimeOut).TypeHandle;
				FClassParent = EIdIdentReply.MetaEIdIdentReply.Instance;
			}
			
			static MetaEIdIdentQueryTimeOut()
			{
				Instance = new EIdIdentQueryTimeOut.MetaEIdIdentQueryTimeOut();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdIdentQueryTimeOut).TypeHandle);
			}
			public override object Create(string AMsg)
			{
				object result = new EIdIdentQueryTimeOut(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdIdentQueryTimeOut();
				return result;
			}
			
			public virtual object Create(string message, System.Exception innerException)
			{
				object result = new EIdIdentQueryTimeOut(message, innerException);
				return result;
			}
		}
		
	}
}
