// Replacement of the Indy 10 core component classes (IdComponent, IdTCPConnection, IdTCPClient, IdUDPBase,
// IdUDPClient, IdUDPServer, IdCustomTCPServer, IdTCPServer, IdCmdTCPServer, IdMappedPortTCP, IdIOHandler,
// IdIOHandlerStream, IdIntercept, IdLogBase, IdCoder, IdCoder3to4, IdMessageCoder, IdSASLUserPass, IdContainers,
// IdHash) with their class references: the constructors the protocol units call.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using IdBaseComponent;

namespace IdComponent
{
	[TUnitName("IdComponent")]
	public partial class TIdComponent : IdBaseComponent.TIdBaseComponent
	{
		public TIdComponent() { }
		public TIdComponent(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdComponent : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static new MetaTIdComponent Instance;

			public MetaTIdComponent()
			{
				FInstanceTypeHandle = typeof(TIdComponent).TypeHandle;
				FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
			}

			static MetaTIdComponent()
			{
				Instance = new TIdComponent.MetaTIdComponent();
				RuntimeHelpers.RunClassConstructor(typeof(TIdComponent).TypeHandle);
			}
		}
	}
}

namespace IdTCPConnection
{
	[TUnitName("IdTCPConnection")]
	public partial class TIdTCPConnection : IdComponent.TIdComponent
	{
		public TIdTCPConnection() { }
		public TIdTCPConnection(Component AOwner) : base(AOwner) { }
	}
}

