using System;
using System.IO;
using AccountRowModelManagerUnit;
using AccountsManagerInterfaceUnit;
using CustomDataRows;
using CustomVisualRows;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class RowManagerTests
	{
		// The account row model manager makes the income statement's rows and its visual rows (with the summation
		// TAuditStorageUnit.OnGetSummationObj gives it); rows added to the data are shown, the accounts under them summed
		// into their heading and its sum row, and the observers of both managers told.
		[Fact]
		public void RowsAddedAreSummedAndObserversTold()
		{
			TAccountRowModelManager Manager = new TAccountRowModelManager();
			Manager.OnGetSummationObj = (DataId, VisualId) => new AccountRowManagerSummation.TIncomeStatementSummation();
			AccountRows.TDataRowManager Data = Manager.InsertRowManager("IncomeStatement");
			AccountVisualRows.TVisualRowManager Visual = Manager.InsertVisualRowManager("IncomeStatement", "default");
			Assert.Same(Visual, Manager.FindVisualRowManager("IncomeStatement", "default"));
			Assert.Null(Manager.FindVisualRowManager("BalanceSheet", "default"));

			int DataChanged = 0, ValuesUpdated = 0;
			Data.AddObserver((Command, Sender) => { if (Command == TRowManagerCommand.CHANGED && ((TCustomDataRowManager)Sender).Changed) DataChanged++; });
			Visual.AddObserver((Command, Row) => { if (Command == TVisualRowManagerCommand.vrmcUpdateValue) ValuesUpdated++; });

			Data.BeginUpdate();
			AccountRows.TDataRow Revenue = (AccountRows.TDataRow)Data.AddRow(null, new AccountRows.TDataRow { ID = "REV", Caption = "Revenue" }, -1);
			Data.AddRow(Revenue, new AccountRows.TDataRow { ID = "SALES", Caption = "Sales", AllowAccounts = true }, -1);
			Data.AddRow(Revenue, new AccountRows.TDataRow { ID = "OTHER", Caption = "Other income", AllowAccounts = true }, -1);
			Data.EndUpdate();
			Assert.Equal(1, DataChanged);
			Assert.Equal(1, ValuesUpdated);

			AccountVisualRows.TVisualRow Heading = (AccountVisualRows.TVisualRow)Visual.FindRow("REV");
			Assert.Equal(3, Heading.ChildCount); // the two rows and the heading's sum row
			Visual.AddAccountRow((TCustomVisualRow)Visual.FindRow("SALES"), "1010", "Sales DK", 1000, 800);
			Visual.AddAccountRow((TCustomVisualRow)Visual.FindRow("SALES"), "1020", "Sales EU", 250.5m, 100);
			Visual.AddAccountRow((TCustomVisualRow)Visual.FindRow("OTHER"), "1300", "Interest", 49.5m, 0);
			Visual.UpdateValues();

			Assert.Equal(2, ValuesUpdated);
			Assert.Equal(1250.5m, (decimal)((TCustomVisualRow)Visual.FindRow("SALES")).VisualValues.get_Values(0));
			Assert.Equal(1300m, (decimal)Heading.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.AccountValueColumn));
			Assert.Equal(900m, (decimal)Heading.SumRow.VisualValues.get_Values(VisualRowValuesUnit.TRowValueColumn.PreviousAccountValueColumn));
		}

		// The main account list the row model manager gets (TAuditStorageUnit.InitAccountRowModelManager) gives the
		// accounts of an id range with their closing balances, the latest year first, and finds a year's index.
		[Fact]
		public void MainAccountListGivesAccountsWithBalancesLatestYearFirst()
		{
			string Dir = Path.Combine(Path.GetTempPath(), "mal_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			AccountsManagerUnit.TAccountsManager AM = new AccountsManagerUnit.TAccountsManager();
			try
			{
				AM.Init(Path.Combine(Dir, "am.db"), true, 1030, "");
				AM.ClearAndNewFinancialYear(null, (Elrevia.Delphi.TDateTime)new DateTime(2023, 1, 1), (Elrevia.Delphi.TDateTime)new DateTime(2023, 12, 31));
				int Year2023 = AM.LastFinancialYearUniqueId();
				AM.ClearAndNewFinancialYear(null, (Elrevia.Delphi.TDateTime)new DateTime(2024, 1, 1), (Elrevia.Delphi.TDateTime)new DateTime(2024, 12, 31));
				int Year2024 = AM.LastFinancialYearUniqueId();
				foreach (string Id in new[] { "1910", "1930", "2010" })
				{
					IAccount A = AM.NewAccount();
					A.AccountId = Id;
					A.SetAccountName("Account " + Id);
					AM.AddOrModifyAccount(A);
				}
				IAccount Cash = AM.GetAccount("1910");
				IBalance B = Cash.GetFinancialYearBalance(Year2023);
				B.SetClosing(700);
				AM.AddOrModifyBalance(B);
				B = Cash.GetFinancialYearBalance(Year2024);
				B.SetClosing(1250.25m);
				AM.AddOrModifyBalance(B);

				MainAccountListUnit.IMainAccountList List = new MainAccountListUnit.TMainAccountList(AM, 6);
				Elrevia.Vcl.TList Accounts = List.GetAccounts("1900", "1999");
				Assert.Equal(2, Accounts.Count);
				RowAccountUnit.TRowAccount First = (RowAccountUnit.TRowAccount)Accounts[0];
				Assert.Equal("1910", First.AccountId);
				Assert.Equal(1250.25m, (decimal)First.Values.Values[0]);
				Assert.Equal(700m, (decimal)First.Values.Values[1]);
				Assert.False(((RowAccountUnit.TRowAccount)Accounts[1]).Values.HasValues());
				Assert.Equal(1, List.GetFinancialYearIndex((Elrevia.Delphi.TDateTime)new DateTime(2023, 1, 1), (Elrevia.Delphi.TDateTime)new DateTime(2023, 12, 31)));
				Assert.Equal(-1, List.GetFinancialYearIndex((Elrevia.Delphi.TDateTime)new DateTime(2022, 1, 1), (Elrevia.Delphi.TDateTime)new DateTime(2022, 12, 31)));
			}
			finally
			{
				AM.CloseDB();
				try { Directory.Delete(Dir, true); } catch (IOException) { }
			}
		}
	}
}
