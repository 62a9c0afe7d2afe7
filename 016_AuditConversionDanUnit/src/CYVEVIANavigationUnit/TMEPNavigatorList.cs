// The navigator list of unit CYVEVIANavigationUnit (not in the tree): TAuditApp's NavigatorList, the history of the
// pages shown (a TMEPNavigator for each: TAuditViewNavigator for a form page of the tree...). InsertItem records a
// visit after the current one; the visits after the current one are dropped, as in a browser's history.
using System.Collections.Generic;

namespace CYVEVIANavigationUnit
{
	/// <summary>One visit of the navigator list.</summary>
	[Elrevia.Delphi.TUnitName("CYVEVIANavigationUnit")]
	public abstract partial class TMEPNavigator
	{
	}

	[Elrevia.Delphi.TUnitName("CYVEVIANavigationUnit")]
	public partial class TMEPNavigatorList
	{
		internal readonly List<TMEPNavigator> FItems = new List<TMEPNavigator>();
		internal int FIndex = -1;

		public int Count { get { return FItems.Count; } }
		public TMEPNavigator get_Items(int Index) { return FItems[Index]; }

		public void InsertItem(TMEPNavigator Item)
		{
			FItems.RemoveRange(FIndex + 1, FItems.Count - FIndex - 1);
			FItems.Add(Item);
			FIndex = FItems.Count - 1;
		}
	}
}