namespace IdTCPClient
{
	[TUnitName("IdTCPClient")]
	public partial class TIdTCPClientCustom : IdTCPConnection.TIdTCPConnection
	{
		public TIdTCPClientCustom() { }
		public TIdTCPClientCustom(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdTCPClientCustom : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static new MetaTIdTCPClientCustom Instance;

			public MetaTIdTCPClientCustom()
			{
				FInstanceTypeHandle = typeof(TIdTCPClientCustom).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdTCPClientCustom()
			{
				Instance = new TIdTCPClientCustom.MetaTIdTCPClientCustom();
				RuntimeHelpers.RunClassConstructor(typeof(TIdTCPClientCustom).TypeHandle);
			}
		}
	}
}

namespace IdUDPBase
{
	[TUnitName("IdUDPBase")]
	public partial class TIdUDPBase : IdComponent.TIdComponent
	{
		public TIdUDPBase() { }
		public TIdUDPBase(Component AOwner) : base(AOwner) { }
	}
}

namespace IdUDPClient
{
	[TUnitName("IdUDPClient")]
	public partial class TIdUDPClient : IdUDPBase.TIdUDPBase
	{
		public TIdUDPClient() { }
		public TIdUDPClient(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdUDPClient : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static new MetaTIdUDPClient Instance;

			public MetaTIdUDPClient()
			{
				FInstanceTypeHandle = typeof(TIdUDPClient).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdUDPClient()
			{
				Instance = new TIdUDPClient.MetaTIdUDPClient();
				RuntimeHelpers.RunClassConstructor(typeof(TIdUDPClient).TypeHandle);
			}
		}
	}
}

namespace IdUDPServer
{
	[TUnitName("IdUDPServer")]
	public partial class TIdUDPServer : IdUDPBase.TIdUDPBase
	{
		public TIdUDPServer() { }
		public TIdUDPServer(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdUDPServer : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static new MetaTIdUDPServer Instance;

			public MetaTIdUDPServer()
			{
				FInstanceTypeHandle = typeof(TIdUDPServer).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdUDPServer()
			{
				Instance = new TIdUDPServer.MetaTIdUDPServer();
				RuntimeHelpers.RunClassConstructor(typeof(TIdUDPServer).TypeHandle);
			}
		}
	}
}

namespace IdCustomTCPServer
{
	[TUnitName("IdCustomTCPServer")]
	public partial class TIdCustomTCPServer : IdComponent.TIdComponent
	{
		public TIdCustomTCPServer() { }
		public TIdCustomTCPServer(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdCustomTCPServer : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static new MetaTIdCustomTCPServer Instance;

			public MetaTIdCustomTCPServer()
			{
				FInstanceTypeHandle = typeof(TIdCustomTCPServer).TypeHandle;
				FClassParent = IdComponent.TIdComponent.MetaTIdComponent.Instance;
			}

			static MetaTIdCustomTCPServer()
			{
				Instance = new TIdCustomTCPServer.MetaTIdCustomTCPServer();
				RuntimeHelpers.RunClassConstructor(typeof(TIdCustomTCPServer).TypeHandle);
			}
		}
	}
}

namespace IdTCPServer
{
	[TUnitName("IdTCPServer")]
	public partial class TIdTCPServer : IdCustomTCPServer.TIdCustomTCPServer
	{
		public TIdTCPServer() { }
		public TIdTCPServer(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdTCPServer : IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer
		{
			public static new MetaTIdTCPServer Instance;

			public MetaTIdTCPServer()
			{
				FInstanceTypeHandle = typeof(TIdTCPServer).TypeHandle;
				FClassParent = IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer.Instance;
			}

			static MetaTIdTCPServer()
			{
				Instance = new TIdTCPServer.MetaTIdTCPServer();
				RuntimeHelpers.RunClassConstructor(typeof(TIdTCPServer).TypeHandle);
			}
		}
	}
}

namespace IdCmdTCPServer
{
	[TUnitName("IdCmdTCPServer")]
	public partial class TIdCmdTCPServer : IdTCPServer.TIdTCPServer
	{
		public TIdCmdTCPServer() { }
		public TIdCmdTCPServer(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdCmdTCPServer : IdTCPServer.TIdTCPServer.MetaTIdTCPServer
		{
			public static new MetaTIdCmdTCPServer Instance;

			public MetaTIdCmdTCPServer()
			{
				FInstanceTypeHandle = typeof(TIdCmdTCPServer).TypeHandle;
				FClassParent = IdTCPServer.TIdTCPServer.MetaTIdTCPServer.Instance;
			}

			static MetaTIdCmdTCPServer()
			{
				Instance = new TIdCmdTCPServer.MetaTIdCmdTCPServer();
				RuntimeHelpers.RunClassConstructor(typeof(TIdCmdTCPServer).TypeHandle);
			}
		}
	}
}

namespace IdMappedPortTCP
{
	[TUnitName("IdMappedPortTCP")]
	public partial class TIdMappedPortTCP : IdCustomTCPServer.TIdCustomTCPServer
	{
		public TIdMappedPortTCP() { }
		public TIdMappedPortTCP(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMappedPortTCP : IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer
		{
			public static MetaTIdMappedPortTCP Instance;

			public MetaTIdMappedPortTCP()
			{
				FInstanceTypeHandle = typeof(TIdMappedPortTCP).TypeHandle;
				FClassParent = IdCustomTCPServer.TIdCustomTCPServer.MetaTIdCustomTCPServer.Instance;
			}

			static MetaTIdMappedPortTCP()
			{
				Instance = new TIdMappedPortTCP.MetaTIdMappedPortTCP();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMappedPortTCP).TypeHandle);
			}
		}
	}
}

namespace IdIOHandler
{
	[TUnitName("IdIOHandler")]
	public partial class TIdIOHandler : IdComponent.TIdComponent
	{
		public TIdIOHandler() { }
		public TIdIOHandler(Component AOwner) : base(AOwner) { }
	}
}

namespace IdIOHandlerStream
{
	[TUnitName("IdIOHandlerStream")]
	public partial class TIdIOHandlerStream : IdIOHandler.TIdIOHandler
	{
		public TIdIOHandlerStream() { }
		public TIdIOHandlerStream(Component AOwner) : base(AOwner) { }
		public TIdIOHandlerStream(Component AOwner, TStream AReceiveStream, TStream ASendStream) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdIOHandlerStream : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static new MetaTIdIOHandlerStream Instance;

			public MetaTIdIOHandlerStream()
			{
				FInstanceTypeHandle = typeof(TIdIOHandlerStream).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdIOHandlerStream()
			{
				Instance = new TIdIOHandlerStream.MetaTIdIOHandlerStream();
				RuntimeHelpers.RunClassConstructor(typeof(TIdIOHandlerStream).TypeHandle);
			}

			//constructor Create(AOwner: TComponent; AReceiveStream: TStream; ASendStream: TStream = nil);
			public virtual object Create(Component AOwner, TStream AReceiveStream, [DefaultParameterValue(null)] TStream ASendStream)
			{
				return IdClassFactory.Create(this, AOwner, AReceiveStream, ASendStream);
			}
		}
	}
}

namespace IdIntercept
{
	[TUnitName("IdIntercept")]
	public partial class TIdConnectionIntercept : IdBaseComponent.TIdBaseComponent
	{
		public TIdConnectionIntercept() { }
		public TIdConnectionIntercept(Component AOwner) : base(AOwner) { }
	}

