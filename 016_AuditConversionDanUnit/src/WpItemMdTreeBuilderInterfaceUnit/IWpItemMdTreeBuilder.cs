// Unit WpItemMdTreeBuilderInterfaceUnit (not in the tree): the builder of an audit file's work-paper items in the
// navigation tree, made by TAuditApp.WpItemMdTreeBuilderFactory (a subclass gives one) and told when the data changed.
namespace WpItemMdTreeBuilderInterfaceUnit
{
	public partial interface IWpItemMdTreeBuilder
	{
		void DataUpdated();
	}
}
