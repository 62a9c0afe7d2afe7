// The form models that the Danish audit tree (TDanCountrySpecific.CreatePlanningData, TDanCountrySpecific.TreeAndSettings) and the
// year change (TAuditConversion) name and whose units are not in the tree: each stands as a page of its family, so the
// tree's items, the model manager and the year change can make, find, store and delete it. A page makes the models the
// tree's code reads at its address (its printout, TPrintReportGenerator, the Danish conversion) with its top panel; its
// view is a page frame of the tree that shows such models (TAuditMvView.GetGuiType).
// Form ids: the tree item's own where it gives one (TAuditConversionDan.Conversion2012_1Planning gives "EventsAndObservations" and
// "Instructions", the conversions "summary-judgement"); the summary planning's "Summary", where the conversions read it;
// else the class name without TMv/Model, as for the other forms
// whose ids are not in the tree. Groups: their family's (planning, routine description, summary review); the relation
// letter's "starting-documents" is the address TAuditConversionDan reads it at, the summary judgement's
// "summary-judgement" the one TPrintReportGenerator reads it at. TDanCountrySpecific.AddAptaTestToItemMd
// (not in the tree either) adds the APTA test's page (TMvAptaTestModel, form id "apta-test") under an item; its caption,
// guide text number and GUID are not in the tree and are set here.
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvStartPlanningHeadUnit
{
	public partial class TMvStartPlanningHeadModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class StartPlanningHeadKind : AuditFormMdFactory
		{
			public static new StartPlanningHeadKind Instance = new StartPlanningHeadKind();
			public StartPlanningHeadKind() { FInstanceTypeHandle = typeof(TMvStartPlanningHeadModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "planning"; }
		}
		public TMvStartPlanningHeadModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvStartPlanningHeadModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The top panel and the description TPrintStartPlanningHead prints under the page's checklist.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvPlanningUnit.TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			AddModel(new TStrMd("descriptiontext-memo", ""), true);
		}
	}
}

namespace MvSummaryJudgeMentListUnit
{
	public partial class TMvSummaryJudgementListModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryJudgementListKind : AuditFormMdFactory
		{
			public static new SummaryJudgementListKind Instance = new SummaryJudgementListKind();
			public SummaryJudgementListKind() { FInstanceTypeHandle = typeof(TMvSummaryJudgementListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "summary-judgement"; }
			public override string HardCodedFormId() { return "summary-judgement"; }
		}
		public TMvSummaryJudgementListModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvSummaryJudgementListModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The top panel and what TPrintSummaryJudgement reads: the statements ("toplist-endless": heading row,
		/// text, yes/no), the conclusion (the first row of "bottomlist-endless"), the note and the description.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvPlanningUnit.TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			TGridMd TopList = AddModel(new TGridMd("toplist-endless"), true);
			TopList.AddModel(new TColMd("menu", new TBoolMd("", false, true)), true);
			TopList.AddModel(new TColMd("labeltext-edit", new TStrMd("", "")), true);
			TopList.AddModel(new TColMd("YNchkbox", new TBoolMd("", false, true)), true);
			TGridMd BottomList = AddModel(new TGridMd("bottomlist-endless"), true);
			BottomList.AddModel(new TColMd("YNchkbox", new TBoolMd("", false, true)), true);
			BottomList.AddRow();
			AddModel(new TStrMd("notetext-memo", ""), true);
			AddModel(new TStrMd("descriptiontext-memo", ""), true);
		}
	}
}

namespace MvPlanningUnit
{
	public partial class TMvRelationLetterModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class RelationLetterKind : AuditFormMdFactory
		{
			public static new RelationLetterKind Instance = new RelationLetterKind();
			public RelationLetterKind() { FInstanceTypeHandle = typeof(TMvRelationLetterModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "starting-documents"; }
			public override string HardCodedFormId() { return "RelationLetter"; }
		}
		public TMvRelationLetterModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvRelationLetterModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The top panel and the observations TPrintReportGenerator prints for the engagement letter.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			AddModel(new TStrMd("observations-previous-audits-text", ""), true);
		}
	}

	public partial class TMvEventsAndObservationsPlanningModel : TMvPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EventsObservationsPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new EventsObservationsPlanningKind Instance = new EventsObservationsPlanningKind();
			public EventsObservationsPlanningKind() { FInstanceTypeHandle = typeof(TMvEventsAndObservationsPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			public override string HardCodedFormId() { return "EventsAndObservations"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvEventsAndObservationsPlanningModel(ItemMd); }
		}
		public TMvEventsAndObservationsPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvEventsAndObservationsPlanningModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}

	public partial class TMvEventsAndObservationsPlanning2Model : TMvPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EventsObservationsPlanning2Kind : TMvPlanningModel.PlanningKind
		{
			public static new EventsObservationsPlanning2Kind Instance = new EventsObservationsPlanning2Kind();
			public EventsObservationsPlanning2Kind() { FInstanceTypeHandle = typeof(TMvEventsAndObservationsPlanning2Model).TypeHandle; FClassParent = PlanningKind.Instance; }
			public override string HardCodedFormId() { return "EventsAndObservationsPlanning2"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvEventsAndObservationsPlanning2Model(ItemMd); }
		}
		public TMvEventsAndObservationsPlanning2Model(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvEventsAndObservationsPlanning2Model(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}

	public partial class TMvInstructionsPlanningModel : TMvPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class InstructionsPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new InstructionsPlanningKind Instance = new InstructionsPlanningKind();
			public InstructionsPlanningKind() { FInstanceTypeHandle = typeof(TMvInstructionsPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			public override string HardCodedFormId() { return "Instructions"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvInstructionsPlanningModel(ItemMd); }
		}
		public TMvInstructionsPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvInstructionsPlanningModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The instructions received and sent and the annotations (what TPrintReportGenerator prints).</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("received", ""), true);
			AddModel(new TStrMd("sent", ""), true);
			AddModel(new TStrMd("annotations", ""), true);
		}
	}

	public partial class TMvSummaryPlanningModel : TMvPlanningModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryPlanningKind : TMvPlanningModel.PlanningKind
		{
			public static new SummaryPlanningKind Instance = new SummaryPlanningKind();
			public SummaryPlanningKind() { FInstanceTypeHandle = typeof(TMvSummaryPlanningModel).TypeHandle; FClassParent = PlanningKind.Instance; }
			public override string HardCodedFormId() { return "Summary"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvSummaryPlanningModel(ItemMd); }
		}
		public TMvSummaryPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvSummaryPlanningModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The annotations and the selection (TPrintReportGenerator, GetSummaryText) and the risk, evaluation and
		/// budget texts the Danish conversion moves into the page.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("annotations", ""), true);
			AddModel(new TStrMd("selection", ""), true);
			AddModel(new TStrMd("risk", ""), true);
			AddModel(new TStrMd("evaluation", ""), true);
			AddModel(new TStrMd("budget", ""), true);
		}
	}
}

