// The data provider of unit DataProviderUnit (not in the tree): the IDataProvider a report or document is generated
// from; it holds the items (sources of values) added to it, in their order, each under its name.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DataProviderItemInterfaceUnit;

namespace DataProviderUnit
{
	[Elrevia.Delphi.TUnitName("DataProviderUnit")]
	public partial class TDataProvider : DataProviderInterfaceUnit.IDataProvider
	{
		internal readonly List<KeyValuePair<string, IDataProviderItem>> FItems = new List<KeyValuePair<string, IDataProviderItem>>();

		public void Add([In] string Name, IDataProviderItem Item)
		{
			FItems.Add(new KeyValuePair<string, IDataProviderItem>(Name, Item));
		}
	}
}
