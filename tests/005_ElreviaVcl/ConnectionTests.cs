using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Xunit;

namespace Tests005
{
	/// <summary>An application server module: two exported providers and one that is not.</summary>
	public class ServerModule : TComponent
	{
		public ServerModule() : base(null)
		{
			new TDataSetProvider(this) { Name = "Orders" };
			new TDataSetProvider(this) { Name = "Customers" };
			new TDataSetProvider(this) { Name = "Internal", Exported = false };
		}
	}

	/// <summary>An in-process COM application server: a local connection over a server module.</summary>
	[ComVisible(true), Guid("6B0E4C57-0D2B-4E53-9A3E-3C1E0B7A5D11"), ProgId("Tests005.AppServer")]
	public class AppServer : TLocalConnection
	{
		public AppServer() : base(new ServerModule()) { }
	}

	public class ConnectionTests
	{
		static List<string> Names(TCustomRemoteServer Connection)
		{
			List<string> Result = new List<string>();
			Connection.GetProviderNames(Result.Add);
			return Result;
		}

		[Fact]
		public void LocalConnectionServesTheExportedProvidersOfItsOwner()
		{
			ServerModule Module = new ServerModule();
			TLocalConnection Connection = new TLocalConnection(Module);
			Assert.Equal(new[] { "Customers", "Orders" }, Names(Connection));
			Assert.Equal("Orders", Connection["orders"].Name);
			Assert.Null(Connection["Internal"]);
			Assert.Contains("Nothing", Assert.ThrowsAny<Exception>(() => Connection["Nothing"]).Message);
		}

		[Fact]
		public void COMConnectionReachesTheServerNamedByProgID()
		{
			TCOMConnection Connection = new TCOMConnection(null);
			Connection.ServerName = "Tests005.AppServer";
			Assert.Equal("6b0e4c57-0d2b-4e53-9a3e-3c1e0b7a5d11", Connection.ServerGUID);
			Assert.Equal(new[] { "Customers", "Orders" }, Names(Connection));
			Assert.True(Connection.Connected);
			Assert.IsType<AppServer>(Connection.AppServer);
		}

		[Fact]
		public void DCOMConnectionWithUnknownServerFails()
		{
			TDCOMConnection Connection = new TDCOMConnection(null);
			Connection.ComputerName = "localhost";
			Connection.ServerName = "No.Such.Server";
			Assert.ThrowsAny<Exception>(() => Connection.Connected = true);
			Assert.False(Connection.Connected);
		}

		[Fact]
		public void ServerListHoldsTheRegisteredAppServers()
		{
			TStringList List = new TStringList();
			Elrevia.Vcl.Units.MConnect.GetMIDASAppServerList(List, "");
			Assert.True(List.IndexOf("Tests005.AppServer") >= 0);
		}
	}

	public class ServerCollectionTests
	{
		static TServerCollection Servers(params string[] Names)
		{
			TServerCollection C = new TServerCollection(null);
			foreach (string N in Names)
				((TServerItem)C.Add()).ComputerName = N;
			return C;
		}

		[Fact]
		public void NextNameSkipsFailedAndDisabledServers()
		{
			TServerCollection C = Servers("one", "two", "three");
			C[0].HasFailed = true;
			C[1].Enabled = false;
			Assert.Equal("three", C.GetNextName());
			Assert.Equal("three", C.GetBalancedName());
			C[2].HasFailed = true;
			Assert.Throws<EBrokerException>(() => C.GetNextName());
			Assert.Throws<EBrokerException>(() => C.GetBalancedName());
		}
	}
}
