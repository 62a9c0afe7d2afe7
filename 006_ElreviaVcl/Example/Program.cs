// BDE example: opens a database on PostgreSQL (host from argument 1, default 127.0.0.1), creates a table, inserts
// with parameters through TQuery, reads the rows back, runs a committed and a rolled-back transaction, and lists
// tables and fields.
using System;
using Elrevia.Vcl;

static class Program
{
	static int Main(string[] Args)
	{
		TDatabase Db = new TDatabase(null);
		Db.DatabaseName = "example";
		Db.DriverName = "POSTGRESQL";
		Db.LoginPrompt = false;
		Db.Params.Add("SERVER NAME=" + (Args.Length > 0 ? Args[0] : "127.0.0.1"));
		Db.Params.Add("DATABASE NAME=enterprise_db");
		Db.Params.Add("USER NAME=enterprise");
		Db.Params.Add("PASSWORD=enterprise");
		Db.Open();
		Console.WriteLine("connected: " + Db.Connected);
		Db.Execute("drop table if exists example_bde", null, false, 0);
		Db.Execute("create table example_bde (id integer primary key, name varchar(30))", null, false, 0);
		TQuery Ins = new TQuery(null);
		Ins.DatabaseName = "example";
		Ins.SQL.Text = "insert into example_bde values (:id, :name)";
		foreach (string S in new[] { "alpha", "beta" })
		{
			Ins.ParamByName("id").AsInteger = S.Length;
			Ins.ParamByName("name").AsString = S;
			Ins.ExecSQL();
			Console.WriteLine("inserted: " + Ins.RowsAffected);
		}
		Db.StartTransaction();
		Db.Execute("insert into example_bde values (10, 'committed')", null, false, 0);
		Db.Commit();
		Db.StartTransaction();
		Db.Execute("insert into example_bde values (11, 'rolled back')", null, false, 0);
		Db.Rollback();
		TQuery Q = new TQuery(null);
		Q.DatabaseName = "example";
		Q.SQL.Text = "select id, name from example_bde order by id";
		Q.Open();
		while (!Q.Eof)
		{
			Console.WriteLine("row: " + Q.FieldByName("id").AsInteger + " " + Q.FieldByName("name").AsString);
			Q.Next();
		}
		Q.Close();
		TStringList L = new TStringList();
		Db.GetTableNames(L, false);
		Console.WriteLine("tables: " + L.CommaText);
		Db.GetFieldNames("example_bde", L);
		Console.WriteLine("fields: " + L.CommaText);
		Db.Free();
		return 0;
	}
}
