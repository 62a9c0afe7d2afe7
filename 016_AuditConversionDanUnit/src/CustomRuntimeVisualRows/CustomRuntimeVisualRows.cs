// The runtime visual rows of unit CustomRuntimeVisualRows (not in the tree): a visual row manager whose rows are built
// from its data rows when it runs, with the accounts shown under their rows, and summed by its summation object.
using Elrevia.Delphi;
using CustomVisualRows;

namespace CustomRuntimeVisualRows
{
	/// <summary>An account shown under the row that holds it, with its amounts.</summary>
	[TUnitName("CustomRuntimeVisualRows")]
	public partial class TRuntimeAccountRow : TCustomVisualRow
	{
		public string AccountId { get; set; }
	}

	/// <summary>Sums the rows: a row with rows under it shows the sum of them (sum rows left out), its sum rows show
	/// the same; a row without rows under it keeps its own amounts.</summary>
	[TUnitName("CustomRuntimeVisualRows")]
	public partial class TCustomSummation
	{
		public void Calculate(TCustomVisualRowManager RowManager) { Sum((TCustomVisualRow)RowManager.Root); }

		protected virtual void Sum(TCustomVisualRow Row)
		{
			if (Row.ChildCount == 0)
				return;
			Currency[] Values = Row.VisualValues.Values;
			for (int Column = 0; Column < Values.Length; Column++)
				Values[Column] = 0;
			foreach (TCustomVisualRow Child in Row.Children)
				if (!(Child is TVisualSumRow))
				{
					Sum(Child);
					for (int Column = 0; Column < Values.Length; Column++)
						Values[Column] = Values[Column] + Child.VisualValues.Values[Column];
				}
			foreach (TCustomVisualRow Child in Row.Children)
				if (Child is TVisualSumRow)
					Values.CopyTo(Child.VisualValues.Values, 0);
		}
	}

	[TUnitName("CustomRuntimeVisualRows")]
	public abstract partial class TCustomRuntimeVisualRowManager : TCustomVisualRowManager
	{
		protected TCustomRuntimeVisualRowManager(CustomDataRows.TCustomDataRowManager aDataRowManager, string aId, TCustomSummation aSummation)
			: base(aDataRowManager, aId)
		{
			Summation = aSummation;
			aDataRowManager.AddObserver(DataRowManagerNotification);
			Build();
		}

		/// <summary>Null: the rows are shown as they are, not summed.</summary>
		public TCustomSummation Summation { get; }

		/// <summary>The visual row of a data row.</summary>
		protected abstract TCustomVisualDataRow CreateVisualRow(CustomDataRows.TCustomDataRow DataRow);

		/// <summary>Builds the rows again from the data rows (the accounts shown under them go).</summary>
		public void Build()
		{
			Clear();
			BuildRows(null, DataRowManager.Root);
			UpdateValues();
		}

		void BuildRows(TCustomVisualRow Parent, RowUnit.TRow DataParent)
		{
			foreach (CustomDataRows.TCustomDataRow DataRow in DataParent.Children)
			{
				TCustomVisualDataRow Row = CreateVisualRow(DataRow);
				Row.ID = DataRow.ID;
				Row.DataRowId = DataRow.ID;
				Row.Caption = DataRow.Caption;
				Row.RowAttributes = DataRow.RowAttributes;
				Row.DataRow = DataRow;
				AddRow(Parent, Row);
				BuildRows(Row, DataRow);
				if (DataRow.ChildCount > 0)
					AddRow(Row, new TVisualSumRow { ID = DataRow.ID + "SUM", DataRowId = DataRow.ID, Caption = DataRow.Caption });
			}
		}

		/// <summary>Shows an account with its amounts (this year, last year) under Row.</summary>
		public TRuntimeAccountRow AddAccountRow(TCustomVisualRow Row, string AccountId, string Caption, Currency Value, Currency PreviousValue)
		{
			TRuntimeAccountRow AccountRow = CreateAccountRow();
			AccountRow.ID = Row.ID + "/" + AccountId;
			AccountRow.DataRowId = Row.DataRowId;
			AccountRow.AccountId = AccountId;
			AccountRow.Caption = Caption;
			AccountRow.VisualValues.Values[0] = Value;
			AccountRow.VisualValues.Values[1] = PreviousValue;
			return (TRuntimeAccountRow)AddRow(Row, AccountRow);
		}

		protected virtual TRuntimeAccountRow CreateAccountRow() { return new TRuntimeAccountRow(); }

		/// <summary>Sums the rows again and tells the observers.</summary>
		public void UpdateValues()
		{
			if (Summation != null)
				Summation.Calculate(this);
			NotifyObservers(TVisualRowManagerCommand.vrmcUpdateValue, (TCustomVisualRow)Root);
		}

		void DataRowManagerNotification(CustomDataRows.TRowManagerCommand aCommand, object aData)
		{
			if (aCommand == CustomDataRows.TRowManagerCommand.CHANGED)
				Build();
		}
	}
}

namespace CustomRuntimeVisualRows.Units
{
	[TUnitName("CustomRuntimeVisualRows")]
	public sealed partial class CustomRuntimeVisualRows { }
}
