// BDE (006) against the PostgreSQL of .ci/services.sh through the engine stand-in: database open, Execute,
// transactions, TQuery (ExecSQL with parameters, open and read), TStoredProc and the table and field lists.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Tests006
{
	public class DBTablesTests : IDisposable
	{
		readonly TDatabase Db;

		static TDatabase NewDatabase(string Name, string Password)
		{
			TDatabase D = new TDatabase(null);
			D.DatabaseName = Name;
			D.DriverName = "POSTGRESQL";
			D.LoginPrompt = false;
			D.Params.Add("SERVER NAME=127.0.0.1");
			D.Params.Add("DATABASE NAME=enterprise_db");
			D.Params.Add("USER NAME=enterprise");
			D.Params.Add("PASSWORD=" + Password);
			return D;
		}

		public DBTablesTests()
		{
			Db = NewDatabase("bdetest", "enterprise");
			Db.Open();
			Db.Execute("drop table if exists bde_items", null, false, 0);
			Db.Execute("create table bde_items (id integer primary key, name varchar(30))", null, false, 0);
		}

		public void Dispose() { Db.Free(); }

		TQuery Query(string SQL)
		{
			TQuery Q = new TQuery(null);
			Q.DatabaseName = "bdetest";
			Q.SQL.Text = SQL;
			return Q;
		}

		[Fact]
		public void OpensAndRejectsBadPassword()
		{
			Assert.True(Db.Connected);
			TDatabase Bad = NewDatabase("bdebad", "wrong");
			Assert.ThrowsAny<Exception>(() => Bad.Open());
			Assert.False(Bad.Connected);
		}

		[Fact]
		public void QueryExecSQLWithParamsThenOpensAndReads()
		{
			TQuery Ins = Query("insert into bde_items (id, name) values (:id, :name)");
			Ins.ParamByName("id").AsInteger = 5;
			Ins.ParamByName("name").AsString = "five";
			Ins.ExecSQL();
			Assert.Equal(1, Ins.RowsAffected);
			TQuery Sel = Query("select id, name from bde_items");
			Sel.Open();
			Assert.Equal(5, Sel.FieldByName("id").AsInteger);
			Assert.Equal("five", Sel.FieldByName("name").AsString);
			Sel.Close();
		}

		[Fact]
		public void TransactionCommitsAndRollsBack()
		{
			Db.StartTransaction();
			Db.Execute("insert into bde_items values (1, 'kept')", null, false, 0);
			Db.Commit();
			Db.StartTransaction();
			Db.Execute("insert into bde_items values (2, 'dropped')", null, false, 0);
			Db.Rollback();
			Assert.False(Db.InTransaction);
			TQuery Q = Query("select count(*) from bde_items");
			Q.Open();
			Assert.Equal(1, Q.Fields.get_Fields(0).AsInteger);
		}

		[Fact]
		public void FailedStatementRaisesEngineError()
		{
			Assert.Throws<EDBEngineError>(() => Db.Execute("insert into no_such_table values (1)", null, false, 0));
		}

		[Fact]
		public void ExecuteReturnsRowsAffected()
		{
			Assert.Equal(1, Db.Execute("insert into bde_items values (1, 'a')", null, false, 0));
			TParams P = new TParams();
			P.CreateParam(TFieldType.ftInteger, "id", TParamType.ptInput).AsInteger = 2;
			Assert.Equal(1, Db.Execute("insert into bde_items values (?, 'b')", P, false, 0));
			for (int I = 3; I <= 4; I++)
			{
				P.get_Items(0).AsInteger = I;
				Assert.Equal(1, Db.Execute("insert into bde_items values (?, 'c')", P, true, 0));
			}
			Assert.Equal(4, Db.Execute("update bde_items set name = 'x'", null, false, 0));
		}

		[Fact]
		public void ExecuteReturnsOrClosesTheResultCursor()
		{
			IntPtr Before, After;
			BDE.DbiQAlloc(Db.Handle, DBIQryLang.qrylangSQL, out Before);
			long First = Before.ToInt64();
			BDE.DbiQFree(ref Before);
			Db.Execute("select 1", null, false, 0);
			BDE.DbiQAlloc(Db.Handle, DBIQryLang.qrylangSQL, out After);
			for (long H = First + 1; H < After.ToInt64(); H++)
				Assert.Null(BDE.Get<object>(new IntPtr(H)));
			BDE.DbiQFree(ref After);
			IntPtr Place = Marshal.AllocHGlobal(IntPtr.Size);
			Db.Execute("select 1", null, false, Place);
			IntPtr Cur = Marshal.ReadIntPtr(Place);
			Marshal.FreeHGlobal(Place);
			Assert.Equal(0, BDE.DbiCloseCursor(ref Cur));
		}

		[Fact]
		public void StoredProcReturnsResult()
		{
			Db.Execute("create or replace function bde_add(a integer, b integer) returns integer as 'select a + b' language sql", null, false, 0);
			TStoredProc SP = new TStoredProc(null);
			SP.DatabaseName = "bdetest";
			SP.StoredProcName = "bde_add";
			SP.Prepare();
			SP.ParamByName("a").AsInteger = 20;
			SP.ParamByName("b").AsInteger = 22;
			SP.ExecProc();
			Assert.Equal(42, SP.ParamByName("Result").AsInteger);
		}

		[Fact]
		public void StoredProcOpensItsRows()
		{
			Db.Execute("insert into bde_items (id, name) values (3, 'three')", null, false, 0);
			Db.Execute("create or replace function bde_names() returns setof varchar as 'select name from bde_items' language sql", null, false, 0);
			TStoredProc SP = new TStoredProc(null);
			SP.DatabaseName = "bdetest";
			SP.StoredProcName = "bde_names";
			SP.Open();
			Assert.False(SP.Eof);
			Assert.Equal("three", SP.Fields.get_Fields(0).AsString);
			SP.Close();
		}

		[Fact]
		public void ListsTablesAndFields()
		{
			TStringList L = new TStringList();
			Db.GetTableNames(L, false);
			Assert.True(L.IndexOf("bde_items") >= 0);
			Db.GetFieldNames("bde_items", L);
			Assert.Equal("id", L.get_Strings(0));
			Assert.Equal("name", L.get_Strings(1));
		}
	}
}
