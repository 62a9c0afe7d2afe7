/*
 * Metaclasses for yEnc message decoding: a decoder-info type, a decoder component and a corruption
 * exception. Each chains to its base metaclass and builds instances through Create overloads. The
 * info type has only a parameterless factory; the decoder is built with or without an owner
 * component; the exception is built from a message, from nothing, or from a message and an inner
 * exception. Instance is assigned in the static constructor before the outer type's static
 * constructor is forced. The parent link is read from the parent metaclass's Instance when this
 * metaclass is built.
 */
using Elrevia.Delphi;
using System;
namespace IdMessageCoderYenc
{
	[Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderYenc")]
	public partial class TIdMessageDecoderInfoYenc : IdMessageCoder.TIdMessageDecoderInfo
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdMessageDecoderInfoYenc : IdMessageCoder.TIdMessageDecoderInfo.MetaTIdMessageDecoderInfo {
			public MetaTIdMessageDecoderInfoYenc()
			{
				FInstanceTypeHandle = typeof(TIdMessageDecoderInfoYenc).TypeHandle;
				FClassParent = IdMessageCoder.TIdMessageDecoderInfo.MetaTIdMessageDecoderInfo.Instance;
			}
			
			static MetaTIdMessageDecoderInfoYenc()
			{
				Instance = new TIdMessageDecoderInfoYenc.MetaTIdMessageDecoderInfoYenc();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoderInfoYenc).TypeHandle);
			}
			/// <summary>
			/// The info type's metaclass has only this parameterless factory.
			/// </summary>
			public override object Create()
			{
				object result = new TIdMessageDecoderInfoYenc();
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderYenc")]
	public partial class TIdMessageDecoderYenc : IdMessageCoder.TIdMessageDecoder
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdMessageDecoderYenc : IdMessageCoder.TIdMessageDecoder.MetaTIdMessageDecoder {
			public MetaTIdMessageDecoderYenc()
			{
				FInstanceTypeHandle = typeof(TIdMessageDecoderYenc).TypeHandle;
				FClassParent = IdMessageCoder.TIdMessageDecoder.MetaTIdMessageDecoder.Instance;
			}
			
			static MetaTIdMessageDecoderYenc()
			{
				Instance = new TIdMessageDecoderYenc.MetaTIdMessageDecoderYenc();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoderYenc).TypeHandle);
			}
			public override object Create()
			{
				object result = new TIdMessageDecoderYenc();
				return result;
			}
			
			/// <summary>
			/// AOwner is passed through to the decoder's constructor that takes an owner.
			/// </summary>
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object result = new TIdMessageDecoderYenc(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdMessageCoderYenc")]
	public partial class EIdMessageYencCorruptionException : EIdMessageYencException
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaEIdMessageYencCorruptionException : EIdMessageYencException.MetaEIdMessageYencException {
			public MetaEIdMessageYencCorruptionException()
			{
				FInstanceTypeHandle = typeof(EIdMessageYencCorruptionException).TypeHandle;
				FClassParent = EIdMessageYencException.MetaEIdMessageYencException.Instance;
			}
			
			static MetaEIdMessageYencCorruptionException()
			{
				Instance = new EIdMessageYencCorruptionException.MetaEIdMessageYencCorruptionException();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdMessageYencCorruptionException).TypeHandle);
			}
			/// <summary>
			/// Because this is an override, a caller holding this object as the base yEnc exception
			/// metaclass gets a corruption exception from Create(AMsg).
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new EIdMessageYencCorruptionException(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdMessageYencCorruptionException();
				return result;
			}
			
			/// <summary>
			/// The message and the inner exception go unchanged to the matching constructor.
			/// </summary>
			public virtual object Create(string message, System.Exception innerException)
			{
				object result = new EIdMessageYencCorruptionException(message, innerException);
				return result;
			}
		}
		
	}
	
}
