// BuildPrintTreeUnit (not in the tree): builds the print tree of an audit file (what the print dialog, and the year
// change's PDF of all documentation, print): under the root the print nodes of the navigation tree's top nodes
// (TItemMd.FactoryPrintNode: headlines over the pages). Null when the file has nothing to print.
namespace BuildPrintTreeUnit.Units
{
	[Elrevia.Delphi.TUnitName("BuildPrintTreeUnit")]
	public sealed partial class BuildPrintTreeUnit
	{
		public static PrintTreeUnit.TPrintTreeRoot BuildPrtTree(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			AuditStorageUnit.TAuditStorageUnit Storage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			MvNavigationTreeUnit.TItemMd Tree = Storage == null ? null : Storage.GetTreeModel(true);
			if (Tree == null) return null;
			PrintTreeUnit.TPrintTreeRoot Root = new PrintTreeUnit.TPrintTreeRoot();
			for (int I = 0; I < Tree.ModelCount(); I++)
			{
				MvNavigationTreeUnit.TItemMd Item = Tree.GetModel(I) as MvNavigationTreeUnit.TItemMd;
				PrintTreeUnit.TPrintNode Node = Item == null ? null : Item.FactoryPrintNode();
				if (Node != null) Root.Add(Node);
			}
			if (Root.Count > 0) return Root;
			Root.Free();
			return null;
		}
	}
}
