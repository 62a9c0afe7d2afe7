// Units that the model views and their error handlers (MvCheckListViewUnit, MvAuditStepErrorUnit,
// MvSummaryReviewUnit.TFundamentalDataErrorHandler, MvDiagram_AnalysisFrameUnit) name only in their uses clauses
// (`using X;`) and that are not in the tree: nothing of them is used, so each stands here as an empty namespace
// (as in UsesOnlyUnits.cs).
namespace AkReg.Sql { }
namespace StringUnit { }
namespace MvModelVisitorUnit { }
namespace MvModelualizerTypesUnit { }
namespace MvAuditStepConditionElementUnit { }
namespace StorageUtilsUnit { }
namespace S2BaseVarUnit { }
namespace WorkpageRowUnit { }
namespace FundamentalDataUnit { }
namespace TemplateStepUnit { }
namespace CyveviaCaptionUnit { }
namespace MvAuditStepExtendedElementUnit { }
namespace DirtyWorkpageElementUnit { }
namespace BaseAppModelUnit { }
namespace HbRevisionsManagerUnit { }
