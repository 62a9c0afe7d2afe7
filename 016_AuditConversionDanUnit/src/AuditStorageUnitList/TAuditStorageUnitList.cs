// The list of open audit files of unit AuditStorageUnitList (not in the tree): TAuditApp's storage units, found by the
// id of their framework storage unit; the active one is the last inserted. A new one is listed, then set up (Init: its model
// root, default metadata, year 1; the managers it makes look their unit up in this list); a file read into it replaces that.
using System.Collections.Generic;
using Elrevia.Delphi;
using AuditStorageUnit;

namespace AuditStorageUnitList
{
	[TUnitName("AuditStorageUnitList")]
	public partial class TAuditStorageUnitList
	{
		readonly List<TAuditStorageUnit> FList = new List<TAuditStorageUnit>();

		public int Count { get { return FList.Count; } }
		public TAuditStorageUnit this[int Index] { get { return FList[Index]; } }

		/// <summary>The active audit file: the last one inserted, or null.</summary>
		public TAuditStorageUnit Active { get { return FList.Count > 0 ? FList[FList.Count - 1] : null; } }

		/// <summary>The active audit file, inserted through the application (with its user control handlers) when there is none.</summary>
		public TAuditStorageUnit ForceActive { get { return Active ?? AuditAppUnit.Units.AuditAppUnit.AuditApp.InsertAuditStorageUnit(); } }

		public TAuditStorageUnit InsertAuditStorage()
		{
			TAuditStorageUnit Result = new TAuditStorageUnit();
			FList.Add(Result);
			Result.Init();
			return Result;
		}

		/// <summary>The audit file whose framework storage unit has this id; null when none.</summary>
		public TAuditStorageUnit Find(int StorageUnitId)
		{
			foreach (TAuditStorageUnit Unit in FList)
				if (Unit.StorageUnit.Id == StorageUnitId)
					return Unit;
			return null;
		}

		/// <summary>Removes the audit file and frees it (its framework storage unit goes with it).</summary>
		public void Delete(int Index)
		{
			TAuditStorageUnit Unit = FList[Index];
			FList.RemoveAt(Index);
			Unit.Dispose();
		}

		public void Delete(TAuditStorageUnit Unit)
		{
			int Index = FList.IndexOf(Unit);
			if (Index >= 0) Delete(Index);
		}
	}
}
