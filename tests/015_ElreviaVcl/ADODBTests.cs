// ADO (015) against the PostgreSQL of .ci/services.sh, through the managed ADO COM objects of stubs/Elrevia.AdoDb:
// connection and its events, transactions, Execute, schema lists, parameters loaded from files, and the errors.
using System;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Tests015
{
	public class ADODBTests : IDisposable
	{
		const string ConnStr = "Provider=PostgreSQL;Data Source=127.0.0.1;Initial Catalog=enterprise_db;User ID=enterprise;Password=enterprise";
		readonly TADOConnection Conn;

		static TADOConnection NewConnection(string ConnectionString)
		{
			Elrevia.AdoDb.AdoServer.Register();
			TADOConnection C = new TADOConnection(null);
			C.LoginPrompt = false;
			C.ConnectionString = ConnectionString;
			return C;
		}

		public ADODBTests()
		{
			Conn = NewConnection(ConnStr);
			Conn.Connected = true;
			int N = 0;
			Conn.Execute("drop table if exists ado_notes", ref N);
			Conn.Execute("create table ado_notes (id integer primary key, body text)", ref N);
		}

		public void Dispose() { Conn.Free(); }

		int Count()
		{
			_Recordset R = Conn.Execute("select count(*) as n from ado_notes");
			return Convert.ToInt32(Elrevia.Vcl.Units.ADODB.TakeOleVarData(R.Fields["n"].Value));
		}

		[Fact]
		public void OpenFiresConnectEventsAndBadPasswordRaises()
		{
			TADOConnection C = NewConnection(ConnStr);
			bool Will = false, Complete = false;
			C.OnWillConnect += (TADOConnection Sender, ref string S, ref string U, ref string P, ref TConnectOption O, ref TEventStatus E) => Will = true;
			C.OnConnectComplete += (TADOConnection Sender, Error Err, ref TEventStatus E) => Complete = Err == null;
			C.Open();
			Assert.True(C.Connected && Will && Complete);
			C.Close();
			Assert.False(C.Connected);
			TADOConnection Bad = NewConnection(ConnStr.Replace("Password=enterprise", "Password=wrong"));
			Assert.ThrowsAny<Exception>(() => Bad.Open());
		}

		[Fact]
		public void TransactionsCommitAndRollBack()
		{
			int N = 0;
			Assert.Equal(1, Conn.BeginTrans());
			Conn.Execute("insert into ado_notes values (1, 'kept')", ref N);
			Assert.Equal(1, N);
			Conn.CommitTrans();
			Conn.BeginTrans();
			Conn.Execute("insert into ado_notes values (2, 'dropped')", ref N);
			Conn.RollbackTrans();
			Assert.False(Conn.InTransaction);
			Assert.Equal(1, Count());
		}

		[Fact]
		public void FailedStatementRaisesEADOError()
		{
			int N = 0;
			EADOError E = Assert.Throws<EADOError>(() => Conn.Execute("insert into no_such_table values (1)", ref N));
			Assert.Contains("no_such_table", E.Message);
		}

		[Fact]
		public void ListsTablesFieldsAndProcedures()
		{
			int N = 0;
			Conn.Execute("create or replace function ado_twice(a integer) returns integer as 'select a * 2' language sql", ref N);
			TStringList L = new TStringList();
			Conn.GetTableNames(L, false);
			Assert.True(L.IndexOf("ado_notes") >= 0);
			Conn.GetFieldNames("ado_notes", L);
			Assert.Equal("id", L.get_Strings(0));
			Assert.Equal("body", L.get_Strings(1));
			L.Clear();
			Conn.GetProcedureNames(L);
			Assert.True(L.IndexOf("ado_twice") >= 0);
		}

		[Fact]
		public void ParameterLoadedFromFileIsInserted()
		{
			string File = Path.Combine(Path.GetTempPath(), "ado_note_" + Guid.NewGuid().ToString("N") + ".txt");
			System.IO.File.WriteAllBytes(File, System.Text.Encoding.Unicode.GetBytes("long text"));
			TADOCommand Cmd = new TADOCommand(null);
			Cmd.Connection = Conn;
			Cmd.CommandText = "insert into ado_notes (id, body) values (?, ?)";
			Cmd.Parameters.CreateParameter("id", TFieldType.ftInteger, TParameterDirection.pdInput, 0, 7);
			TParameter Body = Cmd.Parameters.AddParameter();
			Body.LoadFromFile(File, TFieldType.ftWideMemo);
			Body.AppendChunk(" appended");
			int Affected;
			Cmd.Execute(out Affected);
			Assert.Equal(1, Affected);
			_Recordset R = Conn.Execute("select body from ado_notes where id = 7");
			Assert.Equal("long text appended", Elrevia.Vcl.Units.ADODB.OleVarToStr(R.Fields["body"].Value));
			System.IO.File.Delete(File);
		}
	}
}
