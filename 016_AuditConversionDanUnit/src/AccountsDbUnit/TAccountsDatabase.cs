// The accounts database of unit AccountsDbUnit (not in the tree), as the diagram analysis reads it: its SQL names the
// tables of the old Access database, FinancialYears (UniqueId, BeginDate, EndDate) and Balances (an account's
// OpeningBalance and its movements per month of the year: Credit1..18, Debit1..18, Unknown1..18). The accounts manager
// keeps the file's accounts in SQLite with another layout, so each reader opens its own connection to that database
// and shows it in the old layout through temporary views of the same names: a year's dates as Julian day numbers, a
// month's credit (negative) and debit (positive) amounts summed from the ledger entries of the journal entries not
// cancelled dated in it (month 1 is the year's first month), in whole currency units. The accounts manager keeps no
// other movements, so Unknown is 0.
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Data.Sqlite;

namespace AccountsDbUnit
{
	[Elrevia.Delphi.TUnitName("AccountsDbUnit")]
	public class TAccountsDatabase
	{
		/// <summary>Delphi's day 0 (30 December 1899) as a Julian day number.</summary>
		const string cJulian = "2415018.5";
		readonly string FFileName;

		public TAccountsDatabase(string FileName) { FFileName = FileName; }

		static string Views()
		{
			StringBuilder Result = new StringBuilder("create temp view FinancialYears as select UniqueId, StartDate + " + cJulian + " as BeginDate, EndDate + " + cJulian + " as EndDate from main.FinancialYears;");
			Result.Append("create temp view Balances as select b.AccountUniqueId, b.FinancialYearUniqueId, b.Opening / 10000.0 as OpeningBalance");
			for (int P = 1; P <= 18; P++)
				Result.Append(", total(case when m.Period = " + P + " and m.Amount < 0 then m.Amount end) / 10000.0 as Credit" + P +
					", total(case when m.Period = " + P + " and m.Amount > 0 then m.Amount end) / 10000.0 as Debit" + P + ", 0.0 as Unknown" + P);
			Result.Append(" from main.Balances b left join (select l.AccountUniqueId, y.UniqueId as YearId, l.Amount," +
				" (strftime('%Y', e.Date + " + cJulian + ") - strftime('%Y', y.StartDate + " + cJulian + ")) * 12 + strftime('%m', e.Date + " + cJulian + ") - strftime('%m', y.StartDate + " + cJulian + ") + 1 as Period" +
				" from main.LedgerEntries l join main.JournalEntries e on e.UniqueId = l.JournalEntryUniqueId join main.FinancialYears y on e.Date between y.StartDate and y.EndDate where e.Cancelled = 0) m" +
				" on m.AccountUniqueId = b.AccountUniqueId and m.YearId = b.FinancialYearUniqueId where b.PeriodUniqueId = -1 group by b.UniqueId;");
			return Result.ToString();
		}

		/// <summary>Runs Sql; the reader closes its connection when it is closed.</summary>
		public DbDataReader InitDataReader(string Sql)
		{
			SqliteConnection Connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FFileName, Pooling = false, Mode = SqliteOpenMode.ReadOnly }.ToString());
			try
			{
				Connection.Open();
				using (SqliteCommand Command = Connection.CreateCommand())
				{
					Command.CommandText = Views();
					Command.ExecuteNonQuery();
				}
				SqliteCommand Query = Connection.CreateCommand();
				Query.CommandText = Sql;
				return Query.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				Connection.Dispose();
				throw;
			}
		}
	}
}
