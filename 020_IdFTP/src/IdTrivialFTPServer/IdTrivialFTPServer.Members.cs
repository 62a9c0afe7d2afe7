// Replacement of the missing rest of the Indy units IdTrivialFTPServer, IdVCard, IdWhoIsServer, IdWhois: the constructors and class-reference instances the class references above call.
namespace IdTrivialFTPServer
{
	partial class TIdTFTPServerSendFileThread
	{
		public TIdTFTPServerSendFileThread(IdTrivialFTPServer.TIdTrivialFTPServer AnOwner, IdTrivialFTPBase.TIdTFTPMode Mode, IdTrivialFTPServer.TPeerInfo PeerInfo, Elrevia.Vcl.TStream AStream, bool FreeStreamOnTerminate, int RequestedBlockSize) : base(AnOwner, Mode, PeerInfo, AStream, FreeStreamOnTerminate, RequestedBlockSize) { }

		partial class SendFileThreadMeta
		{
			public static SendFileThreadMeta Instance;
		}
	}

	partial class TIdTFTPServerThread
	{
		public TIdTFTPServerThread(IdTrivialFTPServer.TIdTrivialFTPServer AnOwner, IdTrivialFTPBase.TIdTFTPMode Mode, IdTrivialFTPServer.TPeerInfo PeerInfo, Elrevia.Vcl.TStream AStream, bool FreeStreamOnTerminate, int RequestedBlockSize) : base(true) { }

		/// <summary>The transfer itself (Indy's TIdTFTPServerThread.Execute) is not in this part.</summary>
		protected override void Execute()
		{
			throw new System.NotSupportedException("TFTP transfer thread: Execute is not in this part");
		}

		partial class ServerThreadMeta
		{
			public static ServerThreadMeta Instance;
		}
	}

	partial class TIdTFTPServerReceiveFileThread
	{
		public TIdTFTPServerReceiveFileThread(IdTrivialFTPServer.TIdTrivialFTPServer AnOwner, IdTrivialFTPBase.TIdTFTPMode Mode, IdTrivialFTPServer.TPeerInfo PeerInfo, Elrevia.Vcl.TStream AStream, bool FreeStreamOnTerminate, int RequestedBlockSize) : base(AnOwner, Mode, PeerInfo, AStream, FreeStreamOnTerminate, RequestedBlockSize) { }

		partial class ReceiveFileThreadMeta
		{
			public static ReceiveFileThreadMeta Instance;
		}
	}
}

namespace IdVCard
{
	partial class TIdCardPhoneNumber
	{
		public TIdCardPhoneNumber(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class PhoneNumberMeta
		{
			public static PhoneNumberMeta Instance;
		}
	}

	partial class TIdVCardTelephones
	{
		public TIdVCardTelephones(System.MarshalByRefObject AOwner) : base(AOwner, TIdCardPhoneNumber.PhoneNumberMeta.Instance) { }

		partial class TelephonesMeta
		{
			public static TelephonesMeta Instance;
		}
	}

	partial class TIdCardAddressItem
	{
		public TIdCardAddressItem(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class AddressItemMeta
		{
			public static AddressItemMeta Instance;
		}
	}

	partial class TIdVCardAddresses
	{
		public TIdVCardAddresses(System.MarshalByRefObject AOwner) : base(AOwner, TIdCardAddressItem.AddressItemMeta.Instance) { }

		partial class AddressesMeta
		{
			public static AddressesMeta Instance;
		}
	}

	partial class TIdVCardMailingLabelItem
	{
		public TIdVCardMailingLabelItem(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class MailingLabelItemMeta
		{
			public static MailingLabelItemMeta Instance;
		}
	}

	partial class TIdVCardMailingLabels
	{
		public TIdVCardMailingLabels(System.MarshalByRefObject AOwner) : base(AOwner, TIdVCardMailingLabelItem.MailingLabelItemMeta.Instance) { }

		partial class MailingLabelsMeta
		{
			public static MailingLabelsMeta Instance;
		}
	}

	partial class TIdVCardEMailItem
	{
		public TIdVCardEMailItem(Elrevia.Vcl.TCollection Collection) : base(Collection) { }

		partial class EMailItemMeta
		{
			public static EMailItemMeta Instance;
		}
	}

	partial class TIdVCardEMailAddresses
	{
		public TIdVCardEMailAddresses(System.MarshalByRefObject AOwner) : base(AOwner, TIdVCardEMailItem.EMailItemMeta.Instance) { }

		partial class EMailAddressesMeta
		{
			public static EMailAddressesMeta Instance;
		}
	}

	partial class TIdVCard
	{
		public TIdVCard() { }
		public TIdVCard(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class VCardMeta
		{
			public static VCardMeta Instance;
		}
	}
}

namespace IdWhoIsServer
{
	partial class TIdWhoIsServer
	{
		public TIdWhoIsServer() { }
		public TIdWhoIsServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class WhoIsServerMeta
		{
			public static WhoIsServerMeta Instance;
		}
	}
}

namespace IdWhois
{
	partial class TIdWhois
	{
		public TIdWhois() { }
		public TIdWhois(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class WhoisMeta
		{
			public static WhoisMeta Instance;
		}
	}
}
