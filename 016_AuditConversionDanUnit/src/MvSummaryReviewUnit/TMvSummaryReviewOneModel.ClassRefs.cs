// The class references of TMvSummaryReviewOneModel (SummaryReviewOneKind; instances Instance / SummaryReviewOneId) and
// TMvSummaryReviewHeadModel (SummaryReviewHeadKind), not in the tree: the pages summary-review/summary-review-one and
// summary-review/summary-review-head (TAuditConversionDan.Conversion2012_1's conversion names these places).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvSummaryReviewUnit
{
	public partial class TMvSummaryReviewOneModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryReviewOneKind : TMvSummaryReviewModel.ReviewLookup
		{
			public static new SummaryReviewOneKind Instance;
			public static SummaryReviewOneKind SummaryReviewOneId { get { return Instance; } }
			public SummaryReviewOneKind() { FInstanceTypeHandle = typeof(TMvSummaryReviewOneModel).TypeHandle; FClassParent = TMvSummaryReviewModel.ReviewLookup.Instance; }
			static SummaryReviewOneKind() { Instance = new SummaryReviewOneKind(); }
			public override string HardCodedFormId() { return "summary-review-one"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvSummaryReviewOneModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvSummaryReviewOneModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvSummaryReviewHeadModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryReviewHeadKind : TMvSummaryReviewModel.ReviewLookup
		{
			public static new SummaryReviewHeadKind Instance;
			public SummaryReviewHeadKind() { FInstanceTypeHandle = typeof(TMvSummaryReviewHeadModel).TypeHandle; FClassParent = TMvSummaryReviewModel.ReviewLookup.Instance; }
			static SummaryReviewHeadKind() { Instance = new SummaryReviewHeadKind(); }
			public override string HardCodedFormId() { return "summary-review-head"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvSummaryReviewHeadModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvSummaryReviewHeadModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
