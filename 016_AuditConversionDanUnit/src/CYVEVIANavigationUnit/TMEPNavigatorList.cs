// The navigator list of unit CYVEVIANavigationUnit (not in the tree): TAuditApp's NavigatorList property has this type;
// nothing in the tree creates or fills one, so it holds no members yet.
namespace CYVEVIANavigationUnit
{
	[Elrevia.Delphi.TUnitName("CYVEVIANavigationUnit")]
	public partial class TMEPNavigatorList
	{
	}
}
