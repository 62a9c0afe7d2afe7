// Replacement of the missing rest of the Indy unit IdMappedFTP: the constructors and class-reference instances the class references above call.
namespace IdMappedFTP
{
	partial class TIdMappedFTP
	{
		public TIdMappedFTP() { }
		public TIdMappedFTP(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdMappedFTP
		{
			public static MetaTIdMappedFTP Instance;
		}
	}

	partial class TIdMappedFtpDataThread
	{
		public TIdMappedFtpDataThread(TIdMappedFtpContext AMappedFtpThread) : base(true, true, "") { }

		partial class MetaTIdMappedFtpDataThread
		{
			public static MetaTIdMappedFtpDataThread Instance;
		}
	}

	/// <summary>The context of a mapped FTP control connection; its data connections run on TIdMappedFtpDataThread.</summary>
	[Elrevia.Delphi.TUnitName("IdMappedFTP")]
	public partial class TIdMappedFtpContext : IdMappedPortTCP.TIdMappedPortContext
	{
		public TIdMappedFtpContext(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, Elrevia.Vcl.TThreadList AList) : base(AConnection, AYarn, AList) { }
	}
}
