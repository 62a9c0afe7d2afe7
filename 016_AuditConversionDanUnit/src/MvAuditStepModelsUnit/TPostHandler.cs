// TPostHandler of MvAuditStepModelsUnit (not in the tree): what a post of the audit template offers to the step, work
// paper and planning frames. A post has risks when it stands in the audit post list, risks on account claims when it
// also has claims; it has a time of control (the step's times are chosen from the template's when-list) when that list
// holds more than one time, else every new step gets the one time there is. Which posts lack a time of control in the
// original is not in the tree: the when-list decides for all of them.
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public static partial class TPostHandler
	{
		public static bool PostHasRisks(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post)
		{
			return TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1) != null;
		}

		public static bool PostHasRisksOnAccountClaim(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post)
		{
			TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1);
			return PostMd != null && PostMd.AccountClaimList != null && PostMd.AccountClaimList.Count > 0;
		}

		/// <summary>True when the post's steps choose their times; TimeOfControlRef: the template's first time ("" when none).</summary>
		public static bool PostHasTimeOfControl([In] string Post, out string TimeOfControlRef)
		{
			TimeOfControlRef = "";
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			ModelNode WhenList = AppStorageUnit == null ? null : TAuditStepHandler.FindWhenList(AppStorageUnit, 1);
			if (WhenList == null || WhenList.ModelCount() == 0) return false;
			TimeOfControlRef = WhenList.GetModel(0).Id;
			return WhenList.ModelCount() > 1;
		}
	}
}
