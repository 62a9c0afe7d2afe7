using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

/// <summary>An application server module: the providers its connections export. "Orders" serves the rows of a
/// dbExpress query (003's TSQLQuery) over the PostgreSQL table example_005.</summary>
public class ExampleModule : TComponent
{
	/// <summary>The PostgreSQL host (argument 1 of the program, default 127.0.0.1).</summary>
	public static string HostName = "127.0.0.1";
	public TSQLConnection Connection;

	public ExampleModule() : base(null)
	{
		Connection = new TSQLConnection(this);
		Connection.DriverName = "PostgreSQL";
		Connection.LoginPrompt = false;
		Connection.Params.Add("HostName=" + HostName);
		Connection.Params.Add("Database=enterprise_db");
		Connection.Params.Add("User_Name=enterprise");
		Connection.Params.Add("Password=enterprise");
		Connection.Params.Add("SchemaOverride=%.public");
		TSQLQuery Orders = new TSQLQuery(this);
		Orders.SQLConnection = Connection;
		Orders.SQL.Text = "select id, item, amount from example_005 order by id";
		new TDataSetProvider(this) { Name = "Orders", DataSet = Orders };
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
// in-process server above by ProgID), and the registered application servers; reads the "Orders" records through
// the local connection and the COM connection.
static class Program
{
	static void Show(string Title, TCustomRemoteServer Connection)
	{
		Console.Write(Title + ":");
		Connection.GetProviderNames(S => Console.Write(" " + S));
		Console.WriteLine();
	}

	static void ShowRecords(string Title, IAppServer AppServer)
	{
		int RecsOut;
		object Params = null, OwnerData = null;
		object Data = AppServer.AS_GetRecords("Orders", -1, out RecsOut, 0, "", ref Params, ref OwnerData);
		Console.WriteLine(Title + ": " + RecsOut + " records: " + Data);
	}

	static int Main(string[] Args)
	{
		if (Args.Length > 0)
			ExampleModule.HostName = Args[0];
		ExampleModule Module = new ExampleModule();
		Module.Connection.ExecuteDirect("drop table if exists example_005");
		Module.Connection.ExecuteDirect("create table example_005 (id integer primary key, item varchar(30), amount integer)");
		TParams P = new TParams();
		P.CreateParam(TFieldType.ftInteger, "id", TParamType.ptInput);
		P.CreateParam(TFieldType.ftString, "item", TParamType.ptInput);
		P.CreateParam(TFieldType.ftInteger, "amount", TParamType.ptInput);
		string[] Items = { "chairs", "tables" };
		int[] Amounts = { 4, 1 };
		for (int i = 0; i < Items.Length; i++)
		{
			P.get_Items(0).AsInteger = i + 1;
			P.get_Items(1).AsString = Items[i];
			P.get_Items(2).AsInteger = Amounts[i];
			Module.Connection.Execute("insert into example_005 values (:id, :item, :amount)", P);
		}

		TLocalConnection Local = new TLocalConnection(Module);
		Show("Local connection", Local);
		ShowRecords("Local connection, AppServer.AS_GetRecords", Local.AppServer);
		Console.WriteLine("Local connection, Providers[Orders].Data: " + Local["Orders"].Data);

		TCOMConnection COM = new TCOMConnection(null);
		COM.ServerName = "Example005.AppServer";
		Show("COM connection to " + COM.ServerName + " " + COM.ServerGUID, COM);
		ShowRecords("COM connection, AppServer.AS_GetRecords", COM.AppServer);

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
