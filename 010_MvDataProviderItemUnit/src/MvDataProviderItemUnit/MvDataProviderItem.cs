// The data provider interfaces (DataProviderInterfaceUnit, DataProviderItemInterfaceUnit, not in the tree) and the Mv model's item of a data
// provider (MvDataProviderItemUnit: 010 holds its class reference): the report and document generators ask a
// provider's items for the values at addresses; this item answers from the model tree of its model manager.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace DataProviderItemInterfaceUnit
{
	/// <summary>One source of values of a data provider.</summary>
	public interface IDataProviderItem
	{
		object GetAsObject();
		bool InitSectionData([In] string SectionData);
		bool DoneSectionData([In] string SectionData);
	}
}

namespace DataProviderInterfaceUnit
{
	/// <summary>
	/// A data provider: the items (sources of values) the report and document generators ask, each added under a
	/// name. (Of the value members, which take report addresses, only ValueAsFloat is written here.)
	/// </summary>
	public interface IDataProvider
	{
		void Add([In] string Name, DataProviderItemInterfaceUnit.IDataProviderItem Item);
		/// <summary>The value at a report address (a CyveviaAddressInterfaceUnit.ICyveviaAddress) as a number, from the
		/// first item that answers that kind of address; 0 when none does.</summary>
		double ValueAsFloat(object Address);
	}
}

namespace DataProviderInterfaceUnit.Units
{
	[TUnitName("DataProviderInterfaceUnit")]
	public sealed partial class DataProviderInterfaceUnit { }
}

namespace MvDataProviderItemUnit
{
	[TUnitName("MvDataProviderItemUnit")]
	public partial class TMvDataProviderItem
	{
		internal MvModelUnit.TModelManager FModelManager;

		public TMvDataProviderItem(MvModelUnit.TModelManager ModelManager) { FModelManager = ModelManager; }

		public MvModelUnit.TModelManager ModelManager { get { return FModelManager; } }

		/// <summary>The model at a model address ("/root/..."), null when there is none.</summary>
		public MvModelUnit.ModelNode GetModel([In] string Address)
		{
			return FModelManager == null ? null : FModelManager.GetModelWithAddress(Address);
		}

		public object GetAsObject() { return this; }
		public bool InitSectionData([In] string SectionData) { return false; }
		public bool DoneSectionData([In] string SectionData) { return false; }
	}
}
