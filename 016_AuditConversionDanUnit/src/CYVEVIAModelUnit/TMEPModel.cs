// The model base of the storage framework (unit CYVEVIAModelUnit, not in the tree): a model held by a model manager,
// shown in a view (TImportControlModel, TReRowManagerModel, TAuditMvModel...).
using Elrevia.Delphi;
using DataModelTypes;

namespace CYVEVIAModelUnit
{
	[TUnitName("CYVEVIAModelUnit")]
	public partial class TMEPModel : IMEPModel
	{
		internal IMEPModelManager FModelManager;

		public TMEPModel(IMEPModelManager ModelManager) { FModelManager = ModelManager; }

		public IMEPModelManager ModelManager { get { return FModelManager; } }
		public IMEPModelManager GetModelManager() { return FModelManager; }
		public object GetInstance() { return this; }
		public void Free() { TObjectHelper.Free(this); }

		/// <summary>The class reference of the models (model classes derive theirs from it).</summary>
		public partial class CYVEVIAModelClassRef : ClassReference { }
	}
}

namespace CYVEVIAModelUnit.Units
{
	[TUnitName("CYVEVIAModelUnit")]
	public sealed partial class CYVEVIAModelUnit { }
}
