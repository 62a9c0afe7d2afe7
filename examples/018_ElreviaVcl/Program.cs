using System;
using Elrevia.Vcl;

// Connects to Firebird, creates a table, inserts rows, opens a data set, locates a row, applies a cached
// update and lists the server's users. Arguments: [database [user [password]]] (default 127.0.0.1:ibtest SYSDBA masterkey).
static class Program
{
	static int Main(string[] args)
	{
		string DatabaseName = args.Length > 0 ? args[0] : "127.0.0.1:ibtest";
		string User = args.Length > 1 ? args[1] : "SYSDBA";
		string Password = args.Length > 2 ? args[2] : "masterkey";
		TIBDatabase Database = new TIBDatabase(null);
		TIBTransaction Transaction = new TIBTransaction(null);
		Database.DatabaseName = DatabaseName;
		Database.Params.Add("user_name=" + User);
		Database.Params.Add("password=" + Password);
		Database.LoginPrompt = false;
		Database.DefaultTransaction = Transaction;
		Transaction.DefaultDatabase = Database;
		Database.Connected = true;
		Console.WriteLine("Connected to " + DatabaseName + " (dialect " + Database.SQLDialect + ")");

		string Table = "EXAMPLE" + (DateTime.Now.Ticks % 1000000).ToString();
		TIBSQL SQL = new TIBSQL(Database);
		SQL.Transaction = Transaction;
		Transaction.StartTransaction();
		SQL.SQL.Text = "CREATE TABLE " + Table + " (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(30))";
		SQL.ExecQuery();
		Transaction.Commit();
		Transaction.StartTransaction();
		SQL.SQL.Text = "INSERT INTO " + Table + " (ID, NAME) VALUES (:ID, :NAME)";
		string[] Names = { "Anna", "Bo", "Carl" };
		for (int i = 0; i < Names.Length; i++)
		{
			SQL.Params.ByName("ID").AsInteger = i + 1;
			SQL.Params.ByName("NAME").AsString = Names[i];
			SQL.ExecQuery();
		}
		Transaction.Commit();
		Console.WriteLine("Created " + Table + " with " + Names.Length + " rows");

		TIBDataSet DataSet = new TIBDataSet(null);
		DataSet.Database = Database;
		DataSet.Transaction = Transaction;
		DataSet.SelectSQL.Text = "SELECT ID, NAME FROM " + Table + " ORDER BY ID";
		DataSet.ModifySQL.Text = "UPDATE " + Table + " SET NAME = :NAME WHERE ID = :OLD_ID";
		DataSet.CachedUpdates = true;
		DataSet.Open();
		DataSet.FetchAll();
		Console.WriteLine("Opened: " + DataSet.RecordCount + " rows");
		if (DataSet.Locate("NAME", "Bo", default(TLocateOptions)))
			Console.WriteLine("Located Bo at ID " + DataSet.FieldByName("ID").AsInteger);
		DataSet.Edit();
		DataSet.FieldByName("NAME").AsString = "Bodil";
		DataSet.Post();
		DataSet.ApplyUpdates();
		Transaction.Commit();
		DataSet.Open();
		DataSet.Locate("ID", 2, default(TLocateOptions));
		Console.WriteLine("After the cached update: " + DataSet.FieldByName("NAME").AsString);
		DataSet.Close();
		Transaction.Commit();
		DataSet.Free();

		TIBSecurityService Security = new TIBSecurityService(null);
		Security.ServerName = DatabaseName.Contains(":") ? DatabaseName.Substring(0, DatabaseName.IndexOf(':')) : "";
		Security.Protocol = Security.ServerName == "" ? TProtocol.Local : TProtocol.TCP;
		Security.Params.Add("user_name=" + User);
		Security.Params.Add("password=" + Password);
		Security.Active = true;
		Security.DisplayUsers();
		for (int i = 0; i < Security.UserInfoCount; i++)
			Console.WriteLine("User: " + Security[i].UserName);
		Security.Active = false;

		Transaction.StartTransaction();
		SQL.SQL.Text = "DROP TABLE " + Table;
		SQL.ExecQuery();
		Transaction.Commit();
		Database.Connected = false;
		return 0;
	}
}
