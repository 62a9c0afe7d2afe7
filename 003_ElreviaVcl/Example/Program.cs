// dbExpress example: connects to PostgreSQL (host from argument 1, default 127.0.0.1), creates a table, inserts with
// parameters, reads the rows back, runs a committed and a rolled-back transaction, and lists tables and fields.
using System;
using Elrevia.Data;
using Elrevia.Vcl;

static class Program
{
	static int Main(string[] Args)
	{
		TSQLConnection Conn = new TSQLConnection(null);
		Conn.DriverName = "PostgreSQL";
		Conn.LoginPrompt = false;
		Conn.Params.Add("HostName=" + (Args.Length > 0 ? Args[0] : "127.0.0.1"));
		Conn.Params.Add("Database=enterprise_db");
		Conn.Params.Add("User_Name=enterprise");
		Conn.Params.Add("Password=enterprise");
		Conn.Params.Add("SchemaOverride=%.public");
		Conn.Connected = true;
		Console.WriteLine("connected: " + Conn.Connected);
		Conn.ExecuteDirect("drop table if exists example_dbx");
		Conn.ExecuteDirect("create table example_dbx (id integer primary key, name varchar(30))");
		TParams P = new TParams();
		P.CreateParam(TFieldType.ftInteger, "id", TParamType.ptInput);
		P.CreateParam(TFieldType.ftString, "name", TParamType.ptInput);
		foreach (string Name in new[] { "alpha", "beta" })
		{
			P.get_Items(0).AsInteger = Name.Length;
			P.get_Items(1).AsString = Name;
			Console.WriteLine("inserted: " + Conn.Execute("insert into example_dbx values (:id, :name)", P));
		}
		TDBXTransaction T = Conn.BeginTransaction();
		Conn.ExecuteDirect("insert into example_dbx values (10, 'committed')");
		Conn.CommitFreeAndNil(ref T);
		T = Conn.BeginTransaction();
		Conn.ExecuteDirect("insert into example_dbx values (11, 'rolled back')");
		Conn.RollbackFreeAndNil(ref T);
		TSQLQuery Q = new TSQLQuery(null);
		Q.SQLConnection = Conn;
		Q.SQL.Text = "select id, name from example_dbx order by id";
		Q.Open();
		while (!Q.Eof)
		{
			Console.WriteLine("row: " + Q.FieldByName("id").AsInteger + " " + Q.FieldByName("name").AsString);
			Q.Next();
		}
		Q.Free();
		TStringList L = new TStringList();
		Conn.GetTableNames(L, false);
		Console.WriteLine("tables: " + L.CommaText);
		Conn.GetFieldNames("example_dbx", L);
		Console.WriteLine("fields: " + L.CommaText);
		Conn.Free();
		return 0;
	}
}
