/*
 * Gives each protocol type here (the TFTP server threads, the vCard component and its collections,
 * and the Whois server and client) a nested metaclass whose object stands for the outer type, so
 * code can create instances through a class reference instead of a fixed constructor. Each
 * metaclass's instance constructor records the outer type's handle in FInstanceTypeHandle and
 * links FClassParent to the parent type's metaclass Instance, building a chain that mirrors the
 * class hierarchy. Each static constructor stores a new metaclass object in Instance and then
 * forces the outer type's class constructor to run. The Create overrides turn a virtual call on a
 * metaclass reference into a constructor call on the matching outer type, returned as Object.
 */
namespace IdTrivialFTPServer
{
	using System;
	using System.Runtime.InteropServices;
	using System.CodeDom.Compiler;
	using Microsoft.CSharp;
	using Elrevia.Delphi.DataModule;
	using Elrevia.Delphi.System;
	using Elrevia.Delphi.Unsafe;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Common;
	using Elrevia.Vcl;
	using IdException;
	using IdGlobal;
	using IdStack;
	using IdUDPServer;
	using IdTrivialFTPBase;

	//TIdTFTPServerSendFileThread
	internal partial class TIdTFTPServerSendFileThread : TIdTFTPServerThread
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		protected internal partial class SendFileThreadMeta : TIdTFTPServerThread.ServerThreadMeta
		{
			//Instance Initializer
			public SendFileThreadMeta() : base()
			{
				// FInstanceTypeHandle names the concrete type this metaclass builds; the base
				// constructor has already set it to TIdTFTPServerThread, and this assignment
				// replaces that value with the send thread type.
				FInstanceTypeHandle = typeof(TIdTFTPServerSendFileThread).TypeHandle;
				// The parent link goes to the base thread's metaclass, so following FClassParent
				// from here visits the send thread, then the base thread, then TThread's
				// metaclass.
				FClassParent = TIdTFTPServerThread.ServerThreadMeta.Instance;
			}
			//Static Initializer
			static SendFileThreadMeta()
			{
				// Instance is set before the outer class constructor is forced to run, so anything
				// that class's static setup reads from Instance already finds this object.
				Instance = new TIdTFTPServerSendFileThread.SendFileThreadMeta();
				// RunClassConstructor runs TIdTFTPServerSendFileThread's static constructor now if
				// it has not yet run; a type initializer runs at most once, so a later call does
				// nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdTFTPServerSendFileThread).TypeHandle);
			}
			/// <summary>
			/// Overrides the base factory, so a caller holding a ServerThreadMeta reference that
			/// points at this object gets a send thread. All six arguments, including
			/// RequestedBlockSize with its recorded default of 0, go to the constructor unchanged.
			/// </summary>
			public override Object Create(TIdTrivialFTPServer AnOwner, [In] TIdTFTPMode Mode, [In] TPeerInfo PeerInfo, TStream AStream, [In] bool FreeStreamOnTerminate, [In] [DefaultParameterValue(0)] int RequestedBlockSize)
			{
				Object c;
				// The result is typed Object, so callers must cast to the thread type they need;
				// if the constructor throws, the exception propagates and nothing is returned.
				c = new TIdTFTPServerSendFileThread(AnOwner, Mode, PeerInfo, AStream, FreeStreamOnTerminate, RequestedBlockSize);
				return c;
			}
			
		}
		
	}
	//TIdTFTPServerThread
	internal partial class TIdTFTPServerThread : TThread
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		protected internal partial class ServerThreadMeta : TThread.MetaTThread
		{
			//Instance Initializer
			public ServerThreadMeta() : base()
			{
				// Base thread metaclass: it names TIdTFTPServerThread itself, and the send and
				// receive metaclasses overwrite this handle after calling base().
				FInstanceTypeHandle = typeof(TIdTFTPServerThread).TypeHandle;
				// Ends the TFTP part of the parent chain at the TThread metaclass from
				// Elrevia.Vcl.
				FClassParent = Elrevia.Vcl.TThread.MetaTThread.Instance;
			}
			//Static Initializer
			static ServerThreadMeta()
			{
				Instance = new TIdTFTPServerThread.ServerThreadMeta();
				// Same ordering as the subclasses: publish Instance first, then make sure
				// TIdTFTPServerThread's own static setup has run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdTFTPServerThread).TypeHandle);
			}
			/// <summary>
			/// Virtual, so the runtime class of the metaclass object picks the thread class. A
			/// ServerThreadMeta object yields a plain TIdTFTPServerThread, while the send and
			/// receive metaclass objects override this method to build their own subclasses.
			/// </summary>
			public virtual Object Create(TIdTrivialFTPServer AnOwner, [In] TIdTFTPMode Mode, [In] TPeerInfo PeerInfo, TStream AStream, [In] bool FreeStreamOnTerminate, [In] [DefaultParameterValue(0)] int RequestedBlockSize)
			{
				Object c;
				c = new TIdTFTPServerThread(AnOwner, Mode, PeerInfo, AStream, FreeStreamOnTerminate, RequestedBlockSize);
				return c;
			}
			
		}
		
	}
	//TIdTFTPServerReceiveFileThread
	internal partial class TIdTFTPServerReceiveFileThread : TIdTFTPServerThread
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		protected internal partial class ReceiveFileThreadMeta : TIdTFTPServerThread.ServerThreadMeta
		{
			//Instance Initializer
			public ReceiveFileThreadMeta() : base()
			{
				// Follows the same pattern as the send thread metaclass. These assignments come
				// after base() has stored the base thread's values, so the receive thread's handle
				// and parent are the ones that remain.
				FInstanceTypeHandle = typeof(TIdTFTPServerReceiveFileThread).TypeHandle;
				FClassParent = TIdTFTPServerThread.ServerThreadMeta.Instance;
			}
			//Static Initializer
			static ReceiveFileThreadMeta()
			{
				Instance = new TIdTFTPServerReceiveFileThread.ReceiveFileThreadMeta();
				// Forces TIdTFTPServerReceiveFileThread's static constructor after Instance is
				// already assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdTFTPServerReceiveFileThread).TypeHandle);
			}
			/// <summary>
			/// Receive variant of the factory with the identical argument list, so a caller chooses
			/// between sending and receiving only by which metaclass object it holds.
			/// </summary>
			public override Object Create(TIdTrivialFTPServer AnOwner, [In] TIdTFTPMode Mode, [In] TPeerInfo PeerInfo, TStream AStream, [In] bool FreeStreamOnTerminate, [In] [DefaultParameterValue(0)] int RequestedBlockSize)
			{
				Object c;
				c = new TIdTFTPServerReceiveFileThread(AnOwner, Mode, PeerInfo, AStream, FreeStreamOnTerminate, RequestedBlockSize);
				return c;
			}
			
		}
		
	}
}

