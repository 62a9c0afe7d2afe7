using System;
using Elrevia.Vcl;

namespace Tests018
{
	/// <summary>The tests share one fixture and run one after another (DDL and the security database don't mix
	/// with parallel runs).</summary>
	[Xunit.CollectionDefinition("Firebird")]
	public class FirebirdCollection : Xunit.ICollectionFixture<FirebirdFixture> { }

	/// <summary>The Firebird test database of .ci/setup-firebird.sh; IBTEST_DATABASE / IBTEST_USER / IBTEST_PASSWORD
	/// override it. Each run gets a fresh table of three rows.</summary>
	public sealed class FirebirdFixture : IDisposable
	{
		public static readonly string DatabaseName = Environment.GetEnvironmentVariable("IBTEST_DATABASE") ?? "127.0.0.1:ibtest";
		public static readonly string Server = DatabaseName.Substring(0, Math.Max(0, DatabaseName.IndexOf(':')));
		public static readonly string User = Environment.GetEnvironmentVariable("IBTEST_USER") ?? "SYSDBA";
		public static readonly string Password = Environment.GetEnvironmentVariable("IBTEST_PASSWORD") ?? "masterkey";
		public readonly string Table = "IBX_T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
		public readonly TIBDatabase Database;
		public readonly TIBTransaction Transaction;

		public FirebirdFixture()
		{
			Database = NewDatabase();
			Transaction = new TIBTransaction(null);
			Transaction.DefaultDatabase = Database;
			Database.DefaultTransaction = Transaction;
			Exec("CREATE TABLE " + Table + " (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20), AMOUNT NUMERIC(9,2), NOTE BLOB SUB_TYPE TEXT)");
			for (int i = 1; i <= 3; i++)
				Exec("INSERT INTO " + Table + " (ID, NAME, AMOUNT) VALUES (:ID, :NAME, :AMOUNT)", i, ((char)('a' + i - 1)).ToString(), i * 1.5);
		}

		public static TIBDatabase NewDatabase()
		{
			TIBDatabase Db = new TIBDatabase(null);
			Db.DatabaseName = DatabaseName;
			Db.Params.Add("user_name=" + User);
			Db.Params.Add("password=" + Password);
			Db.LoginPrompt = false;
			Db.Connected = true;
			return Db;
		}

		/// <summary>Runs one statement with positional parameter values in its own transaction.</summary>
		public void Exec(string SQL, params object[] Values)
		{
			TIBSQL Q = new TIBSQL(Database);
			try
			{
				Q.Transaction = Transaction;
				Transaction.StartTransaction();
				Q.SQL.Text = SQL;
				for (int i = 0; i < Values.Length; i++)
					Q.Params[i].Value = Values[i];
				Q.ExecQuery();
				Transaction.Commit();
			}
			finally
			{
				Q.Free();
			}
		}

		public TIBDataSet NewDataSet(string SelectSQL)
		{
			TIBDataSet DS = new TIBDataSet(null);
			DS.Database = Database;
			DS.Transaction = Transaction;
			DS.SelectSQL.Text = SelectSQL;
			return DS;
		}

		public void Dispose()
		{
			if (Transaction.InTransaction)
				Transaction.Rollback();
			Exec("DROP TABLE " + Table);
			Database.Connected = false;
			Transaction.Free();
			Database.Free();
		}
	}
}
