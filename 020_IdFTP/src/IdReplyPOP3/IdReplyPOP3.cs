/*
 * Metaclasses for POP3 reply handling: two POP3 reply exceptions, a reply-error exception, a reply
 * collection and a single reply type. Most of the code is factories that forward their arguments
 * to matching constructors. The one piece of logic is IsEndMarker, which tests a line using the
 * code/text delimiter position found by FindCodeTextDelin. Each metaclass reads its parent's
 * Instance when built, so parent metaclasses must be initialized first, and each static
 * constructor sets Instance before forcing its outer type's static constructor.
 */
using Elrevia.Delphi;
using System;
namespace IdReplyPOP3
{
	[Elrevia.Delphi.TUnitNameAttribute("IdReplyPOP3")]
	public partial class EIdPOP3ReplyException : IdException.EIdException
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaEIdPOP3ReplyException : IdException.EIdException.MetaEIdException {
			public MetaEIdPOP3ReplyException()
			{
				FInstanceTypeHandle = typeof(EIdPOP3ReplyException).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}
			
			static MetaEIdPOP3ReplyException()
			{
				Instance = new EIdPOP3ReplyException.MetaEIdPOP3ReplyException();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdPOP3ReplyException).TypeHandle);
			}
			public override object Create(string AMsg)
			{
				object result = new EIdPOP3ReplyException(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdPOP3ReplyException();
				return result;
			}
			
			public virtual object Create(string message, Exception innerException)
			{
				object result = new EIdPOP3ReplyException(message, innerException);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdReplyPOP3")]
	public partial class EIdPOP3ReplyInvalidEnhancedCode : EIdPOP3ReplyException
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaEIdPOP3ReplyInvalidEnhancedCode : EIdPOP3ReplyException.MetaEIdPOP3ReplyException {
			public MetaEIdPOP3ReplyInvalidEnhancedCode()
			{
				FInstanceTypeHandle = typeof(EIdPOP3ReplyInvalidEnhancedCode).TypeHandle;
				// The parent is the POP3 reply exception's metaclass from this same file, so the
				// chain runs from this type to that one and on to the base exception's metaclass.
				FClassParent = EIdPOP3ReplyException.MetaEIdPOP3ReplyException.Instance;
			}
			
			static MetaEIdPOP3ReplyInvalidEnhancedCode()
			{
				Instance = new EIdPOP3ReplyInvalidEnhancedCode.MetaEIdPOP3ReplyInvalidEnhancedCode();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdPOP3ReplyInvalidEnhancedCode).TypeHandle);
			}
			public override object Create(string AMsg)
			{
				object result = new EIdPOP3ReplyInvalidEnhancedCode(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdPOP3ReplyInvalidEnhancedCode();
				return result;
			}
			
			public virtual object Create(string message, Exception innerException)
			{
				object result = new EIdPOP3ReplyInvalidEnhancedCode(message, innerException);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdReplyPOP3")]
	public partial class EIdReplyPOP3Error : IdReply.EIdReplyError
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaEIdReplyPOP3Error : IdReply.EIdReplyError.MetaEIdReplyError {
			public MetaEIdReplyPOP3Error()
			{
				FInstanceTypeHandle = typeof(EIdReplyPOP3Error).TypeHandle;
				FClassParent = IdReply.EIdReplyError.MetaEIdReplyError.Instance;
			}
			
			static MetaEIdReplyPOP3Error()
			{
				Instance = new EIdReplyPOP3Error.MetaEIdReplyPOP3Error();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdReplyPOP3Error).TypeHandle);
			}
			/// <summary>
			/// Forwards the error code, reply message, enhanced code and option unchanged to the
			/// four-argument constructor. The defaults on AEnhancedCode and AOption are recorded
			/// only as parameter metadata; this method applies nothing itself.
			/// </summary>
			public virtual object CreateError([System.Runtime.InteropServices.In] string AErrorCode, [System.Runtime.InteropServices.In] string AReplyMessage, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue("")] string AEnhancedCode, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(EIdReplyPOP3Error.TReplyErrorOption))] EIdReplyPOP3Error.TReplyErrorOption AOption)
			{
				object result = new EIdReplyPOP3Error(AErrorCode, AReplyMessage, AEnhancedCode, AOption);
				return result;
			}
			
			/// <summary>
			/// Overrides the reply-error metaclass's message factory, so a call made through that
			/// base type still builds an EIdReplyPOP3Error.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new EIdReplyPOP3Error(AMsg);
				return result;
			}
			
			public virtual object Create()
			{
				object result = new EIdReplyPOP3Error();
				return result;
			}
			
			public virtual object Create(string message, Exception innerException)
			{
				object result = new EIdReplyPOP3Error(message, innerException);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdReplyPOP3")]
	public partial class TIdRepliesPOP3 : IdReply.TIdReplies
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTIdRepliesPOP3 : IdReply.TIdReplies.MetaTIdReplies {
			public MetaTIdRepliesPOP3()
			{
				FInstanceTypeHandle = typeof(TIdRepliesPOP3).TypeHandle;
				FClassParent = IdReply.TIdReplies.MetaTIdReplies.Instance;
			}
			
			static MetaTIdRepliesPOP3()
			{
				Instance = new TIdRepliesPOP3.MetaTIdRepliesPOP3();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdRepliesPOP3).TypeHandle);
			}
			/// <summary>
			/// The owner is a MarshalByRefObject rather than a component, unlike the component
			/// factories elsewhere in this document.
			/// </summary>
			public virtual object Create(System.MarshalByRefObject AOwner)
			{
				object result = new TIdRepliesPOP3(AOwner);
				return result;
			}
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("IdReplyPOP3")]
	public partial class TIdReplyPOP3 : IdReply.TIdReply
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaTIdReplyPOP3 : IdReply.TIdReply.MetaTIdReply {
			public MetaTIdReplyPOP3()
			{
				FInstanceTypeHandle = typeof(TIdReplyPOP3).TypeHandle;
				FClassParent = IdReply.TIdReply.MetaTIdReply.Instance;
			}
			
			static MetaTIdReplyPOP3()
			{
				Instance = new TIdReplyPOP3.MetaTIdReplyPOP3();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdReplyPOP3).TypeHandle);
			}
			/// <summary>
			/// All three arguments go unchanged to the matching constructor; ACollection and
			/// AReplyTexts carry a null default and AOption carries its type's default value.
			/// </summary>
			public override object CreateWithReplyTexts([System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TCollection ACollection, [System.Runtime.InteropServices.DefaultParameterValue(null)] IdReply.TIdReplies AReplyTexts, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(IdReply.TIdReply.__nfc4d602aa16170b89bda4c70))] IdReply.TIdReply.__nfc4d602aa16170b89bda4c70 AOption)
			{
				object result = new TIdReplyPOP3(ACollection, AReplyTexts, AOption);
				return result;
			}
			
			/// <summary>
			/// Works on a 1-based position: FindCodeTextDelin, given this metaclass and the line,
			/// returns i, and the character tested is ALine[i - 1]. A result of zero or less leaves
			/// the answer false.
			/// </summary>
			public override bool IsEndMarker([System.Runtime.InteropServices.In] string ALine)
			{
				bool result = false;
				int i;
				i = TIdReplyPOP3.FindCodeTextDelin(this, ALine);
				// Only a positive position can make the line an end marker.
				if (i > 0)
				{
					// A position past the last character means nothing follows it, so the result
					// is true; for example, i = 4 on a three-character line. A null line counts as
					// length 0 here, so it is never indexed.
					if (i > (ALine == null ? 0 : ALine.Length))
					{
						result = true;
					}
					else
					{
						// Here i lies between 1 and the line's length, so the index is in range.
						// The result is false only when that character is '-': on a five-character
						// line with i = 4, ALine[3] equal to '-' gives false, and any other
						// character gives true.
						result = !(ALine[i - 1] == '-');
					}
				}
				return result;
			}
			
			/// <summary>
			/// Single-argument factory: only the collection is passed to the reply's constructor.
			/// </summary>
			public override object Create(Elrevia.Vcl.TCollection ACollection)
			{
				object result = new TIdReplyPOP3(ACollection);
				return result;
			}
		}
		
	}
	
}
