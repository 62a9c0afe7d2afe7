// Replacement of the Indy units IdException, IdReply and IdReplyRFC (exception part): the Indy exception
// classes and their class references.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using IdBaseComponent;

namespace IdException
{
	[TUnitName("IdException")]
	public partial class EIdException : Exception
	{
		public EIdException() { }
		public EIdException(string AMsg) : base(AMsg) { }
		public EIdException(string message, Exception innerException) : base(message, innerException) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaEIdException : ObjectClassRef
		{
			public static MetaEIdException Instance;

			public MetaEIdException()
			{
				FInstanceTypeHandle = typeof(EIdException).TypeHandle;
			}

			static MetaEIdException()
			{
				Instance = new EIdException.MetaEIdException();
				RuntimeHelpers.RunClassConstructor(typeof(EIdException).TypeHandle);
			}

			//constructor Create(const AMsg: string);
			public virtual object Create(string AMsg)
			{
				return IdClassFactory.Create(this, AMsg);
			}

			//constructor Create(const message: String; const innerException: Exception);
			public virtual object Create(string message, Exception innerException)
			{
				return IdClassFactory.Create(this, message, innerException);
			}
		}
	}
}

namespace IdReply
{
	[TUnitName("IdReply")]
	public partial class EIdReplyError : IdException.EIdException
	{
		public EIdReplyError() { }
		public EIdReplyError(string AMsg) : base(AMsg) { }
		public EIdReplyError(string message, Exception innerException) : base(message, innerException) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaEIdReplyError : IdException.EIdException.MetaEIdException
		{
			public static new MetaEIdReplyError Instance;

			public MetaEIdReplyError()
			{
				FInstanceTypeHandle = typeof(EIdReplyError).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}

			static MetaEIdReplyError()
			{
				Instance = new EIdReplyError.MetaEIdReplyError();
				RuntimeHelpers.RunClassConstructor(typeof(EIdReplyError).TypeHandle);
			}
		}
	}
}

namespace IdReplyRFC
{
	[TUnitName("IdReplyRFC")]
	public partial class EIdReplyRFCError : IdReply.EIdReplyError
	{
		/// <summary>How the error was raised (the translator's hashed name of the option type; an Integer).</summary>
		public partial struct __n8237f5502e21c9b92304abaa
		{
			public int Value;
			public static implicit operator __n8237f5502e21c9b92304abaa(int V) { return new __n8237f5502e21c9b92304abaa { Value = V }; }
		}

		public EIdReplyRFCError() { }
		public EIdReplyRFCError(string AMsg) : base(AMsg) { }
		public EIdReplyRFCError(string message, Exception innerException) : base(message, innerException) { }

		//constructor CreateError(const AErrorCode: Integer; const AReplyMessage: string);
		public EIdReplyRFCError(int AErrorCode, string AReplyMessage, __n8237f5502e21c9b92304abaa c) : base(AReplyMessage) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaEIdReplyRFCError : IdReply.EIdReplyError.MetaEIdReplyError
		{
			public static new MetaEIdReplyRFCError Instance;

			public MetaEIdReplyRFCError()
			{
				FInstanceTypeHandle = typeof(EIdReplyRFCError).TypeHandle;
				FClassParent = IdReply.EIdReplyError.MetaEIdReplyError.Instance;
			}

			static MetaEIdReplyRFCError()
			{
				Instance = new EIdReplyRFCError.MetaEIdReplyRFCError();
				RuntimeHelpers.RunClassConstructor(typeof(EIdReplyRFCError).TypeHandle);
			}

			//constructor CreateError(const AErrorCode: Integer; const AReplyMessage: string);
			public virtual object CreateError(int AErrorCode, string AReplyMessage, [DefaultParameterValue(0)] __n8237f5502e21c9b92304abaa c)
			{
				return IdClassFactory.Create(this, AErrorCode, AReplyMessage, c);
			}
		}
	}
}

namespace IdIdent
{
	[TUnitName("IdIdent")]
	public partial class EIdIdentReply : IdException.EIdException
	{
		public EIdIdentReply() { }
		public EIdIdentReply(string AMsg) : base(AMsg) { }
		public EIdIdentReply(string message, Exception innerException) : base(message, innerException) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaEIdIdentReply : IdException.EIdException.MetaEIdException
		{
			public static MetaEIdIdentReply Instance;

			public MetaEIdIdentReply()
			{
				FInstanceTypeHandle = typeof(EIdIdentReply).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}

			static MetaEIdIdentReply()
			{
				Instance = new EIdIdentReply.MetaEIdIdentReply();
				RuntimeHelpers.RunClassConstructor(typeof(EIdIdentReply).TypeHandle);
			}
		}
	}
}

namespace IdMessageCoderYenc
{
	[TUnitName("IdMessageCoderYenc")]
	public partial class EIdMessageYencException : IdException.EIdException
	{
		public EIdMessageYencException() { }
		public EIdMessageYencException(string AMsg) : base(AMsg) { }
		public EIdMessageYencException(string message, Exception innerException) : base(message, innerException) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaEIdMessageYencException : IdException.EIdException.MetaEIdException
		{
			public static MetaEIdMessageYencException Instance;

			public MetaEIdMessageYencException()
			{
				FInstanceTypeHandle = typeof(EIdMessageYencException).TypeHandle;
				FClassParent = IdException.EIdException.MetaEIdException.Instance;
			}

			static MetaEIdMessageYencException()
			{
				Instance = new EIdMessageYencException.MetaEIdMessageYencException();
				RuntimeHelpers.RunClassConstructor(typeof(EIdMessageYencException).TypeHandle);
			}
		}
	}
}
