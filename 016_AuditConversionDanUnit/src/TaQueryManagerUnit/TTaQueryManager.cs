// The TA query manager of unit TaQueryManagerUnit (not in the tree): the storage unit's manager of the TA statement
// queries over the application's data (AppData); Load binds it to that data.
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace TaQueryManagerUnit
{
	[TUnitName("TaQueryManagerUnit")]
	public partial class TTaQueryManager : TMEPModelManager, TaStatementUnit.ITaNotifyApp
	{
		/// <summary>The chart of accounts the newest account references of the queries (AccountsNewCOAT) are for.</summary>
		internal const string NewestChartOfAccounts = "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}";

		public TaStatementUnit.IAppData AppData { get; set; }

		/// <summary>The queries answer from AppData once loaded.</summary>
		public bool Loaded { get; private set; }

		public void Load()
		{
			Loaded = AppData != null;
		}

		public DataProviderInterfaceUnit.IDataProvider GetDataProvider()
		{
			return AppData.GetDataProvider();
		}

		/// <summary>The application's data uses the newest chart of accounts, so the queries' new account references apply.</summary>
		public bool NewChartOfAccountsTypeActive()
		{
			return (AppData != null) && Elrevia.Vcl.Units.SysUtils.AnsiSameText(NewestChartOfAccounts, AppData.GetActiveChartOfAccounts());
		}

		public partial class TaQueryManagerClass : MEPModelManagerClassRef
		{
			public static readonly TaQueryManagerClass Instance = new TaQueryManagerClass { FInstanceTypeHandle = typeof(TTaQueryManager).TypeHandle };
		}
	}
}
