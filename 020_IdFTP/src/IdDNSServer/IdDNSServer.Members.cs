// Replacement of the missing rest of the Indy unit IdDNSServer: the constructors and class-reference instances the class references above call.
namespace IdDNSServer
{
	partial class TIdDNS_UDPServer
	{
		public TIdDNS_UDPServer() { }
		public TIdDNS_UDPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDNS_UDPServer
		{
			public static MetaTIdDNS_UDPServer Instance;
		}
	}

	partial class TIdDNS_ProcessThread
	{
		public TIdDNS_ProcessThread(bool ACreateSuspended, string Data, int DataSize, IdSocketHandle.TIdSocketHandle MainBinding, IdSocketHandle.TIdSocketHandle Binding, TIdDNS_UDPServer Server) : base(ACreateSuspended, true, "") { }
		public TIdDNS_ProcessThread(bool ACreateSuspended, bool ALoop, string AName) : base(ACreateSuspended, ALoop, AName) { }

		partial class MetaTIdDNS_ProcessThread
		{
			public static MetaTIdDNS_ProcessThread Instance;
		}
	}

	partial class TIdDNSMap
	{
		public TIdDNSMap(TIdDNS_UDPServer Server) { }

		public void Dispose() { Clear(); }

		partial class MetaTIdDNSMap
		{
			public static MetaTIdDNSMap Instance;
		}
	}

	partial class TIdMWayTreeNode
	{
		public TIdMWayTreeNode(TIdMWayTreeNode.MetaTIdMWayTreeNode NodeClass) { }

		public virtual void Dispose() { }

		partial class MetaTIdMWayTreeNode
		{
			public static MetaTIdMWayTreeNode Instance;
		}
	}

	partial class TIdDNTreeNode
	{
		public TIdDNTreeNode(TIdDNTreeNode ParentNode) : base(TIdDNTreeNode.MetaTIdDNTreeNode.Instance) { }

		partial class MetaTIdDNTreeNode
		{
			public static MetaTIdDNTreeNode Instance;
		}
	}

	partial class TIdDNS_TCPServer
	{
		public TIdDNS_TCPServer() { }
		public TIdDNS_TCPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDNS_TCPServer
		{
			public static MetaTIdDNS_TCPServer Instance;
		}
	}

	partial class TIdDNSServer
	{
		public TIdDNSServer() { }
		public TIdDNSServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		partial class MetaTIdDNSServer
		{
			public static MetaTIdDNSServer Instance;
		}
	}
}