	[TUnitName("IdIntercept")]
	public partial class TIdServerIntercept : IdBaseComponent.TIdBaseComponent
	{
		public TIdServerIntercept() { }
		public TIdServerIntercept(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdServerIntercept : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static new MetaTIdServerIntercept Instance;

			public MetaTIdServerIntercept()
			{
				FInstanceTypeHandle = typeof(TIdServerIntercept).TypeHandle;
				FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
			}

			static MetaTIdServerIntercept()
			{
				Instance = new TIdServerIntercept.MetaTIdServerIntercept();
				RuntimeHelpers.RunClassConstructor(typeof(TIdServerIntercept).TypeHandle);
			}
		}
	}
}

namespace IdLogBase
{
	[TUnitName("IdLogBase")]
	public partial class TIdLogBase : IdIntercept.TIdConnectionIntercept
	{
		public TIdLogBase() { }
		public TIdLogBase(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdLogBase : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static new MetaTIdLogBase Instance;

			public MetaTIdLogBase()
			{
				FInstanceTypeHandle = typeof(TIdLogBase).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdLogBase()
			{
				Instance = new TIdLogBase.MetaTIdLogBase();
				RuntimeHelpers.RunClassConstructor(typeof(TIdLogBase).TypeHandle);
			}
		}
	}
}

namespace IdCoder
{
	[TUnitName("IdCoder")]
	public partial class TIdDecoder : IdBaseComponent.TIdBaseComponent
	{
		public TIdDecoder() { }
		public TIdDecoder(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdDecoder : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static MetaTIdDecoder Instance;

			public MetaTIdDecoder()
			{
				FInstanceTypeHandle = typeof(TIdDecoder).TypeHandle;
				FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
			}

			static MetaTIdDecoder()
			{
				Instance = new TIdDecoder.MetaTIdDecoder();
				RuntimeHelpers.RunClassConstructor(typeof(TIdDecoder).TypeHandle);
			}
		}
	}

	[TUnitName("IdCoder")]
	public partial class TIdEncoder : IdBaseComponent.TIdBaseComponent
	{
		public TIdEncoder() { }
		public TIdEncoder(Component AOwner) : base(AOwner) { }
	}
}

namespace IdCoder3to4
{
	[TUnitName("IdCoder3to4")]
	public partial class TIdDecoder4to3 : IdCoder.TIdDecoder
	{
		public TIdDecoder4to3() { }
		public TIdDecoder4to3(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdDecoder4to3 : IdCoder.TIdDecoder.MetaTIdDecoder
		{
			public static MetaTIdDecoder4to3 Instance;

			public MetaTIdDecoder4to3()
			{
				FInstanceTypeHandle = typeof(TIdDecoder4to3).TypeHandle;
				FClassParent = IdCoder.TIdDecoder.MetaTIdDecoder.Instance;
			}

			static MetaTIdDecoder4to3()
			{
				Instance = new TIdDecoder4to3.MetaTIdDecoder4to3();
				RuntimeHelpers.RunClassConstructor(typeof(TIdDecoder4to3).TypeHandle);
			}
		}
	}

	[TUnitName("IdCoder3to4")]
	public partial class TIdEncoder3to4 : IdCoder.TIdEncoder
	{
		public TIdEncoder3to4() { }
		public TIdEncoder3to4(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdEncoder3to4 : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static MetaTIdEncoder3to4 Instance;

			public MetaTIdEncoder3to4()
			{
				FInstanceTypeHandle = typeof(TIdEncoder3to4).TypeHandle;
				FClassParent = null;
			}

			static MetaTIdEncoder3to4()
			{
				Instance = new TIdEncoder3to4.MetaTIdEncoder3to4();
				RuntimeHelpers.RunClassConstructor(typeof(TIdEncoder3to4).TypeHandle);
			}
		}
	}
}

namespace IdMessageCoder
{
	[TUnitName("IdMessageCoder")]
	public partial class TIdMessageDecoder : IdComponent.TIdComponent
	{
		public TIdMessageDecoder() { }
		public TIdMessageDecoder(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMessageDecoder : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static MetaTIdMessageDecoder Instance;

			public MetaTIdMessageDecoder()
			{
				FInstanceTypeHandle = typeof(TIdMessageDecoder).TypeHandle;
				FClassParent = IdComponent.TIdComponent.MetaTIdComponent.Instance;
			}

			static MetaTIdMessageDecoder()
			{
				Instance = new TIdMessageDecoder.MetaTIdMessageDecoder();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoder).TypeHandle);
			}
		}
	}

