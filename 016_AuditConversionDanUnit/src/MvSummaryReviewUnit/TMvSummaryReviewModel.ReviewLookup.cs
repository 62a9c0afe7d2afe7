// The class reference of TMvSummaryReviewModel (not in the tree; its callers name it ReviewLookup, its instance Instance /
// SourceGuid / SummaryModelId / SummaryReviewId / SummaryReviewModelId): the pages under /root/years[n]/summary-review.
using System;
using System.Runtime.InteropServices;

namespace MvSummaryReviewUnit
{
	public partial class TMvSummaryReviewModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ReviewLookup : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new ReviewLookup Instance;
			public static ReviewLookup SourceGuid, SummaryModelId, SummaryReviewId, SummaryReviewModelId;
			public ReviewLookup() { FInstanceTypeHandle = typeof(TMvSummaryReviewModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
			static ReviewLookup() { Instance = SourceGuid = SummaryModelId = SummaryReviewId = SummaryReviewModelId = new ReviewLookup(); }
			public override string GroupString() { return "summary-review"; }
			public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvSummaryReviewModel(ItemMd); }
			public override object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag Flag = default(MvModelUnit.ModelNode.OptionalModelFlag))
			{
				return new TMvSummaryReviewModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
