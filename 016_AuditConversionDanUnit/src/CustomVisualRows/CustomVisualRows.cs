// The displayed rows of unit CustomVisualRows (not in the tree): a visual row manager shows the rows of its data row
// manager with their amounts in columns; its observers are told of cleared, inserted, deleted and updated rows and of
// an opened template; two managers may share a synchronizer.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace CustomVisualRows
{
	public enum TVisualRowManagerCommand { vrmcClear, vrmcInsertedRow, vrmcDeletedRow, vrmcUpdateValue, TEMPLATEOPENED }

	public delegate void TVisualRowManagerNotification(TVisualRowManagerCommand aCommand, TCustomVisualRow aData);

	/// <summary>Keeps the managers it is given in step (a change of layout in one is repeated in the others).</summary>
	public partial interface ISyncronizeVisualRowManagers
	{
		void AddRowManager(TCustomVisualRowManager RowManager);
		void RemoveRowManager(TCustomVisualRowManager RowManager);
		void SetVisibleColumns(TCustomVisualRowManager Sender, string[] ColumnIds, bool Visible);
	}

	/// <summary>A column of a visual row manager, known by its guid.</summary>
	[TUnitName("CustomVisualRows")]
	public partial class TColumnInfo
	{
		public string ID { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; }
	}

	[TUnitName("CustomVisualRows")]
	public partial class TCustomVisualRow : RowUnit.TRow
	{
		public string Caption { get; set; }
		public string DataRowId { get; set; }
		public bool Visible { get; set; } = true;
		public RowAttributeUnit.TRowAttributeList RowAttributes { get; set; } = new RowAttributeUnit.TRowAttributeList();
		public VisualRowValuesUnit.TVisualRowValues VisualValues { get; } = new VisualRowValuesUnit.TVisualRowValues();
		public new CustomVisualRows.TCustomVisualRowManager RowManager { get { return (TCustomVisualRowManager)base.RowManager; } }
	}

	/// <summary>The row showing a data row.</summary>
	[TUnitName("CustomVisualRows")]
	public partial class TCustomVisualDataRow : TCustomVisualRow
	{
		public CustomDataRows.TCustomDataRow DataRow { get; set; }
	}

	/// <summary>The sum row of a heading: the sum of the rows above it under the same heading.</summary>
	[TUnitName("CustomVisualRows")]
	public partial class TVisualSumRow : TCustomVisualRow { }

	[TUnitName("CustomVisualRows")]
	public partial class TCustomVisualRowManager : RowUnit.TRowManager
	{
		readonly List<TVisualRowManagerNotification> FObservers = new List<TVisualRowManagerNotification>();
		ISyncronizeVisualRowManagers FSyncronizer;

		public TCustomVisualRowManager(CustomDataRows.TCustomDataRowManager aDataRowManager, string aId)
		{
			DataRowManager = aDataRowManager;
			Id = aId;
			Root = new TCustomVisualDataRow { ID = aId, DataRowId = aDataRowManager.Id, DataRow = aDataRowManager.Root as CustomDataRows.TCustomDataRow };
			Root.RowManager = this;
		}

		/// <summary>The manager's id ("default", "keyratio").</summary>
		public string Id { get; }
		public CustomDataRows.TCustomDataRowManager DataRowManager { get; }
		/// <summary>The TColumnInfo of each column.</summary>
		public Elrevia.Vcl.TList ColumnsInfo { get; } = new Elrevia.Vcl.TList();
		public RowAttributeUnit.TRowAttributeSettingList AttributeSettings { get; } = new RowAttributeUnit.TRowAttributeSettingList();

		public ISyncronizeVisualRowManagers Syncronizer
		{
			get { return FSyncronizer; }
			set
			{
				if (FSyncronizer != null)
					FSyncronizer.RemoveRowManager(this);
				FSyncronizer = value;
				if (FSyncronizer != null)
					FSyncronizer.AddRowManager(this);
			}
		}

		public void AddObserver(TVisualRowManagerNotification Observer) { FObservers.Add(Observer); }
		public void RemoveObserver(TVisualRowManagerNotification Observer) { FObservers.Remove(Observer); }

		public TColumnInfo FindColumn(string ID)
		{
			for (int I = 0; I < ColumnsInfo.Count; I++)
				if (((TColumnInfo)ColumnsInfo.get_Items(I)).ID == ID)
					return (TColumnInfo)ColumnsInfo.get_Items(I);
			return null;
		}

		/// <summary>Shows (Visible true) or hides the columns of ColumnIds, here and in the synchronized managers.</summary>
		public void SetVisibleColumns(string[] ColumnIds, bool Visible)
		{
			DoSetVisibleColumns(ColumnIds, Visible);
			if (FSyncronizer != null)
				FSyncronizer.SetVisibleColumns(this, ColumnIds, Visible);
		}

		internal void DoSetVisibleColumns(string[] ColumnIds, bool Visible)
		{
			foreach (string ID in ColumnIds)
			{
				TColumnInfo Column = FindColumn(ID);
				if (Column != null)
					Column.Visible = Visible;
			}
		}

		/// <summary>Puts Row under Parent (the root when null) at the end and tells the observers.</summary>
		public TCustomVisualRow AddRow(TCustomVisualRow Parent, TCustomVisualRow Row)
		{
			InsertRow(Parent, Row, -1);
			NotifyObservers(TVisualRowManagerCommand.vrmcInsertedRow, Row);
			return Row;
		}

		public void Clear()
		{
			while (Root.ChildCount > 0)
				RemoveRow(Root.get_Children(0));
			NotifyObservers(TVisualRowManagerCommand.vrmcClear, (TCustomVisualRow)Root);
		}

		public void NotifyObservers(TVisualRowManagerCommand aCommand, TCustomVisualRow aData)
		{
			foreach (TVisualRowManagerNotification Observer in FObservers.ToArray())
				Observer(aCommand, aData);
		}
	}
}

namespace CustomVisualRows.Units
{
	[TUnitName("CustomVisualRows")]
	public sealed partial class CustomVisualRows { }
}
