// The TA query manager of unit TaQueryManagerUnit (not in the tree): the storage unit's manager of the TA statement
// queries over the application's data (AppData); Load binds it to that data.
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace TaQueryManagerUnit
{
	[TUnitName("TaQueryManagerUnit")]
	public partial class TTaQueryManager : TMEPModelManager
	{
		public TaStatementUnit.IAppData AppData { get; set; }

		/// <summary>The queries answer from AppData once loaded.</summary>
		public bool Loaded { get; private set; }

		public void Load()
		{
			Loaded = AppData != null;
		}

		public partial class TaQueryManagerClass : MEPModelManagerClassRef
		{
			public static readonly TaQueryManagerClass Instance = new TaQueryManagerClass { FInstanceTypeHandle = typeof(TTaQueryManager).TypeHandle };
		}
	}
}
