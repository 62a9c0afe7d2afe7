// TNavigationViewServices' notification (unit NavigationViewInterface, not in the tree): the tree's changes (the selected
// item, the item under the pointer, a redraw) told to whoever listens (the shell's attached-files view, InfoViewModel).
namespace NavigationViewInterface
{
	public partial class TNavigationViewServices
	{
		public static event TNotifyNavigationViewEvent NotifyNavigationViewEventHandler;

		public static void NotifyOnChange(TNavigationViewEvent NavigationViewEvent, object Sender)
		{
			TNotifyNavigationViewEvent Handler = NotifyNavigationViewEventHandler;
			if (Handler != null)
				Handler(NavigationViewEvent, Sender);
		}
	}
}
