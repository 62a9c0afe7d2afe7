// The class reference of TDanCountrySpecific (TreeFactory passes its own, GetMetaFromObject(this), as the Self of the
// base's static methods).
namespace CountrySpecificDanUnit
{
	public partial class TDanCountrySpecific
	{
		public partial class CountryContext : CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle
		{
			public static readonly CountryContext Instance = new CountryContext { FInstanceTypeHandle = typeof(TDanCountrySpecific).TypeHandle };
		}
	}
}

namespace CountrySpecificDanUnit
{
	// The members of TDanCountrySpecific the tree lacks: its constructor (TAuditModelManager.GetCountrySpecific), its
	// language, and the phases whose Danish forms are not in the tree: their nodes (made by TreeFactory) stay empty.
	public partial class TDanCountrySpecific
	{
		public TDanCountrySpecific(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { }

		protected internal override string GetLocalLanguage() { return "DAN"; }

		public override void CreateFundamentalData(MvNavigationTreeUnit.TItemMd TreeItem) { }
		public override void CreateExameningData(MvNavigationTreeUnit.TItemMd TreeItem) { }
		public override void CreateConclusionData(MvNavigationTreeUnit.TItemMd TreeItem) { }
		public override void CreateReportingData(MvNavigationTreeUnit.TItemMd ParentItem) { }
	}
}
