// The application's hold on the storage unit manager (unit CYVEVIAStorageUnitManagerComponentUnit, not in the tree):
// it gives the manager the file storage options and the event that sets up each new model manager.
using System.ComponentModel;
using Elrevia.Delphi;
using CYVEVIAStorageUnitManagerUnit;
using FileStorageOptionsComponentUnit;

namespace CYVEVIAStorageUnitManagerComponentUnit
{
	public delegate void TInitModelManagerEvent(object Settings);

	[TUnitName("CYVEVIAStorageUnitManagerComponentUnit")]
	public class TMEPStorageUnitManagerComponent : Component
	{
		public TInitModelManagerEvent OnInitModelManager;

		public TMEPStorageUnitManagerComponent(Component AOwner) { }

		public TFileStorageOptionsComponent FileStorageOptions
		{
			get { return TMEPStorageUnitManager.GetInstance().FileStorageOptions; }
			set { TMEPStorageUnitManager.GetInstance().FileStorageOptions = value; }
		}

		public void Free() { Dispose(); }
	}
}
