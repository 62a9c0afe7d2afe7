// The data rows of unit CustomDataRows (not in the tree): the rows a data row manager holds (the account data of an
// income statement or balance sheet); a change marks the manager Changed and is told to its observers as CHANGED
// (once, at the outermost EndUpdate, while updating).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace CustomDataRows
{
	public enum TRowManagerCommand { CHANGED }

	/// <summary>An observer of a data row manager; aData is the manager.</summary>
	public delegate void TRowManagerNotification(TRowManagerCommand aCommand, object aData);

	[TUnitName("CustomDataRows")]
	public partial class TCustomDataRow : RowUnit.TRow
	{
		public string Caption { get; set; }
		public RowAttributeUnit.TRowAttributeList RowAttributes { get; } = new RowAttributeUnit.TRowAttributeList();
		public new CustomDataRows.TCustomDataRow Parent { get { return (TCustomDataRow)base.Parent; } }
	}

	[TUnitName("CustomDataRows")]
	public partial class TCustomDataRowManager : RowUnit.TRowManager
	{
		readonly List<TRowManagerNotification> FObservers = new List<TRowManagerNotification>();
		int FUpdateCount;
		bool FChangedInUpdate;

		public TCustomDataRowManager(string aId)
		{
			Id = aId;
			Root = new TCustomDataRow { ID = aId, RowManager = this };
		}

		/// <summary>The manager's id ("IncomeStatement", "BalanceSheet").</summary>
		public string Id { get; }
		/// <summary>Rows were added, moved or deleted since the file was read or stored.</summary>
		public bool Changed { get; set; }
		public RowAttributeUnit.TRowAttributeMetaDataList RowAttributesMetaData { get; } = new RowAttributeUnit.TRowAttributeMetaDataList();

		public void AddObserver(TRowManagerNotification Observer) { FObservers.Add(Observer); }
		public void RemoveObserver(TRowManagerNotification Observer) { FObservers.Remove(Observer); }

		public new TCustomDataRow FindRow(string ID) { return (TCustomDataRow)base.FindRow(ID); }

		/// <summary>Puts Row under Parent (the root when null) at Index (-1: last).</summary>
		public TCustomDataRow AddRow(TCustomDataRow Parent, TCustomDataRow Row, int Index)
		{
			InsertRow(Parent, Row, Index);
			DoChanged();
			return Row;
		}

		public void DeleteRow(TCustomDataRow Row)
		{
			RemoveRow(Row);
			DoChanged();
		}

		public void BeginUpdate() { FUpdateCount++; }

		public void EndUpdate()
		{
			if (--FUpdateCount == 0 && FChangedInUpdate)
			{
				FChangedInUpdate = false;
				NotifyObservers(TRowManagerCommand.CHANGED);
			}
		}

		protected void DoChanged()
		{
			Changed = true;
			if (FUpdateCount > 0)
				FChangedInUpdate = true;
			else
				NotifyObservers(TRowManagerCommand.CHANGED);
		}

		void NotifyObservers(TRowManagerCommand aCommand)
		{
			foreach (TRowManagerNotification Observer in FObservers.ToArray())
				Observer(aCommand, this);
		}
	}
}

namespace CustomDataRows.Units
{
	[TUnitName("CustomDataRows")]
	public sealed partial class CustomDataRows { }
}
