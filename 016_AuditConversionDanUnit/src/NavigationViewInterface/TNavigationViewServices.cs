// Unit NavigationViewInterface's service holder (not in the tree; INavigationView stands in
// MvNavigationTreeUnit/UNavigationTreeUnit.cs): the application's one navigation view, set by the view that shows the
// tree, read by TAuditApp / TAuditStorageUnit (null while no view is shown).
namespace NavigationViewInterface
{
	public partial class TNavigationViewServices
	{
		public static INavigationView NavigationView { get; set; }

		/// <summary>Starts the services with no navigation view (TAuditApp's constructor).</summary>
		public static void Init() { NavigationView = null; }
	}
}
