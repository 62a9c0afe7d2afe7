// The class reference of TDanCountrySpecific (TreeFactory passes its own, GetMetaFromObject(this), as the Self of the
// base's static methods).
namespace CountrySpecificDanUnit
{
	public partial class TDanCountrySpecific
	{
		public partial class CountryContext : CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle
		{
			public static readonly CountryContext Instance = new CountryContext { FInstanceTypeHandle = typeof(TDanCountrySpecific).TypeHandle };
			public static CountryContext DocumentationContext { get { return Instance; } }
		}
	}
}

namespace CountrySpecificDanUnit
{
	// The members of TDanCountrySpecific the tree lacks: its constructor (TAuditModelManager.GetCountrySpecific), its
	// language, the fundamental data with the pages of it whose forms are in the tree (the documentation guide, which the
	// process pages, the risk page and the template guide read, and the assignment entry, under the guid the conversions
	// give it), the conclusion's diagram analysis (TDanCountrySpecific.Diagram.cs), and the phases whose Danish forms are
	// not in the tree: their nodes (made by TreeFactory) stay empty.
	public partial class TDanCountrySpecific
	{
		/// <summary>The item kinds of the other version's tree under the names the Danish tree gives them: a desktop item
		/// is a form that groups the forms under it (this version's itActiveForms, which TMvCompanyDescriptionModel and
		/// TMvRoutineDescriptionModel look for on their group items), a normal item a plain form (itForm).</summary>
		internal static class TItemType
		{
			internal const MvNavigationTreeUnit.TItemType itNormal = MvNavigationTreeUnit.TItemType.itForm;
			internal const MvNavigationTreeUnit.TItemType itDesktop = MvNavigationTreeUnit.TItemType.itActiveForms;
			/// <summary>A command item has no form kind: the value a plain TItemMd has.</summary>
			internal const MvNavigationTreeUnit.TItemType itNone = MvNavigationTreeUnit.TItemType.itForm;
		}

		public TDanCountrySpecific(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { }

		protected internal override string GetLocalLanguage() { return "DAN"; }

		/// <summary>The documentation guide page and the assignment entry page, shown for every documentation amount (0x3FFF:
		/// all of them), as their stage.</summary>
		public override void CreateFundamentalData(MvNavigationTreeUnit.TItemMd TreeItem)
		{
			TreeItem.AddModel(DocumentationGuideItemMd(), true);
			TreeItem.AddModel(SetAmountOfDocumentation(CountryContext.Instance, new MvNavigationTreeUnit.TMvFormItemMd(
				MvModelUnit.ModelNode.ClassName(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance), "Opgaveindtastning", 0,
				"{9956C756-CCA8-4919-BB28-84FCE9020905}", true, false, TItemType.itNormal, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet)0x3FFF), true);
		}

		/// <summary>The documentation guide's tree item (its page at /root/years[1]/fundamentaldata/documentation-guide).</summary>
		public static MvNavigationTreeUnit.TMvFormItemMd DocumentationGuideItemMd()
		{
			return SetAmountOfDocumentation(CountryContext.Instance, new MvNavigationTreeUnit.TMvFormItemMd(
				MvModelUnit.ModelNode.ClassName(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance), "Dokumentationsguide", 0,
				"{5B0C7E1A-2D44-4F0B-9A61-3C8E2F7D9B10}", true, false, TItemType.itNormal, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet)0x3FFF) as MvNavigationTreeUnit.TMvFormItemMd;
		}

		public override void CreateExameningData(MvNavigationTreeUnit.TItemMd TreeItem) { }
		public override void CreateConclusionData(MvNavigationTreeUnit.TItemMd TreeItem) { AddDiagramAnalysisItemMd(TreeItem); }
		public override void CreateReportingData(MvNavigationTreeUnit.TItemMd ParentItem) { }
	}
}
