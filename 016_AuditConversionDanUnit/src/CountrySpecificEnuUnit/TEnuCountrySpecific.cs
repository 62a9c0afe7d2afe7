// Unit CountrySpecificEnuUnit (not in the tree): the English country specific of the audit tree, which TAuditModelManager
// makes for ENU files. No English tree is in the tree: this Danish program does not support English audit files, as
// TAuditModelManager.GetCountrySpecific says of the languages it does not know.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MvNavigationTreeUnit;

namespace CountrySpecificEnuUnit
{
	[TUnitName("CountrySpecificEnuUnit")]
	public partial class TEnuCountrySpecific : CountrySpecificBaseUnit.TBaseCountrySpecific
	{
		public TEnuCountrySpecific(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { }

		protected internal override string GetLocalLanguage() { return "ENU"; }

		static NotSupportedException NotSupported() { return new NotSupportedException("ENU not supported in TReRoot.GetCountrySpecific."); }

		public override TItemMd TreeFactory() { throw NotSupported(); }
		public override void CreateFundamentalData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreatePlanningData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateExameningData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateConclusionData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateReportingData(TItemMd ParentItem) { throw NotSupported(); }
		public override bool UseEstimationInErrorOnPosts() { throw NotSupported(); }
		public override int GetNumberOfStatusButtons() { throw NotSupported(); }
		public override void GetStatusButtonProperties(int IndexOfButton, ref ReTypes.TWhenStatus WhenStatus, ref string Hint, ref int Width) { throw NotSupported(); }
		public override string GetStatusAsString(ReTypes.TWhenStatus Status, [DefaultParameterValue(false)] bool GetCaptionStr) { throw NotSupported(); }
	}
}
