// ADO example: connects to PostgreSQL (host from argument 1, default 127.0.0.1), creates a table, inserts with
// parameters through TADOCommand, reads the rows back, runs a committed and a rolled-back transaction, and lists
// tables and fields.
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

static class Program
{
	static int Main(string[] Args)
	{
		Elrevia.AdoDb.AdoServer.Register();
		TADOConnection Conn = new TADOConnection(null);
		Conn.LoginPrompt = false;
		Conn.ConnectionString = "Provider=PostgreSQL;Data Source=" + (Args.Length > 0 ? Args[0] : "127.0.0.1") +
			";Initial Catalog=enterprise_db;User ID=enterprise;Password=enterprise";
		Conn.Connected = true;
		Console.WriteLine("connected: " + Conn.Connected);
		int N = 0;
		Conn.Execute("drop table if exists example_ado", ref N);
		Conn.Execute("create table example_ado (id integer primary key, name varchar(30))", ref N);
		TADOCommand Cmd = new TADOCommand(null);
		Cmd.Connection = Conn;
		Cmd.CommandText = "insert into example_ado values (?, ?)";
		TParameter Id = Cmd.Parameters.CreateParameter("id", TFieldType.ftInteger, TParameterDirection.pdInput, 0, null);
		TParameter Name = Cmd.Parameters.CreateParameter("name", TFieldType.ftWideString, TParameterDirection.pdInput, 30, null);
		foreach (string S in new[] { "alpha", "beta" })
		{
			Id.Value = S.Length;
			Name.Value = S;
			Cmd.Execute(out N);
			Console.WriteLine("inserted: " + N);
		}
		Conn.BeginTrans();
		Conn.Execute("insert into example_ado values (10, 'committed')", ref N);
		Conn.CommitTrans();
		Conn.BeginTrans();
		Conn.Execute("insert into example_ado values (11, 'rolled back')", ref N);
		Conn.RollbackTrans();
		_Recordset R = Conn.Execute("select id, name from example_ado order by id");
		while (!R.EOF)
		{
			Console.WriteLine("row: " + ADODB.OleVarToStr(R.Fields["id"].Value) + " " + ADODB.OleVarToStr(R.Fields["name"].Value));
			R.MoveNext();
		}
		TStringList L = new TStringList();
		Conn.GetTableNames(L, false);
		Console.WriteLine("tables: " + L.CommaText);
		Conn.GetFieldNames("example_ado", L);
		Console.WriteLine("fields: " + L.CommaText);
		Conn.Free();
		return 0;
	}
}
