// The model manager base of the storage framework (unit CYVEVIAModelManagerUnit, not in the tree): a storage unit
// holds one model manager of each class (InsertModelManager); a manager holds its models and makes their views.
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using DataModelTypes;

namespace CYVEVIAModelManagerUnit
{
	[TUnitName("CYVEVIAModelManagerUnit")]
	public partial class TMEPModelManager : IMEPModelManager, IDisposable
	{
		protected internal bool Disposed_;
		internal CYVEVIAStorageUnitUnit.TMEPStorageUnit FStorageUnit;
		internal readonly List<IMEPModel> FModels = new List<IMEPModel>();

		public TMEPModelManager() { }

		public CYVEVIAStorageUnitUnit.TMEPStorageUnit StorageUnit { get { return FStorageUnit; } }
		public object GetStorageUnit() { return FStorageUnit; }

		public int ModelsCount { get { return FModels.Count; } }
		public IMEPModel get_Models(int Index) { return FModels[Index]; }
		public void AddModel(IMEPModel Model) { FModels.Add(Model); }
		public void RemoveModel(IMEPModel Model) { FModels.Remove(Model); }

		/// <summary>The Delphi (VCL) view of a model; null when the manager has none.</summary>
		protected internal virtual IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView) { return null; }
		/// <summary>The WPF view of a model; null when the manager has none.</summary>
		protected internal virtual IMEPView CreateWpfView(IMEPModel Model, object Options) { return null; }
		public virtual bool HasDelphiView(IMEPModel Model) { return true; }

		public virtual void Destroy()
		{
			if (!Disposed_)
			{
				FModels.Clear();
				Disposed_ = true;
			}
		}

		public void Dispose() { Destroy(); }
		public void Free() { Dispose(); }

		/// <summary>The class reference of the model managers: InsertModelManager creates the manager it names.</summary>
		public partial class MEPModelManagerClassRef : ClassReference { }
	}
}

namespace CYVEVIAModelManagerUnit.Units
{
	[TUnitName("CYVEVIAModelManagerUnit")]
	public sealed partial class CYVEVIAModelManagerUnit { }
}
