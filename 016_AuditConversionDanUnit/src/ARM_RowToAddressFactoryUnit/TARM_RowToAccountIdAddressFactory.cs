// The row-to-account-id address factory of unit ARM_RowToAddressFactoryUnit (the unit's class is in the tree, this
// class was not): TAuditApp registers it with the two getters of the active audit file's income statement and balance
// sheet visual row managers and keeps them. (The address manager that would ask it for the addresses of rows,
// CyveviaAddressManagerUnit, is not in the tree, nor is anything that asks for them.)
using Elrevia.Delphi;

namespace ARM_RowToAddressFactoryUnit
{
	public delegate AccountVisualRows.TVisualRowManager TOnGetVisualRowManager();

	[TUnitName("ARM_RowToAddressFactoryUnit")]
	public partial class TARM_RowToAccountIdAddressFactory
	{
		static TARM_RowToAccountIdAddressFactory FFactory;

		public TOnGetVisualRowManager OnGetIncomeStatementRowManager { get; private set; }
		public TOnGetVisualRowManager OnGetBalanceSheetRowManager { get; private set; }

		/// <summary>The factory registered last (null before RegisterFactroy).</summary>
		public static TARM_RowToAccountIdAddressFactory Factory { get { return FFactory; } }

		/// <summary>Makes the factory of class Creator with the getters of the two visual row managers.</summary>
		public static void RegisterFactroy(ObjectClassRef Creator, TOnGetVisualRowManager OnGetIncomeStatementRowManager, TOnGetVisualRowManager OnGetBalanceSheetRowManager)
		{
			TARM_RowToAccountIdAddressFactory Factory = (TARM_RowToAccountIdAddressFactory)Creator.Create();
			Factory.OnGetIncomeStatementRowManager = OnGetIncomeStatementRowManager;
			Factory.OnGetBalanceSheetRowManager = OnGetBalanceSheetRowManager;
			FFactory = Factory;
		}

		public partial class RowToAccountIdAddressFactoryCreator : ClassReference
		{
			public static readonly RowToAccountIdAddressFactoryCreator Instance = new RowToAccountIdAddressFactoryCreator { FInstanceTypeHandle = typeof(TARM_RowToAccountIdAddressFactory).TypeHandle };
		}
	}
}