namespace IdVCard
{
	using Microsoft.CSharp;
	using System.CodeDom.Compiler;
	using System.Runtime.InteropServices;
	using System;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.SysConst;
	using Elrevia.Delphi.Math;
	using Elrevia.Delphi.Strings;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Delphi.Unsafe;
	using Elrevia.Vcl;
	using Elrevia.Delphi.Consts;
	using IdGlobal;
	using IdVCardTypes;
	using IdBaseComponent;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using IdComponent;

	/// <remarks>
	///Description:
	///TIdCardPhoneNumber == vCard Phone as defined by RFC 2426
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdCardPhoneNumber : TCollectionItem
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class PhoneNumberMeta : TCollectionItem.MetaTCollectionItem
		{
			//Instance Initializer
			public PhoneNumberMeta() : base()
			{
				// vCard phone number item metaclass; its parent is the generic collection item
				// metaclass, so the chain is one step deep above TCollectionItem.
				FInstanceTypeHandle = typeof(TIdCardPhoneNumber).TypeHandle;
				FClassParent = Elrevia.Vcl.TCollectionItem.MetaTCollectionItem.Instance;
			}
			//Static Initializer
			static PhoneNumberMeta()
			{
				Instance = new TIdCardPhoneNumber.PhoneNumberMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdCardPhoneNumber).TypeHandle);
			}
			/// <summary>
			/// Item factories take the collection the item is created for and pass it straight to
			/// the TIdCardPhoneNumber constructor.
			/// </summary>
			public override Object Create(TCollection Collection)
			{
				Object c;
				c = new TIdCardPhoneNumber(Collection);
				return c;
			}
			
		}
		
	}
	//TIdVCardTelephones
	/// <remarks>
	/// Description:
	/// TIdVCardTelephones is the corresponding List from TIdCardPhoneNumber
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardTelephones : TOwnedCollection
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class TelephonesMeta : TOwnedCollection.MetaTOwnedCollection
		{
			//Instance Initializer
			public TelephonesMeta() : base()
			{
				// The telephone list metaclass is chained to the owned collection metaclass rather
				// than to the plain collection item chain its items use.
				FInstanceTypeHandle = typeof(TIdVCardTelephones).TypeHandle;
				FClassParent = Elrevia.Vcl.TOwnedCollection.MetaTOwnedCollection.Instance;
			}
			//Static Initializer
			static TelephonesMeta()
			{
				Instance = new TIdVCardTelephones.TelephonesMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardTelephones).TypeHandle);
			}
			/// <summary>
			/// Collection factories take a MarshalByRefObject owner rather than a TCollection and
			/// hand it unchanged to the TIdVCardTelephones constructor.
			/// </summary>
			public override Object Create(MarshalByRefObject AOwner)
			{
				Object c;
				c = new TIdVCardTelephones(AOwner);
				return c;
			}
			
		}
		
	}
	//TIdCardAddressItem
	/// <remarks>
	/// Description:
	/// This class is an item for a vCard AddressItem item and a corresponding list.
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdCardAddressItem : TCollectionItem
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class AddressItemMeta : TCollectionItem.MetaTCollectionItem
		{
			//Instance Initializer
			public AddressItemMeta() : base()
			{
				// Address item metaclass, built the same way as the phone number one: own type
				// handle, parent is the collection item metaclass.
				FInstanceTypeHandle = typeof(TIdCardAddressItem).TypeHandle;
				FClassParent = Elrevia.Vcl.TCollectionItem.MetaTCollectionItem.Instance;
			}
			//Static Initializer
			static AddressItemMeta()
			{
				Instance = new TIdCardAddressItem.AddressItemMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdCardAddressItem).TypeHandle);
			}
			/// <summary>
			/// Creates a TIdCardAddressItem for the given collection.
			/// </summary>
			public override Object Create(TCollection Collection)
			{
				Object c;
				c = new TIdCardAddressItem(Collection);
				return c;
			}
			
		}
		
	}
	//TIdVCardAddresses
	///Description:
	///TIdVCardAddresses is the corresponding List of TIdCardAddressItem
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardAddresses : TOwnedCollection
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class AddressesMeta : TOwnedCollection.MetaTOwnedCollection
		{
			//Instance Initializer
			public AddressesMeta() : base()
			{
				// Address list metaclass, chained to the owned collection metaclass.
				FInstanceTypeHandle = typeof(TIdVCardAddresses).TypeHandle;
				FClassParent = Elrevia.Vcl.TOwnedCollection.MetaTOwnedCollection.Instance;
			}
			//Static Initializer
			static AddressesMeta()
			{
				Instance = new TIdVCardAddresses.AddressesMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardAddresses).TypeHandle);
			}
			/// <summary>
			/// Passes the owner through to a new TIdVCardAddresses.
			/// </summary>
			public override Object Create(MarshalByRefObject AOwner)
			{
				Object c;
				c = new TIdVCardAddresses(AOwner);
				return c;
			}
			
		}
		
	}
	//TIdVCardMailingLabelItem
	///Description:
	///This class is an item for the MailingLabelItem item and the corresponding list
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardMailingLabelItem : TCollectionItem
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class MailingLabelItemMeta : TCollectionItem.MetaTCollectionItem
		{
			//Instance Initializer
			public MailingLabelItemMeta() : base()
			{
				// Mailing label item metaclass with the collection item metaclass as parent.
				FInstanceTypeHandle = typeof(TIdVCardMailingLabelItem).TypeHandle;
				FClassParent = Elrevia.Vcl.TCollectionItem.MetaTCollectionItem.Instance;
			}
			//Static Initializer
			static MailingLabelItemMeta()
			{
				Instance = new TIdVCardMailingLabelItem.MailingLabelItemMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardMailingLabelItem).TypeHandle);
			}
			/// <summary>
			/// Creates a TIdVCardMailingLabelItem for the given collection.
			/// </summary>
			public override Object Create(TCollection Collection)
			{
				Object c;
				c = new TIdVCardMailingLabelItem(Collection);
				return c;
			}
			
		}
		
	}
	//TIdVCardMailingLabels
	///Description:
	///	TIdVCardMailingLabels is the corresponding List of TIdVCardMailingLabelItem
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardMailingLabels : TOwnedCollection
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class MailingLabelsMeta : TOwnedCollection.MetaTOwnedCollection
		{
			//Instance Initializer
			public MailingLabelsMeta() : base()
			{
				// Mailing label list metaclass, chained to the owned collection metaclass.
				FInstanceTypeHandle = typeof(TIdVCardMailingLabels).TypeHandle;
				FClassParent = Elrevia.Vcl.TOwnedCollection.MetaTOwnedCollection.Instance;
			}
			//Static Initializer
			static MailingLabelsMeta()
			{
				Instance = new TIdVCardMailingLabels.MailingLabelsMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardMailingLabels).TypeHandle);
			}
			/// <summary>
			/// Passes the owner through to a new TIdVCardMailingLabels.
			/// </summary>
			public override Object Create(MarshalByRefObject AOwner)
			{
				Object c;
				c = new TIdVCardMailingLabels(AOwner);
				return c;
			}
			
		}
		
	}
	//TIdVCardEMailItem
	/// <remarks>
	/// Description:
	/// This class is an item for the EMailItem item and the corresponding list
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardEMailItem : TCollectionItem
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class EMailItemMeta : TCollectionItem.MetaTCollectionItem
		{
			//Instance Initializer
			public EMailItemMeta() : base()
			{
				// E-mail item metaclass with the collection item metaclass as parent.
				FInstanceTypeHandle = typeof(TIdVCardEMailItem).TypeHandle;
				FClassParent = Elrevia.Vcl.TCollectionItem.MetaTCollectionItem.Instance;
			}
			//Static Initializer
			static EMailItemMeta()
			{
				Instance = new TIdVCardEMailItem.EMailItemMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardEMailItem).TypeHandle);
			}
			/// <summary>
			/// Creates a TIdVCardEMailItem for the given collection.
			/// </summary>
			public override Object Create(TCollection Collection)
			{
				Object c;
				c = new TIdVCardEMailItem(Collection);
				return c;
			}
			
		}
		
	}
	//TIdVCardEMailAddresses
	///Description:
	///TIdVCardEMailAddresses is the corresponding List of TIdVCardEMailItem
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCardEMailAddresses : TOwnedCollection
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class EMailAddressesMeta : TOwnedCollection.MetaTOwnedCollection
		{
			//Instance Initializer
			public EMailAddressesMeta() : base()
			{
				// E-mail address list metaclass, chained to the owned collection metaclass.
				FInstanceTypeHandle = typeof(TIdVCardEMailAddresses).TypeHandle;
				FClassParent = Elrevia.Vcl.TOwnedCollection.MetaTOwnedCollection.Instance;
			}
			//Static Initializer
			static EMailAddressesMeta()
			{
				Instance = new TIdVCardEMailAddresses.EMailAddressesMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCardEMailAddresses).TypeHandle);
			}
			/// <summary>
			/// Passes the owner through to a new TIdVCardEMailAddresses.
			/// </summary>
			public override Object Create(MarshalByRefObject AOwner)
			{
				Object c;
				c = new TIdVCardEMailAddresses(AOwner);
				return c;
			}
			
		}
		
	}
	//TIdVCard
	/// <remarks>
	///Description:
	///TIdVCard == vCard as defined by RFC 2426
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdVCard")]
	public partial class TIdVCard : TIdBaseComponent, IDisposable
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class VCardMeta : TIdBaseComponent.MetaTIdBaseComponent
		{
			//Instance Initializer
			public VCardMeta() : base()
			{
				// The vCard component's chain continues through TIdBaseComponent's metaclass, not
				// the collection metaclasses.
				FInstanceTypeHandle = typeof(TIdVCard).TypeHandle;
				FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
			}
			//Static Initializer
			static VCardMeta()
			{
				Instance = new TIdVCard.VCardMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdVCard).TypeHandle);
			}
			/// <summary>
			/// Component metaclasses offer two factories; this one calls the parameterless
			/// constructor, so the new TIdVCard gets no owner.
			/// </summary>
			public override Object Create()
			{
				Object c;
				c = new TIdVCard();
				return c;
			}
			/// <summary>
			/// This overload forwards a System.ComponentModel Component as the owner; the choice
			/// between the overloads is made by the caller's argument list.
			/// </summary>
			public override Object Create(Component AOwner)
			{
				Object c;
				c = new TIdVCard(AOwner);
				return c;
			}
			
		}
		
	}
}

