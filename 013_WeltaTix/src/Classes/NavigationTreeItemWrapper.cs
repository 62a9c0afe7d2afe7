using MvNavigationTreeUnit;

namespace WeltaTix.Classes
{
  // An item of the navigation tree as the tree view of NavigationView holds it (its DataContext).
  public class NavigationTreeItemWrapper
  {
    public NavigationTreeItemWrapper(TItemMd itemMd)
    {
      ItemMd = itemMd;
    }

    public TItemMd ItemMd { get; private set; }
  }
}
