// Replacement of the missing rest of the Indy unit IdReplyFTP: the constructors and class-reference instances the class references above call.
namespace IdReplyFTP
{
	partial class TIdReplyFTP
	{
		public TIdReplyFTP(Elrevia.Vcl.TCollection ACollection, IdReply.TIdReplies AReplyTexts) : base(ACollection, AReplyTexts) { }
		public TIdReplyFTP(Elrevia.Vcl.TCollection ACollection) : base(ACollection) { }

		partial class MetaTIdReplyFTP
		{
			public static MetaTIdReplyFTP Instance;
		}
	}

	partial class TIdRepliesFTP
	{
		public TIdRepliesFTP(System.MarshalByRefObject AOwner) : base(AOwner, TIdReplyFTP.MetaTIdReplyFTP.Instance) { }
		public TIdRepliesFTP(System.MarshalByRefObject AOwner, IdReply.TIdReply.MetaTIdReply AReplyClass) : base(AOwner, AReplyClass) { }

		partial class MetaTIdRepliesFTP
		{
			public static MetaTIdRepliesFTP Instance;
		}
	}
}