namespace MvRoutineDescriptionUnit
{
	public partial class TMvRoutineDescriptionHeadModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class RoutineDescriptionHeadKind : AuditFormMdFactory
		{
			public static new RoutineDescriptionHeadKind Instance = new RoutineDescriptionHeadKind();
			public RoutineDescriptionHeadKind() { FInstanceTypeHandle = typeof(TMvRoutineDescriptionHeadModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "routine-description"; }
		}
		public TMvRoutineDescriptionHeadModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvRoutineDescriptionHeadModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
		/// <summary>The top panel and the description and conclusion TPrintRoutineDescriptionHead prints.</summary>
		public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
		{
			MvPlanningUnit.TMvPlanningModel.EstablishTopPanel(this, ItemMd, FormCaption);
			AddModel(new TStrMd("descriptiontext-memo", ""), true);
			AddModel(new TStrMd("conclusion-memo", ""), true);
		}
	}
}

namespace MvAnalysisHeadUnit
{
	public partial class TMvAnalysisHeadModel : MvRoutineDescriptionUnit.TMvRoutineDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AnalysisHeadKind : MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory
		{
			public static readonly AnalysisHeadKind AnalysisHeadItem = new AnalysisHeadKind();
			public AnalysisHeadKind() { FInstanceTypeHandle = typeof(TMvAnalysisHeadModel).TypeHandle; }
			public override string HardCodedFormId() { return "Analysis-head"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvAnalysisHeadModel(ItemMd); }
		}
		public TMvAnalysisHeadModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvAnalysisHeadModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = OptionalModelFlag.mCopyFull) : base(ModelElement, FileVersion, Flag) { }
	}
}

namespace MvKeyRatioSummaryReviewUnit
{
	public partial class TMvKeyRatioSummaryReviewModel : MvSummaryReviewUnit.TMvSummaryReviewModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class KeyRatioSummaryKind : ReviewLookup
		{
			public static readonly new KeyRatioSummaryKind Instance = new KeyRatioSummaryKind();
			public KeyRatioSummaryKind() { FInstanceTypeHandle = typeof(TMvKeyRatioSummaryReviewModel).TypeHandle; FClassParent = ReviewLookup.Instance; }
			public override string HardCodedFormId() { return "KeyRatioSummaryReview"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvKeyRatioSummaryReviewModel(ItemMd); }
		}
		public TMvKeyRatioSummaryReviewModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
	}
}

namespace MvErrorNotationSummaryDocumentUnit
{
	public partial class TMvErrorNotationSummaryModel : MvSummaryReviewUnit.TMvSummaryReviewModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ErrorNotationSummaryKind : ReviewLookup
		{
			public static readonly new ErrorNotationSummaryKind Instance = new ErrorNotationSummaryKind();
			public ErrorNotationSummaryKind() { FInstanceTypeHandle = typeof(TMvErrorNotationSummaryModel).TypeHandle; FClassParent = ReviewLookup.Instance; }
			public override string HardCodedFormId() { return "ErrorNotationSummary"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvErrorNotationSummaryModel(ItemMd); }
		}
		public TMvErrorNotationSummaryModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
	}
}

namespace CountrySpecificDanUnit
{
	public partial class TDanCountrySpecific
	{
		public static void AddAptaTestToItemMd(TItemMd ParentItemMd)
		{
			ParentItemMd.AddModel(CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(TDanCountrySpecific.CountryContext.DocumentationContext, new TMvFormItemMd(nameof(MvAptaTestUnit.TMvAptaTestModel), MvAptaTestUnit.TMvAptaTestModel.AptaTestModelFactory.Instance.HardCodedFormId(), "APTA-test", 0, "{6E0C2F7A-3B1D-4C8E-9A55-2D7F41B8C903}", false, false, TItemType.itNormal, true, TVisible.visAlways), TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull), true);
		}
	}
}
