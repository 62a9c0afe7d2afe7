// Replacement of the missing rest of the Indy unit IdReplyPOP3: the constructors and class-reference instances the class references above call.
namespace IdReplyPOP3
{
	partial class EIdPOP3ReplyException
	{
		public EIdPOP3ReplyException(string AMsg) : base(AMsg) { }
		public EIdPOP3ReplyException() { }
		public EIdPOP3ReplyException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdPOP3ReplyException
		{
			public static MetaEIdPOP3ReplyException Instance;
		}
	}

	partial class EIdPOP3ReplyInvalidEnhancedCode
	{
		public EIdPOP3ReplyInvalidEnhancedCode(string AMsg) : base(AMsg) { }
		public EIdPOP3ReplyInvalidEnhancedCode() { }
		public EIdPOP3ReplyInvalidEnhancedCode(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdPOP3ReplyInvalidEnhancedCode
		{
			public static MetaEIdPOP3ReplyInvalidEnhancedCode Instance;
		}
	}

	partial class EIdReplyPOP3Error
	{
		/// <summary>How the reply error is raised.</summary>
		public enum TReplyErrorOption { }

		public EIdReplyPOP3Error(string AErrorCode, string AReplyMessage, string AEnhancedCode, EIdReplyPOP3Error.TReplyErrorOption AOption) : base(AReplyMessage) { }
		public EIdReplyPOP3Error(string AMsg) : base(AMsg) { }
		public EIdReplyPOP3Error() { }
		public EIdReplyPOP3Error(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdReplyPOP3Error
		{
			public static MetaEIdReplyPOP3Error Instance;
		}
	}

	partial class TIdRepliesPOP3
	{
		public TIdRepliesPOP3(System.MarshalByRefObject AOwner) : base(AOwner, TIdReplyPOP3.MetaTIdReplyPOP3.Instance) { }

		partial class MetaTIdRepliesPOP3
		{
			public static MetaTIdRepliesPOP3 Instance;
		}
	}

	partial class TIdReplyPOP3
	{
		public TIdReplyPOP3(Elrevia.Vcl.TCollection ACollection, IdReply.TIdReplies AReplyTexts, IdReply.TIdReply.__nfc4d602aa16170b89bda4c70 AOption) : base(ACollection, AReplyTexts, AOption) { }
		public TIdReplyPOP3(Elrevia.Vcl.TCollection ACollection) : base(ACollection) { }

		/// <summary>
		/// Position (1-based) of the delimiter after the reply code of AText: the first space or dash after the
		/// first character (the code itself may start with '-', as in "-ERR"). A line that is only a code ("+OK",
		/// "-ERR", "+") gives the position past its end; a line without a code and delimiter gives 0.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static int FindCodeTextDelin(TIdReplyPOP3.MetaTIdReplyPOP3 Self, string AText)
		{
			if (string.IsNullOrEmpty(AText)) return 0;
			int Result = AText.IndexOfAny(new[] { ' ', '-' }, 1) + 1;
			if (Result == 0 && (AText == IdPOP3Server.Units.IdPOP3Server.OK || AText == IdPOP3Server.Units.IdPOP3Server.ERR || AText == "+"))
				Result = AText.Length + 1;
			return Result;
		}

		partial class MetaTIdReplyPOP3
		{
			public static MetaTIdReplyPOP3 Instance;
		}
	}
}
