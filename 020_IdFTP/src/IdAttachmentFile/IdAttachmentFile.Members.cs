// Replacement of the missing rest of the Indy units IdAttachment, IdAttachmentFile, IdCoderBinHex4, IdCoderMIME, IdCoderQuotedPrintable, IdExplicitTLSClientServerBase, IdMessageClient, IdMessageCoderMIME, IdText: the constructors and class-reference instances the class references above call.
namespace IdAttachmentFile
{
	partial class TIdAttachmentFile
	{
		public TIdAttachmentFile(IdMessageParts.TIdMessageParts Collection, string AFileName) : base(Collection) { }

		partial class MetaTIdAttachmentFile
		{
			public static MetaTIdAttachmentFile Instance;
		}
	}
}

namespace IdText
{
	partial class TIdText
	{
		public TIdText(IdMessageParts.TIdMessageParts Collection, Elrevia.Vcl.TStrings ABody) : base(Collection) { }

		partial class MetaTIdText
		{
			public static MetaTIdText Instance;
		}
	}
}

namespace IdMessageClient
{
	partial class TIdMessageClient
	{
		public TIdMessageClient() { }
		public TIdMessageClient(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMessageClient
		{
			public static MetaTIdMessageClient Instance;
		}
	}

	partial class TIdIOHandlerStreamMsg
	{
		public TIdIOHandlerStreamMsg(System.ComponentModel.Component AOwner, Elrevia.Vcl.TStream AReceiveStream, Elrevia.Vcl.TStream ASendStream) : base(AOwner, AReceiveStream, ASendStream) { }
		public TIdIOHandlerStreamMsg(System.ComponentModel.Component AOwner) : base(AOwner) { }
		public TIdIOHandlerStreamMsg() { }

		partial class MetaTIdIOHandlerStreamMsg
		{
			public static MetaTIdIOHandlerStreamMsg Instance;
		}
	}
}

namespace IdExplicitTLSClientServerBase
{
	partial class TIdExplicitTLSClient
	{
		public TIdExplicitTLSClient() { }
		public TIdExplicitTLSClient(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdExplicitTLSClient
		{
			public static MetaTIdExplicitTLSClient Instance;
		}
	}

	partial class EIdTLSClientSSLIOHandlerRequred
	{
		public EIdTLSClientSSLIOHandlerRequred(string AMsg) : base(AMsg) { }
		public EIdTLSClientSSLIOHandlerRequred() { }
		public EIdTLSClientSSLIOHandlerRequred(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientSSLIOHandlerRequred
		{
			public static MetaEIdTLSClientSSLIOHandlerRequred Instance;
		}
	}

	partial class EIdTLSClientException
	{
		public EIdTLSClientException(string AMsg) : base(AMsg) { }
		public EIdTLSClientException() { }
		public EIdTLSClientException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientException
		{
			public static MetaEIdTLSClientException Instance;
		}
	}

