// The members of TNorCountrySpecific the tree lacks: its class reference (DocumentationScope, the Self its tree code passes
// to the base's static methods), its constructor (TAuditModelManager.GetCountrySpecific) and language. The Norwegian
// tree itself (TreeFactory, the other phases, the status buttons) is not in the tree: this Danish program does not
// support Norwegian audit files, as TAuditModelManager.GetCountrySpecific says of the languages it does not know.
using System;
using System.Runtime.InteropServices;
using MvNavigationTreeUnit;

namespace CountrySpecificNorUnit
{
	[Elrevia.Delphi.TUnitName("CountrySpecificNorUnit")]
	public partial class TNorCountrySpecific : CountrySpecificBaseUnit.TBaseCountrySpecific
	{
		public partial class DocumentationScope : CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle
		{
			public static readonly DocumentationScope Instance = new DocumentationScope { FInstanceTypeHandle = typeof(TNorCountrySpecific).TypeHandle };
		}

		public TNorCountrySpecific(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { }

		protected internal override string GetLocalLanguage() { return "NOR"; }

		static NotSupportedException NotSupported() { return new NotSupportedException("NOR not supported in TReRoot.GetCountrySpecific."); }

		public override TItemMd TreeFactory() { throw NotSupported(); }
		public override void CreateFundamentalData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateConclusionData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateReportingData(TItemMd ParentItem) { throw NotSupported(); }
		// The Norwegian planning and examining phases (first-commit TNorCountrySpecific.cs / .2.cs) name the models of the
		// Norwegian program, which are not in the tree: those two files stay out of the build and these stand for them.
		public override void CreatePlanningData(TItemMd TreeItem) { throw NotSupported(); }
		public override void CreateExameningData(TItemMd TreeItem) { throw NotSupported(); }
		public override bool UseEstimationInErrorOnPosts() { throw NotSupported(); }
		public override int GetNumberOfStatusButtons() { throw NotSupported(); }
		public override void GetStatusButtonProperties(int IndexOfButton, ref ReTypes.TWhenStatus WhenStatus, ref string Hint, ref int Width) { throw NotSupported(); }
		public override string GetStatusAsString(ReTypes.TWhenStatus Status, [DefaultParameterValue(false)] bool GetCaptionStr) { throw NotSupported(); }
	}
}
