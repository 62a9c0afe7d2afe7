// ServiceProviderUnit.TServiceProvider (not in the tree): the one instance through which the Delphi code reaches the
// services the .NET host registers (the SIE import control, the print nodes of commands...). A service the host has not
// set is null.
namespace ServiceProviderUnit
{
	[Elrevia.Delphi.TUnitName("ServiceProviderUnit")]
	public partial class TServiceProvider
	{
		private static TServiceProvider FInstance;

		public static TServiceProvider GetInstance()
		{
			if (FInstance == null)
				FInstance = new TServiceProvider();
			return FInstance;
		}

		public ISieImportControlServiceUnit.ISieImportControlService SieImportControlServices { get; set; }

		/// <summary>The host's print nodes of the navigation tree's commands (TCommandItemMd.FactoryPrintNode).</summary>
		public MvNavigationTreeUnit.IFactoryPrintNode_Command FactoryPrintNode_Command { get; set; }
	}
}
