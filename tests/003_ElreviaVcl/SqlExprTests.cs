// dbExpress (003) against the PostgreSQL of .ci/services.sh: connection, transactions, statements, datasets,
// schema lists, stored procedures and the SQL monitor.
using System;
using System.IO;
using Elrevia.Data;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Tests003
{
	public class SqlExprTests : IDisposable
	{
		readonly TSQLConnection Conn;

		static TSQLConnection NewConnection(string Password = "enterprise")
		{
			TSQLConnection C = new TSQLConnection(null);
			C.DriverName = "PostgreSQL";
			C.LoginPrompt = false;
			C.Params.Add("HostName=127.0.0.1");
			C.Params.Add("Database=enterprise_db");
			C.Params.Add("User_Name=enterprise");
			C.Params.Add("Password=" + Password);
			C.Params.Add("SchemaOverride=%.public");
			return C;
		}

		public SqlExprTests()
		{
			Conn = NewConnection();
			Conn.Connected = true;
			Conn.ExecuteDirect("drop table if exists dbx_items");
			Conn.ExecuteDirect("create table dbx_items (id integer primary key, name varchar(40), price numeric(10,2), made date)");
		}

		public void Dispose() { Conn.Free(); }

		int Count()
		{
			TSQLQuery Q = new TSQLQuery(null);
			try
			{
				Q.SQLConnection = Conn;
				Q.SQL.Text = "select count(*) from dbx_items";
				Q.Open();
				return Q.Fields.get_Fields(0).AsInteger;
			}
			finally { Q.Free(); }
		}

		[Fact]
		public void ConnectsFromParamsAndRejectsBadPassword()
		{
			Assert.True(Conn.Connected);
			TSQLConnection Bad = NewConnection("wrong");
			Assert.ThrowsAny<Exception>(() => Bad.Connected = true);
			Assert.False(Bad.Connected);
		}

		[Fact]
		public void ConnectsFromIniFilesAndClones()
		{
			string Ini = "[PGConnection]\r\nDriverName=PostgreSQL\r\nHostName=127.0.0.1\r\nDatabase=enterprise_db\r\nUser_Name=enterprise\r\nPassword=enterprise\r\nSchemaOverride=%.public\r\n";
			// The dbExpress registry key names the connections file, as the Delphi tools set it.
			string IniFile = Path.Combine(Path.GetTempPath(), "dbxconnections_" + Guid.NewGuid().ToString("N") + ".ini");
			File.WriteAllText(IniFile, Ini);
			Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Elrevia\BDS\5.0\dbExpress");
			Key.SetValue("Connection Registry File", IniFile);
			TSQLConnection C = new TSQLConnection(null);
			C.LoginPrompt = false;
			C.LoadParamsOnConnect = true;
			C.ConnectionName = "PGConnection";
			C.Connected = true;
			Assert.Equal("enterprise_db", C.Params.get_Values("Database"));
			TSQLConnection Clone = C.CloneConnection();
			Assert.True(Clone.Connected);
			Assert.Equal(0, Clone.ExecuteDirect("select 1"));
			Clone.Free();
			C.Free();
			Key.DeleteValue("Connection Registry File");
			File.Delete(IniFile);
		}

		[Fact]
		public void ExecuteWithParamsThenQueryReadsFields()
		{
			TParams P = new TParams();
			P.CreateParam(TFieldType.ftInteger, "id", TParamType.ptInput).AsInteger = 1;
			P.CreateParam(TFieldType.ftString, "name", TParamType.ptInput).AsString = "Widget";
			P.CreateParam(TFieldType.ftFloat, "price", TParamType.ptInput).AsFloat = 12.5;
			Assert.Equal(1, Conn.Execute("insert into dbx_items (id, name, price) values (:id, :name, :price)", P));

			TSQLQuery Q = new TSQLQuery(null);
			Q.SQLConnection = Conn;
			Q.SQL.Text = "select id, name, price from dbx_items where id = :id";
			Q.ParamByName("id").AsInteger = 1;
			Q.Open();
			Assert.False(Q.Eof);
			Assert.Equal(1, Q.FieldByName("id").AsInteger);
			Assert.Equal("Widget", Q.FieldByName("name").AsString);
			Assert.Equal(12.5, Q.FieldByName("price").AsFloat);
			Q.Next();
			Assert.True(Q.Eof);
			Q.Free();

			TSQLTable T = new TSQLTable(null);
			T.SQLConnection = Conn;
			T.TableName = "dbx_items";
			T.Open();
			Assert.Equal("Widget", T.FieldByName("name").AsString);
			T.Free();
		}

		[Fact]
		public void TransactionCommitsAndRollsBack()
		{
			TTransactionDesc TD = new TTransactionDesc { TransactionID = 1, IsolationLevel = TTransIsolationLevel.xilREADCOMMITTED };
			Conn.StartTransaction(TD);
			Conn.ExecuteDirect("insert into dbx_items (id, name) values (10, 'kept')");
			Conn.Commit(TD);
			Assert.False(Conn.InTransaction);

			TDBXTransaction T = Conn.BeginTransaction();
			Conn.ExecuteDirect("insert into dbx_items (id, name) values (11, 'dropped')");
			Conn.RollbackFreeAndNil(ref T);
			Assert.Null(T);
			Assert.Equal(1, Count());
		}

		[Fact]
		public void FailedStatementRaisesDbExpressError()
		{
			Exception E = Assert.ThrowsAny<Exception>(() => Conn.ExecuteDirect("insert into no_such_table values (1)"));
			Assert.Contains("no_such_table", E.Message);
		}

		[Fact]
		public void ListsTablesFieldsIndexesProceduresAndSchemas()
		{
			Conn.ExecuteDirect("create or replace function dbx_add(a integer, b integer) returns integer as 'select a + b' language sql");
			TStringList L = new TStringList();
			Conn.GetTableNames(L, false);
			Assert.True(L.IndexOf("dbx_items") >= 0);
			Conn.GetFieldNames("dbx_items", L);
			Assert.Equal(new[] { "id", "made", "name", "price" }, new[] { L.get_Strings(0), L.get_Strings(1), L.get_Strings(2), L.get_Strings(3) });
			Conn.GetIndexNames("dbx_items", L);
			Assert.Equal("dbx_items_pkey", L.get_Strings(0));
			Conn.GetProcedureNames(L);
			Assert.True(L.IndexOf("dbx_add") >= 0);
			Conn.GetSchemaNames(L);
			Assert.True(L.IndexOf("public") >= 0);
		}

		[Fact]
		public void StoredProcReturnsResultParam()
		{
			Conn.ExecuteDirect("create or replace function dbx_add(a integer, b integer) returns integer as 'select a + b' language sql");
			TSQLStoredProc SP = new TSQLStoredProc(null);
			SP.SQLConnection = Conn;
			SP.StoredProcName = "dbx_add";
			SP.ParamByName("a").AsInteger = 2;
			SP.ParamByName("b").AsInteger = 40;
			SP.ExecProc();
			Assert.Equal(42, SP.ParamByName("Result").AsInteger);
			SP.Free();
		}

		[Fact]
		public void MonitorTracesAndSavesLoads()
		{
			TSQLMonitor M = new TSQLMonitor(null);
			M.SQLConnection = Conn;
			M.Active = true;
			Conn.ExecuteDirect("select 1");
			Assert.True(M.TraceCount > 0);
			string File = Path.Combine(Path.GetTempPath(), "dbx_trace_" + Guid.NewGuid().ToString("N") + ".txt");
			M.SaveToFile(File);
			int Count = M.TraceCount;
			M.TraceList.Clear();
			M.LoadFromFile(File);
			Assert.Equal(Count, M.TraceCount);
			Assert.Contains("select 1", M.TraceList.Text);
			M.Active = false;
			System.IO.File.Delete(File);
		}
	}
}
