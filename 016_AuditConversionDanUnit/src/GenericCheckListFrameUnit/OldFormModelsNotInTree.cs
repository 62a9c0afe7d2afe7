// The older form models TGenericCheckListFrame.ConvertOldCheckLists reads when a file made before the generic checklists
// is opened (their units are not in the tree): MvDescriptionListUnit.TMvDescriptionListModel, MvAssessmentUnit.
// TMvAssessmentModel, MvReviewAccountsUnit.TMvReviewAccountsModel, MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel.
// Each stands as a page of its family with no models of its own: a saved page is read back from the file with the
// models it was saved with (the conversion reads their notes, conclusions and checklist grids), and Get...Model finds
// it at /root/years[1]/<group>/<form id> (the callers give the form ids). Their groups are not in the tree: here they
// are the class name without TMv/Model, in the tree's lower-case dashed form.
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDescriptionListUnit
{
	[TUnitName("MvDescriptionListUnit")]
	public partial class TMvDescriptionListModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DescriptionListKind : AuditFormMdFactory
		{
			public static new DescriptionListKind Instance = new DescriptionListKind();
			public DescriptionListKind() { FInstanceTypeHandle = typeof(TMvDescriptionListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "description-list"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvDescriptionListModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) { return new TMvDescriptionListModel(ModelElement, FileVersion, Flag); }
		}
		public TMvDescriptionListModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		[TIdentifier("CreateXml")]
		public TMvDescriptionListModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		[TMethod(4)]
		public static TMvDescriptionListModel GetDescriptionListModel(DescriptionListKind Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
		{
			return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + FormId)) as TMvDescriptionListModel;
		}
	}
}

namespace MvAssessmentUnit
{
	[TUnitName("MvAssessmentUnit")]
	public partial class TMvAssessmentModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AssessmentKind : AuditFormMdFactory
		{
			public static new AssessmentKind Instance = new AssessmentKind();
			public AssessmentKind() { FInstanceTypeHandle = typeof(TMvAssessmentModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "assessment"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvAssessmentModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) { return new TMvAssessmentModel(ModelElement, FileVersion, Flag); }
		}
		public TMvAssessmentModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		[TIdentifier("CreateXml")]
		public TMvAssessmentModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		[TMethod(4)]
		public static TMvAssessmentModel GetAssessmentModel(AssessmentKind Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
		{
			return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + FormId)) as TMvAssessmentModel;
		}
	}
}

namespace MvReviewAccountsUnit
{
	[TUnitName("MvReviewAccountsUnit")]
	public partial class TMvReviewAccountsModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ReviewAccountsKind : AuditFormMdFactory
		{
			public static new ReviewAccountsKind Instance = new ReviewAccountsKind();
			public ReviewAccountsKind() { FInstanceTypeHandle = typeof(TMvReviewAccountsModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "review-accounts"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvReviewAccountsModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) { return new TMvReviewAccountsModel(ModelElement, FileVersion, Flag); }
		}
		public TMvReviewAccountsModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		[TIdentifier("CreateXml")]
		public TMvReviewAccountsModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		[TMethod(4)]
		public static TMvReviewAccountsModel GetReviewAccountsModel(ReviewAccountsKind Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
		{
			return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + FormId)) as TMvReviewAccountsModel;
		}
	}
}

namespace MvClosingAuditCheckListUnit
{
	[TUnitName("MvClosingAuditCheckListUnit")]
	public partial class TMvClosingAuditCheckListModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClosingAuditKind : AuditFormMdFactory
		{
			public static new ClosingAuditKind Instance = new ClosingAuditKind();
			public ClosingAuditKind() { FInstanceTypeHandle = typeof(TMvClosingAuditCheckListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "closing-audit-check-list"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvClosingAuditCheckListModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) { return new TMvClosingAuditCheckListModel(ModelElement, FileVersion, Flag); }
		}
		public TMvClosingAuditCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		[TIdentifier("CreateXml")]
		public TMvClosingAuditCheckListModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		[TMethod(4)]
		public static TMvClosingAuditCheckListModel GetClosingAuditCheckListModel(ClosingAuditKind Self, TBaseAppStorageUnit AppStorageUnit, [In] string aYear, [In] string FormId)
		{
			return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + FormId)) as TMvClosingAuditCheckListModel;
		}
	}
}
