// The unit WordProcessorModelManagerUnit (not in the tree): the manager of an audit file's word processor models
// (TAuditStorageUnit.WpModelManager), each known by its Identifier.
using Elrevia.Delphi;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerUnit
{
	[TUnitName("WordProcessorModelManagerUnit")]
	public partial class TWordProcessorModelManager : CYVEVIAModelManagerUnit.TMEPModelManager
	{
		public new TWordProcessorModel get_Models(int Index) { return (TWordProcessorModel)base.get_Models(Index); }
		public TWordProcessorModel this[int Index] => get_Models(Index);

		/// <summary>The model of the Identifier, or null.</summary>
		public TWordProcessorModel FindModel(int Identifier)
		{
			for (int I = 0; I < ModelsCount; I++)
				if (get_Models(I).Identifier == Identifier) return get_Models(I);
			return null;
		}

		/// <summary>A new empty model with the Identifier (one already there of that Identifier is replaced).</summary>
		public TWordProcessorModel InsertModel(int Identifier)
		{
			DeleteModel(Identifier);
			TWordProcessorModel Result = new TWordProcessorModel(this, Identifier);
			AddModel(Result);
			SetChanged();
			return Result;
		}

		public void DeleteModel(int Identifier)
		{
			TWordProcessorModel Model = FindModel(Identifier);
			if (Model == null) return;
			RemoveModel(Model);
			SetChanged();
		}

		internal void SetChanged()
		{
			if (StorageUnit != null) StorageUnit.SetAnythingChanged(true);
		}

		public partial class WordProcessorModelManagerClass : MEPModelManagerClassRef
		{
			public static readonly WordProcessorModelManagerClass Instance = new WordProcessorModelManagerClass { FInstanceTypeHandle = typeof(TWordProcessorModelManager).TypeHandle };
		}
	}
}

namespace WordProcessorModelManagerUnit.Units
{
	[TUnitName("WordProcessorModelManagerUnit")]
	public sealed partial class WordProcessorModelManagerUnit { }
}