namespace IdWhoIsServer
{
	using Elrevia.Delphi.RTLConsts;
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.CodeDom.Compiler;
	using Microsoft.CSharp;
	using Elrevia.Delphi.Compress;
	using Elrevia.Delphi.Common;
	using Elrevia.Delphi.Exception;
	using Elrevia.Delphi.Interface;
	using Elrevia.Delphi.LZ32;
	using Elrevia.Delphi.Math;
	using Elrevia.Delphi.RegularExpressions;
	using Elrevia.Delphi.SysConst;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Strings;
	using Elrevia.Delphi.Consts;
	using Elrevia.Delphi.Registry;
	using Elrevia.Delphi.System;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.Unsafe;
	using Elrevia.Delphi.DataModule;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using IdException;
	using IdGlobal;
	using IdResourceStrings;
	using IdStack;
	using IdTCPServer;

	/// <remarks>
	/// TIdWhoIsServer = class(TIdTCPServer)
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdWhoIsServer")]
	public partial class TIdWhoIsServer : TIdTCPServer
	{
		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public partial class WhoIsServerMeta : TIdTCPServer.MetaTIdTCPServer
		{
			//Instance Initializer
			public WhoIsServerMeta() : base()
			{
				// Whois server metaclass, chained to the TCP server metaclass.
				FInstanceTypeHandle = typeof(TIdWhoIsServer).TypeHandle;
				FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
			}
			//Static Initializer
			static WhoIsServerMeta()
			{
				Instance = new TIdWhoIsServer.WhoIsServerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdWhoIsServer).TypeHandle);
			}
			/// <summary>
			/// Builds an unowned TIdWhoIsServer.
			/// </summary>
			public override Object Create()
			{
				Object c;
				c = new TIdWhoIsServer();
				return c;
			}
			/// <summary>
			/// Builds a TIdWhoIsServer with the given component as owner.
			/// </summary>
			public override Object Create(Component AOwner)
			{
				Object c;
				c = new TIdWhoIsServer(AOwner);
				return c;
			}
			
		}
		
	}
}

