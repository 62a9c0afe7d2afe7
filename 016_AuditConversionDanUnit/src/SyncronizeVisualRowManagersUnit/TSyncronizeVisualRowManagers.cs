// The synchronizer of unit SyncronizeVisualRowManagersUnit (not in the tree): the visual row managers sharing it show
// and hide the same columns.
using System.Collections.Generic;
using Elrevia.Delphi;
using CustomVisualRows;

namespace SyncronizeVisualRowManagersUnit
{
	[TUnitName("SyncronizeVisualRowManagersUnit")]
	public partial class TSyncronizeVisualRowManagers : ISyncronizeVisualRowManagers
	{
		readonly List<TCustomVisualRowManager> FRowManagers = new List<TCustomVisualRowManager>();

		/// <summary>AOwner: the owner of the synchronizer (TAuditStorageUnit passes none).</summary>
		public TSyncronizeVisualRowManagers(object AOwner) { }

		public void AddRowManager(TCustomVisualRowManager RowManager)
		{
			if (!FRowManagers.Contains(RowManager))
				FRowManagers.Add(RowManager);
		}

		public void RemoveRowManager(TCustomVisualRowManager RowManager) { FRowManagers.Remove(RowManager); }

		public void SetVisibleColumns(TCustomVisualRowManager Sender, string[] ColumnIds, bool Visible)
		{
			foreach (TCustomVisualRowManager RowManager in FRowManagers)
				if (RowManager != Sender)
					RowManager.DoSetVisibleColumns(ColumnIds, Visible);
		}
	}
}
