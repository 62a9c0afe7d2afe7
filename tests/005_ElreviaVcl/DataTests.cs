using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Xunit;

namespace Tests005
{
	/// <summary>A server module whose "Items" provider serves a dbExpress query (003) over PostgreSQL.</summary>
	public class DataModule : TComponent
	{
		public TSQLConnection Connection;

		public DataModule() : base(null)
		{
			Connection = new TSQLConnection(this);
			Connection.DriverName = "PostgreSQL";
			Connection.LoginPrompt = false;
			Connection.Params.Add("HostName=127.0.0.1");
			Connection.Params.Add("Database=enterprise_db");
			Connection.Params.Add("User_Name=enterprise");
			Connection.Params.Add("Password=enterprise");
			Connection.Params.Add("SchemaOverride=%.public");
			TSQLQuery Query = new TSQLQuery(this);
			Query.SQLConnection = Connection;
			Query.SQL.Text = "select id, name from test_005_items order by id";
			new TDataSetProvider(this) { Name = "Items", DataSet = Query };
		}
	}

	[ComVisible(true), Guid("0C4B7E21-9D3A-4F6E-8B52-1A7D3E9C6F08"), ProgId("Tests005.DataAppServer")]
	public class DataAppServer : TLocalConnection
	{
		public DataAppServer() : base(new DataModule()) { }
	}

	public class DataTests
	{
		static string Records(IAppServer AppServer, out int RecsOut)
		{
			object Params = null, OwnerData = null;
			return (string)AppServer.AS_GetRecords("Items", -1, out RecsOut, 0, "", ref Params, ref OwnerData);
		}

		[Fact]
		public void LocalAndCOMConnectionsGetTheRecordsOfADataSetProvider()
		{
			DataModule Module = new DataModule();
			Module.Connection.ExecuteDirect("drop table if exists test_005_items");
			Module.Connection.ExecuteDirect("create table test_005_items (id integer primary key, name varchar(20))");
			TParams P = new TParams();
			P.CreateParam(TFieldType.ftInteger, "id", TParamType.ptInput);
			P.CreateParam(TFieldType.ftString, "name", TParamType.ptInput);
			P.get_Items(0).AsInteger = 1;
			P.get_Items(1).AsString = "first";
			Module.Connection.Execute("insert into test_005_items values (:id, :name)", P);
			P.get_Items(0).AsInteger = 2;
			P.get_Items(1).AsString = "second";
			Module.Connection.Execute("insert into test_005_items values (:id, :name)", P);
			string Rows = "<ROWDATA><ROW id=\"1\" name=\"first\"/><ROW id=\"2\" name=\"second\"/></ROWDATA>";
			int RecsOut;

			TLocalConnection Local = new TLocalConnection(Module);
			Assert.Contains(Rows, Records(Local.AppServer, out RecsOut));
			Assert.Equal(2, RecsOut);
			Assert.Contains(Rows, (string)Local["Items"].Data);

			TCOMConnection COM = new TCOMConnection(null);
			COM.ServerName = "Tests005.DataAppServer";
			COM.Connected = true;
			Assert.Contains(Rows, Records(COM.AppServer, out RecsOut));
			Assert.Equal(2, RecsOut);
		}
	}
}
