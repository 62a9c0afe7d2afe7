// A read file of this version gets what a new file of the Danish tree holds in its fundamental data and lacks: the
// documentation guide page (TDanCountrySpecific.CreateFundamentalData makes it; the process pages, the risk page and the
// template guide read its amount of documentation), first in its fundamental data, with the page's data.
namespace AuditConversionDanUnit
{
	public partial class TAuditConversionDan
	{
		protected internal override void SameVersion(VersionUnit.TBuildVersion AppVersion)
		{
			base.SameVersion(AppVersion);
			AuditStorageUnit.TAuditStorageUnit AuditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			MvNavigationTreeUnit.TItemMd Tree = AuditStorage.GetTreeModel(false);
			MvNavigationTreeUnit.TMvFormItemMd GuideItem = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance,
				MvModelUnit.ModelNode.ClassName(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance), Tree);
			MvNavigationTreeUnit.TItemMd FundamentalData = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{39A96EA1-97E8-40C5-BD04-D0D639EFF310}", Tree);
			if ((GuideItem == null) && (FundamentalData != null))
				GuideItem = FundamentalData.InsertModel(0, CountrySpecificDanUnit.TDanCountrySpecific.DocumentationGuideItemMd(), true);
			if (GuideItem != null)
				GuideItem.FormDataNeeded();
		}
	}
}