	partial class EIdTLSClientTLSNotAvailable
	{
		public EIdTLSClientTLSNotAvailable(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSNotAvailable() { }
		public EIdTLSClientTLSNotAvailable(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientTLSNotAvailable
		{
			public static MetaEIdTLSClientTLSNotAvailable Instance;
		}
	}

	partial class EIdTLSClientTLSHandShakeFailed
	{
		public EIdTLSClientTLSHandShakeFailed(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSHandShakeFailed() { }
		public EIdTLSClientTLSHandShakeFailed(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientTLSHandShakeFailed
		{
			public static MetaEIdTLSClientTLSHandShakeFailed Instance;
		}
	}

	partial class EIdTLSClientCanNotSetWhileConnected
	{
		public EIdTLSClientCanNotSetWhileConnected(string AMsg) : base(AMsg) { }
		public EIdTLSClientCanNotSetWhileConnected() { }
		public EIdTLSClientCanNotSetWhileConnected(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientCanNotSetWhileConnected
		{
			public static MetaEIdTLSClientCanNotSetWhileConnected Instance;
		}
	}

	partial class TIdExplicitTLSServer
	{
		public TIdExplicitTLSServer() { }
		public TIdExplicitTLSServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdExplicitTLSServer
		{
			public static MetaTIdExplicitTLSServer Instance;
		}
	}

	partial class EIdTLSServerSSLIOHandlerRequired
	{
		public EIdTLSServerSSLIOHandlerRequired(string AMsg) : base(AMsg) { }
		public EIdTLSServerSSLIOHandlerRequired() { }
		public EIdTLSServerSSLIOHandlerRequired(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSServerSSLIOHandlerRequired
		{
			public static MetaEIdTLSServerSSLIOHandlerRequired Instance;
		}
	}

	partial class EIdTLSServerException
	{
		public EIdTLSServerException(string AMsg) : base(AMsg) { }
		public EIdTLSServerException() { }
		public EIdTLSServerException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSServerException
		{
			public static MetaEIdTLSServerException Instance;
		}
	}

	partial class EIdTLSClientCanNotSetWhileActive
	{
		public EIdTLSClientCanNotSetWhileActive(string AMsg) : base(AMsg) { }
		public EIdTLSClientCanNotSetWhileActive() { }
		public EIdTLSClientCanNotSetWhileActive(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientCanNotSetWhileActive
		{
			public static MetaEIdTLSClientCanNotSetWhileActive Instance;
		}
	}

	partial class EIdTLSClientTLSNegCmdFailed
	{
		public EIdTLSClientTLSNegCmdFailed(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSNegCmdFailed() { }
		public EIdTLSClientTLSNegCmdFailed(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdTLSClientTLSNegCmdFailed
		{
			public static MetaEIdTLSClientTLSNegCmdFailed Instance;
		}
	}
}

namespace IdMessageCoderMIME
{
	partial class TIdMessageDecoderMIME
	{
		public TIdMessageDecoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }
		public TIdMessageDecoderMIME(System.ComponentModel.Component AOwner, string ALine) : base(AOwner) { }
		public TIdMessageDecoderMIME() { }

		partial class MetaTIdMessageDecoderMIME
		{
			public static MetaTIdMessageDecoderMIME Instance;
		}
	}

	partial class TIdMessageEncoderMIME
	{
		public TIdMessageEncoderMIME() { }
		public TIdMessageEncoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMessageEncoderMIME
		{
			public static MetaTIdMessageEncoderMIME Instance;
		}
	}

	partial class TIdMessageDecoderInfoMIME
	{
		public TIdMessageDecoderInfoMIME() { }

		partial class MetaTIdMessageDecoderInfoMIME
		{
			public static MetaTIdMessageDecoderInfoMIME Instance;
		}
	}

	partial class TIdMessageEncoderInfoMIME
	{
		public TIdMessageEncoderInfoMIME() { }

		partial class MetaTIdMessageEncoderInfoMIME
		{
			public static MetaTIdMessageEncoderInfoMIME Instance;
		}
	}
}

namespace IdCoderMIME
{
	partial class TIdDecoderMIME
	{
		public TIdDecoderMIME() { }
		public TIdDecoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDecoderMIME
		{
			public static MetaTIdDecoderMIME Instance;
		}
	}

	partial class TIdEncoderMIME
	{
		public TIdEncoderMIME() { }
		public TIdEncoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdEncoderMIME
		{
			public static MetaTIdEncoderMIME Instance;
		}
	}
}

namespace IdCoderQuotedPrintable
{
	partial class TIdDecoderQuotedPrintable
	{
		public TIdDecoderQuotedPrintable() { }
		public TIdDecoderQuotedPrintable(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDecoderQuotedPrintable
		{
			public static MetaTIdDecoderQuotedPrintable Instance;
		}
	}
}

namespace IdCoderBinHex4
{
	partial class TIdDecoderBinHex4
	{
		public TIdDecoderBinHex4() { }
		public TIdDecoderBinHex4(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDecoderBinHex4
		{
			public static MetaTIdDecoderBinHex4 Instance;
		}
	}

	partial class EIdMissingColon
	{
		public EIdMissingColon() { }
		public EIdMissingColon(string message) : base(message) { }
		public EIdMissingColon(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdMissingColon
		{
			public static MetaEIdMissingColon Instance;
		}
	}

	partial class TIdEncoderBinHex4
	{
		public TIdEncoderBinHex4() { }
		public TIdEncoderBinHex4(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdEncoderBinHex4
		{
			public static MetaTIdEncoderBinHex4 Instance;
		}
	}
}

namespace IdAttachment
{
	partial class TIdAttachment
	{
		public TIdAttachment(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class MetaTIdAttachment
		{
			public static MetaTIdAttachment Instance;
		}
	}
}
