// Unit TaStatementUnit (not in the tree): IAppData, the application's data as the TA statement queries see it
// (TAuditStorageUnit implements it and hands itself to its TTaQueryManager); ITaNotifyApp, what the queries ask
// of the application (TTaQueryManager answers); TTaStatementExecuteOptions, the texts a query report is run with.
namespace TaStatementUnit
{
	public partial interface IAppData
	{
		DataProviderInterfaceUnit.IDataProvider GetDataProvider();
		string GetActiveChartOfAccounts();
	}

	public partial interface ITaNotifyApp
	{
		/// <summary>The data provider the queries' amounts and fields are read through.</summary>
		DataProviderInterfaceUnit.IDataProvider GetDataProvider();
	}

	/// <summary>The texts of a query report: its index line, an alternative header and what the query is connected to.</summary>
	public partial struct TTaStatementExecuteOptions
	{
		public string IndexText;
		public string AlternativeHeaderText;
		public string ReportConnectedTo_Caption;
		public string ReportConnectedTo_Text;
	}
}