namespace IdWhois
{
	using IdResourceStringsProtocols;
	using System;
	using Microsoft.CSharp;
	using System.CodeDom.Compiler;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi.Math;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Strings;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Delphi.Unsafe;
	using Elrevia.Vcl;
	using IdException;
	using IdGlobal;
	using IdTCPClient;

	/// <remarks>
	/// Used to perform Whois and Nicname lookups.
	/// </remarks>
	[Elrevia.Delphi.TUnitName("IdWhois")]
	public partial class TIdWhois : TIdTCPClientCustom
	{
		[CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
		public partial class WhoisMeta : TIdTCPClientCustom.MetaTIdTCPClientCustom
		{
			//Instance Initializer
			public WhoisMeta() : base()
			{
				// Whois client metaclass, chained to the custom TCP client metaclass rather than
				// to a server one.
				FInstanceTypeHandle = typeof(TIdWhois).TypeHandle;
				FClassParent = IdTCPClient.TIdTCPClientCustom.MetaTIdTCPClientCustom.Instance;
			}
			//Static Initializer
			static WhoisMeta()
			{
				Instance = new TIdWhois.WhoisMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdWhois).TypeHandle);
			}
			/// <summary>
			/// Builds an unowned TIdWhois.
			/// </summary>
			public override Object Create()
			{
				Object c;
				c = new TIdWhois();
				return c;
			}
			/// <summary>
			/// Fully qualifies the Component type, then passes the owner to the TIdWhois
			/// constructor.
			/// </summary>
			public override Object Create(System.ComponentModel.Component AOwner)
			{
				Object c;
				c = new TIdWhois(AOwner);
				return c;
			}
			
		}
		
	}
}
