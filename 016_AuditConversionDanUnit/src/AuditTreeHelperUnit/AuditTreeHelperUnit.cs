/*
 * Declares a callback that runs for one tree item and takes the item model as its only argument.
 */
using Elrevia.Delphi;
using MvNavigationTreeUnit;

namespace AuditTreeHelperUnit
{
	#region AuditTreeHelperUnit.TTreeItemCallback
	[Elrevia.Delphi.TUnitName("AuditTreeHelperUnit")]
	public delegate void TTreeItemCallback(TItemMd ItemMd);
	#endregion
} /* namespace AuditTreeHelperUnit */
