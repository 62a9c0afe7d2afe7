// The data provider item of the account row manager (unit ARM_DataProviderItem, not in the tree): the source of an
// audit file's account row values in a data provider (TAuditStorageUnit.GetDataProvider adds it). The value members,
// which take report addresses, come with the address units.
using System.Runtime.InteropServices;

namespace ARM_DataProviderItem
{
	[Elrevia.Delphi.TUnitName("ARM_DataProviderItem")]
	public partial class TARM_DataProviderItem : DataProviderItemInterfaceUnit.IDataProviderItem
	{
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		public TARM_DataProviderItem(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) { FAppStorageUnit = AppStorageUnit; }

		public object GetAsObject() { return this; }
		public bool InitSectionData([In] string SectionData) { return false; }
		public bool DoneSectionData([In] string SectionData) { return false; }
	}
}
