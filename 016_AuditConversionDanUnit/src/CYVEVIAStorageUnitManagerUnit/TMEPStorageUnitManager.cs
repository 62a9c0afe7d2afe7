// The storage units of the application (unit CYVEVIAStorageUnitManagerUnit, not in the tree): one manager holds them
// by id; each new unit's file storage takes the application's file storage options.
using System.Collections.Generic;
using Elrevia.Delphi;
using CYVEVIAStorageUnitUnit;
using DataModelTypes;
using FileStorageOptionsComponentUnit;

namespace CYVEVIAStorageUnitManagerUnit
{
	[TUnitName("CYVEVIAStorageUnitManagerUnit")]
	public class TMEPStorageUnitManager
	{
		static TMEPStorageUnitManager FInstance;
		readonly List<TMEPStorageUnit> FStorageUnits = new List<TMEPStorageUnit>();
		public TFileStorageOptionsComponent FileStorageOptions;

		public static TMEPStorageUnitManager GetInstance()
		{
			if (FInstance == null) FInstance = new TMEPStorageUnitManager();
			return FInstance;
		}

		public int Count { get { return FStorageUnits.Count; } }

		public TMEPStorageUnit InsertStorageUnit(IMEPModelManagerInitializator Initializator)
		{
			TMEPStorageUnit Result = new TMEPStorageUnit(Initializator, FileStorageOptions);
			FStorageUnits.Add(Result);
			return Result;
		}

		public TMEPStorageUnit FindStorageUnit(int Id)
		{
			foreach (TMEPStorageUnit Unit in FStorageUnits)
				if (Unit.Id == Id) return Unit;
			return null;
		}

		public void DeleteStorageUnit(int Id)
		{
			TMEPStorageUnit Unit = FindStorageUnit(Id);
			if (Unit != null)
			{
				FStorageUnits.Remove(Unit);
				Unit.Free();
			}
		}
	}
}

namespace CYVEVIAStorageUnitManagerUnit.Units
{
	[TUnitName("CYVEVIAStorageUnitManagerUnit")]
	public sealed partial class CYVEVIAStorageUnitManagerUnit { }
}
