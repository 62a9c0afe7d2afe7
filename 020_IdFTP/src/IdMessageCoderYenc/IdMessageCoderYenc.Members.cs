// Replacement of the missing rest of the Indy unit IdMessageCoderYenc: the constructors and class-reference instances the class references above call.
namespace IdMessageCoderYenc
{
	partial class TIdMessageDecoderInfoYenc
	{
		public TIdMessageDecoderInfoYenc() { }

		partial class MetaTIdMessageDecoderInfoYenc
		{
			public static MetaTIdMessageDecoderInfoYenc Instance;
		}
	}

	partial class TIdMessageDecoderYenc
	{
		public TIdMessageDecoderYenc() { }
		public TIdMessageDecoderYenc(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMessageDecoderYenc
		{
			public static MetaTIdMessageDecoderYenc Instance;
		}
	}

	partial class EIdMessageYencCorruptionException
	{
		public EIdMessageYencCorruptionException(string AMsg) : base(AMsg) { }
		public EIdMessageYencCorruptionException() { }
		public EIdMessageYencCorruptionException(string message, System.Exception innerException) : base(message, innerException) { }

		partial class MetaEIdMessageYencCorruptionException
		{
			public static MetaEIdMessageYencCorruptionException Instance;
		}
	}
}
