// Replacement of the missing rest of the Indy units IdAttachment, IdAttachmentFile, IdCoderBinHex4, IdCoderMIME, IdCoderQuotedPrintable, IdExplicitTLSClientServerBase, IdMessageClient, IdMessageCoderMIME, IdText: the constructors and class-reference instances the class references above call.
namespace IdAttachmentFile
{
	partial class TIdAttachmentFile
	{
		public TIdAttachmentFile(IdMessageParts.TIdMessageParts Collection, string AFileName) : base(Collection) { }

		partial class gi
		{
			public static gi anr;
		}
	}
}

namespace IdText
{
	partial class TIdText
	{
		public TIdText(IdMessageParts.TIdMessageParts Collection, Elrevia.Vcl.TStrings ABody) : base(Collection) { }

		partial class gj
		{
			public static gj ans;
		}
	}
}

namespace IdMessageClient
{
	partial class TIdMessageClient
	{
		public TIdMessageClient() { }
		public TIdMessageClient(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gk
		{
			public static gk ant;
		}
	}

	partial class TIdIOHandlerStreamMsg
	{
		public TIdIOHandlerStreamMsg(System.ComponentModel.Component AOwner, Elrevia.Vcl.TStream AReceiveStream, Elrevia.Vcl.TStream ASendStream) : base(AOwner, AReceiveStream, ASendStream) { }
		public TIdIOHandlerStreamMsg(System.ComponentModel.Component AOwner) : base(AOwner) { }
		public TIdIOHandlerStreamMsg() { }

		partial class gz
		{
			public static gz aoi;
		}
	}
}

namespace IdExplicitTLSClientServerBase
{
	partial class TIdExplicitTLSClient
	{
		public TIdExplicitTLSClient() { }
		public TIdExplicitTLSClient(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gl
		{
			public static gl anu;
		}
	}

	partial class EIdTLSClientSSLIOHandlerRequred
	{
		public EIdTLSClientSSLIOHandlerRequred(string AMsg) : base(AMsg) { }
		public EIdTLSClientSSLIOHandlerRequred() { }
		public EIdTLSClientSSLIOHandlerRequred(string message, System.Exception innerException) : base(message, innerException) { }

		partial class gm
		{
			public static gm anv;
		}
	}

	partial class EIdTLSClientException
	{
		public EIdTLSClientException(string AMsg) : base(AMsg) { }
		public EIdTLSClientException() { }
		public EIdTLSClientException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class gn
		{
			public static gn anw;
		}
	}

	partial class EIdTLSClientTLSNotAvailable
	{
		public EIdTLSClientTLSNotAvailable(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSNotAvailable() { }
		public EIdTLSClientTLSNotAvailable(string message, System.Exception innerException) : base(message, innerException) { }

		partial class go
		{
			public static go anx;
		}
	}

	partial class EIdTLSClientTLSHandShakeFailed
	{
		public EIdTLSClientTLSHandShakeFailed(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSHandShakeFailed() { }
		public EIdTLSClientTLSHandShakeFailed(string message, System.Exception innerException) : base(message, innerException) { }

		partial class gp
		{
			public static gp any;
		}
	}

	partial class EIdTLSClientCanNotSetWhileConnected
	{
		public EIdTLSClientCanNotSetWhileConnected(string AMsg) : base(AMsg) { }
		public EIdTLSClientCanNotSetWhileConnected() { }
		public EIdTLSClientCanNotSetWhileConnected(string message, System.Exception innerException) : base(message, innerException) { }

		partial class gq
		{
			public static gq anz;
		}
	}

	partial class TIdExplicitTLSServer
	{
		public TIdExplicitTLSServer() { }
		public TIdExplicitTLSServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class hd
		{
			public static hd aom;
		}
	}

	partial class EIdTLSServerSSLIOHandlerRequired
	{
		public EIdTLSServerSSLIOHandlerRequired(string AMsg) : base(AMsg) { }
		public EIdTLSServerSSLIOHandlerRequired() { }
		public EIdTLSServerSSLIOHandlerRequired(string message, System.Exception innerException) : base(message, innerException) { }

		partial class he
		{
			public static he aon;
		}
	}

	partial class EIdTLSServerException
	{
		public EIdTLSServerException(string AMsg) : base(AMsg) { }
		public EIdTLSServerException() { }
		public EIdTLSServerException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class hf
		{
			public static hf aoo;
		}
	}

	partial class EIdTLSClientCanNotSetWhileActive
	{
		public EIdTLSClientCanNotSetWhileActive(string AMsg) : base(AMsg) { }
		public EIdTLSClientCanNotSetWhileActive() { }
		public EIdTLSClientCanNotSetWhileActive(string message, System.Exception innerException) : base(message, innerException) { }

		partial class hg
		{
			public static hg aop;
		}
	}

	partial class EIdTLSClientTLSNegCmdFailed
	{
		public EIdTLSClientTLSNegCmdFailed(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSNegCmdFailed() { }
		public EIdTLSClientTLSNegCmdFailed(string message, System.Exception innerException) : base(message, innerException) { }

		partial class hh
		{
			public static hh aoq;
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

		partial class gr
		{
			public static gr aoa;
		}
	}

	partial class TIdMessageEncoderMIME
	{
		public TIdMessageEncoderMIME() { }
		public TIdMessageEncoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gx
		{
			public static gx aog;
		}
	}

	partial class TIdMessageDecoderInfoMIME
	{
		public TIdMessageDecoderInfoMIME() { }

		partial class ha
		{
			public static ha aoj;
		}
	}

	partial class TIdMessageEncoderInfoMIME
	{
		public TIdMessageEncoderInfoMIME() { }

		partial class hb
		{
			public static hb aok;
		}
	}
}

namespace IdCoderMIME
{
	partial class TIdDecoderMIME
	{
		public TIdDecoderMIME() { }
		public TIdDecoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gs
		{
			public static gs aob;
		}
	}

	partial class TIdEncoderMIME
	{
		public TIdEncoderMIME() { }
		public TIdEncoderMIME(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gy
		{
			public static gy aoh;
		}
	}
}

namespace IdCoderQuotedPrintable
{
	partial class TIdDecoderQuotedPrintable
	{
		public TIdDecoderQuotedPrintable() { }
		public TIdDecoderQuotedPrintable(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gt
		{
			public static gt aoc;
		}
	}
}

namespace IdCoderBinHex4
{
	partial class TIdDecoderBinHex4
	{
		public TIdDecoderBinHex4() { }
		public TIdDecoderBinHex4(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gu
		{
			public static gu aod;
		}
	}

	partial class EIdMissingColon
	{
		public EIdMissingColon() { }
		public EIdMissingColon(string message) : base(message) { }
		public EIdMissingColon(string message, System.Exception innerException) : base(message, innerException) { }

		partial class gv
		{
			public static gv aoe;
		}
	}

	partial class TIdEncoderBinHex4
	{
		public TIdEncoderBinHex4() { }
		public TIdEncoderBinHex4(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class gw
		{
			public static gw aof;
		}
	}
}

namespace IdAttachment
{
	partial class TIdAttachment
	{
		public TIdAttachment(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class hc
		{
			public static hc aol;
		}
	}
}