	[TUnitName("IdMessageCoder")]
	public partial class TIdMessageEncoder : IdComponent.TIdComponent
	{
		public TIdMessageEncoder() { }
		public TIdMessageEncoder(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMessageEncoder : IdComponent.TIdComponent.MetaTIdComponent
		{
			public static MetaTIdMessageEncoder Instance;

			public MetaTIdMessageEncoder()
			{
				FInstanceTypeHandle = typeof(TIdMessageEncoder).TypeHandle;
				FClassParent = IdComponent.TIdComponent.MetaTIdComponent.Instance;
			}

			static MetaTIdMessageEncoder()
			{
				Instance = new TIdMessageEncoder.MetaTIdMessageEncoder();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMessageEncoder).TypeHandle);
			}
		}
	}

	[TUnitName("IdMessageCoder")]
	public partial class TIdMessageDecoderInfo : object
	{
		public TIdMessageDecoderInfo() { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMessageDecoderInfo : ObjectClassRef
		{
			public static MetaTIdMessageDecoderInfo Instance;

			public MetaTIdMessageDecoderInfo()
			{
				FInstanceTypeHandle = typeof(TIdMessageDecoderInfo).TypeHandle;
			}

			static MetaTIdMessageDecoderInfo()
			{
				Instance = new TIdMessageDecoderInfo.MetaTIdMessageDecoderInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMessageDecoderInfo).TypeHandle);
			}
		}
	}

	[TUnitName("IdMessageCoder")]
	public partial class TIdMessageEncoderInfo : object
	{
		public TIdMessageEncoderInfo() { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdMessageEncoderInfo : ObjectClassRef
		{
			public static MetaTIdMessageEncoderInfo Instance;

			public MetaTIdMessageEncoderInfo()
			{
				FInstanceTypeHandle = typeof(TIdMessageEncoderInfo).TypeHandle;
			}

			static MetaTIdMessageEncoderInfo()
			{
				Instance = new TIdMessageEncoderInfo.MetaTIdMessageEncoderInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TIdMessageEncoderInfo).TypeHandle);
			}
		}
	}
}

namespace IdSASLUserPass
{
	[TUnitName("IdSASLUserPass")]
	public partial class TIdSASLUserPass : IdSASL.TIdSASL
	{
		public TIdSASLUserPass() { }
		public TIdSASLUserPass(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdSASLUserPass : IdSASL.TIdSASL.MetaTIdSASL
		{
			public static MetaTIdSASLUserPass Instance;

			public MetaTIdSASLUserPass()
			{
				FInstanceTypeHandle = typeof(TIdSASLUserPass).TypeHandle;
				FClassParent = IdSASL.TIdSASL.MetaTIdSASL.Instance;
			}

			static MetaTIdSASLUserPass()
			{
				Instance = new TIdSASLUserPass.MetaTIdSASLUserPass();
				RuntimeHelpers.RunClassConstructor(typeof(TIdSASLUserPass).TypeHandle);
			}
		}
	}
}

namespace IdContainers
{
	[TUnitName("IdContainers")]
	public partial class TIdObjectList : Elrevia.Vcl.TObjectList
	{
		public TIdObjectList() { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdObjectList : ObjectClassRef
		{
			public static MetaTIdObjectList Instance;

			public MetaTIdObjectList()
			{
				FInstanceTypeHandle = typeof(TIdObjectList).TypeHandle;
			}

			static MetaTIdObjectList()
			{
				Instance = new TIdObjectList.MetaTIdObjectList();
				RuntimeHelpers.RunClassConstructor(typeof(TIdObjectList).TypeHandle);
			}
		}
	}
}

namespace IdHash
{
	[TUnitName("IdHash")]
	public partial class TIdHash : object
	{
	}

	[TUnitName("IdHash")]
	public partial class TIdHash160 : IdHash.TIdHash
	{
		public TIdHash160() { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdHash160 : ObjectClassRef
		{
			public static MetaTIdHash160 Instance;

			public MetaTIdHash160()
			{
				FInstanceTypeHandle = typeof(TIdHash160).TypeHandle;
			}

			static MetaTIdHash160()
			{
				Instance = new TIdHash160.MetaTIdHash160();
				RuntimeHelpers.RunClassConstructor(typeof(TIdHash160).TypeHandle);
			}
		}
	}
}
