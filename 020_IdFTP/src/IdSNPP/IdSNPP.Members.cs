// Replacement of the missing rest of the Indy unit IdSNPP: the constructors and class-reference instances the class references above call.
namespace IdSNPP
{
	partial class TIdSNPP
	{
		public TIdSNPP() { }
		public TIdSNPP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdSNPPConnectionRefused
	{
		public EIdSNPPConnectionRefused(int AErrorCode, string AReplyMessage, IdReplyRFC.EIdReplyRFCError.__n8237f5502e21c9b92304abaa c) : base(AErrorCode, AReplyMessage, c) { }
		public EIdSNPPConnectionRefused(string AMsg) : base(AMsg) { }
		public EIdSNPPConnectionRefused() { }
		public EIdSNPPConnectionRefused(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdSNPPNoMultiLineMessages
	{
		public EIdSNPPNoMultiLineMessages(string AMsg) : base(AMsg) { }
		public EIdSNPPNoMultiLineMessages() { }
		public EIdSNPPNoMultiLineMessages(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdSNPPException
	{
		public EIdSNPPException(string AMsg) : base(AMsg) { }
		public EIdSNPPException() { }
		public EIdSNPPException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}

	partial class EIdSNPPProtocolError
	{
		public EIdSNPPProtocolError(int AErrorCode, string AReplyMessage, IdReplyRFC.EIdReplyRFCError.__n8237f5502e21c9b92304abaa c) : base(AErrorCode, AReplyMessage, c) { }
		public EIdSNPPProtocolError(string AMsg) : base(AMsg) { }
		public EIdSNPPProtocolError() { }
		public EIdSNPPProtocolError(string message, System.Exception innerException) : base(message, innerException) { }

		partial class Meta
		{
			public static Meta Instance;
		}
	}
}
