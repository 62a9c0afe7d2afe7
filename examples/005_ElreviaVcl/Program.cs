using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

/// <summary>An application server module: the providers its connections export.</summary>
public class ExampleModule : TComponent
{
	public ExampleModule() : base(null)
	{
		new TDataSetProvider(this) { Name = "Orders" };
		new TDataSetProvider(this) { Name = "Customers" };
		new TDataSetProvider(this) { Name = "Internal", Exported = false };
	}
}

/// <summary>The same module served as a COM application server (CLSID and ProgID below).</summary>
[ComVisible(true), Guid("2F1E0C3A-5B7D-4C21-9E1A-6A0D3C8B4F77"), ProgId("Example005.AppServer")]
public class ExampleAppServer : TLocalConnection
{
	public ExampleAppServer() : base(new ExampleModule()) { }
}

// Lists the provider names through a local connection, through a COM and a DCOM connection (reaching the
// in-process server above by ProgID), and the registered application servers.
static class Program
{
	static void Show(string Title, TCustomRemoteServer Connection)
	{
		Console.Write(Title + ":");
		Connection.GetProviderNames(S => Console.Write(" " + S));
		Console.WriteLine();
	}

	static int Main()
	{
		TLocalConnection Local = new TLocalConnection(new ExampleModule());
		Show("Local connection", Local);

		TCOMConnection COM = new TCOMConnection(null);
		COM.ServerName = "Example005.AppServer";
		Show("COM connection to " + COM.ServerName + " " + COM.ServerGUID, COM);

		TDCOMConnection DCOM = new TDCOMConnection(null);
		DCOM.ComputerName = "localhost";
		DCOM.ServerGUID = "2F1E0C3A-5B7D-4C21-9E1A-6A0D3C8B4F77";
		Show("DCOM connection to " + DCOM.ServerName + " on " + DCOM.ComputerName, DCOM);

		TStringList Servers = new TStringList();
		Elrevia.Vcl.Units.MConnect.GetMIDASAppServerList(Servers, "");
		Console.WriteLine("Registered application servers: " + Servers.CommaText);
		return 0;
	}
}
