using AccountRowModelManagerUnit;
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
	}
}
