// MvEvaluationOfAchievedAuditCheckListUnit.TMvEvaluationOfAchievedAuditCheckListModel (not in the tree): the checklist pages
// of the evaluation of the achieved audit under summary-review (TGenericCheckListFrame reads the "reviewing-audit-summery"
// one's conclusion when it converts it to the generic checklist; TPrintEvaluationOfAchievedAudit prints its "checklist" and
// "conclusion"). CheckListPageFactory builds a page as TGenericCheckListModel.PageFactory does: the sign-off header and the
// checklist models of the form id. Also the class reference of TMvFirstEACheckListModel (MvSummaryReviewUnit.cs).
using System;
using System.Runtime.InteropServices;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using GenericCheckListFrameUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using TopPanelFrameUnit;

namespace MvEvaluationOfAchievedAuditCheckListUnit
{
	[TUnitName("MvEvaluationOfAchievedAuditCheckListUnit")]
	public partial class TMvEvaluationOfAchievedAuditCheckListModel : AuditFormMdUnit.TAuditFormMd
	{
		public TMvEvaluationOfAchievedAuditCheckListModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		[TIdentifier("CreateXml")]
		public TMvEvaluationOfAchievedAuditCheckListModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }

		/// <summary>The sign-off header (captioned with the menu item's caption) and the checklist models of FormId.</summary>
		public void CheckListPageFactory(TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd ItemMd, string FormId)
		{
			TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.TopPanelKind.Basic, this, ItemMd.Caption, "");
			TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0);
			TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
			TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
			TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.Instance, this, FormId, false);
		}

		[TMethod(4)]
		public static TMvEvaluationOfAchievedAuditCheckListModel GetEvaluationOfAchievedAuditCheckListModel(AchievedAuditKind Self, TBaseAppStorageUnit AppStorageUnit, string aYear, string FormId)
		{
			return MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + FormId)) as TMvEvaluationOfAchievedAuditCheckListModel;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AchievedAuditKind : AuditFormMdFactory
		{
			public static new AchievedAuditKind Instance = new AchievedAuditKind();
			public AchievedAuditKind() { FInstanceTypeHandle = typeof(TMvEvaluationOfAchievedAuditCheckListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "summary-review"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvEvaluationOfAchievedAuditCheckListModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvEvaluationOfAchievedAuditCheckListModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvFirstEACheckListModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FirstEACheckListModelClass : TMvEvaluationOfAchievedAuditCheckListModel.AchievedAuditKind
		{
			public static new FirstEACheckListModelClass Instance = new FirstEACheckListModelClass();
			public FirstEACheckListModelClass() { FInstanceTypeHandle = typeof(TMvFirstEACheckListModel).TypeHandle; FClassParent = AchievedAuditKind.Instance; }
			public override string HardCodedFormId() { return "reviewing-audit-summery"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvFirstEACheckListModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvFirstEACheckListModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
