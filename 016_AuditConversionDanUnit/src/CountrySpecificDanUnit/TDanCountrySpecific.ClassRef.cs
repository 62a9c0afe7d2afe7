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
	// language, the fundamental data with the one page of it whose form is in the tree (the assignment entry, under the guid
	// the conversions give it), the conclusion's diagram analysis (TDanCountrySpecific.Diagram.cs), and the phases whose
	// Danish forms are not in the tree: their nodes (made by TreeFactory) stay empty.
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

		/// <summary>The assignment entry page, shown for every documentation amount (0x3FFF: all of them), as its stage.</summary>
		public override void CreateFundamentalData(MvNavigationTreeUnit.TItemMd TreeItem)
		{
			TreeItem.AddModel(SetAmountOfDocumentation(CountryContext.Instance, new MvNavigationTreeUnit.TMvFormItemMd(
				MvModelUnit.ModelNode.ClassName(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance), "Opgaveindtastning", 0,
				"{9956C756-CCA8-4919-BB28-84FCE9020905}", true, false, TItemType.itNormal, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet)0x3FFF), true);
		}

		public override void CreateExameningData(MvNavigationTreeUnit.TItemMd TreeItem) { }
		public override void CreateConclusionData(MvNavigationTreeUnit.TItemMd TreeItem) { AddDiagramAnalysisItemMd(TreeItem); }
		public override void CreateReportingData(MvNavigationTreeUnit.TItemMd ParentItem) { }
	}
}
