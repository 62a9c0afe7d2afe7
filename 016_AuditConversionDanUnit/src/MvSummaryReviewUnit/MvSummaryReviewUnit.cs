// Models of "GR - Samlad kontroll av slutsatser och åtgärder"
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;

namespace MvSummaryReviewUnit
{
    #region TExtraStepsObj
    /// <summary>
    /// Pairs a post string with a step model, both held in internal fields set by the constructor.
    /// </summary>
    internal class TExtraStepsObj
    {
        internal TStepMd FStepModel;
        internal string FPost;

        public TExtraStepsObj(string aPost, TStepMd aStepModel)
        {
            FPost = aPost;
            FStepModel = aStepModel;
        }

        /// <summary>
        /// Hands this object to TObjectHelper.Free.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
    #endregion

    #region TMvSummaryReviewHeadModel
    [TUnitName("MvSummaryReviewUnit")]
    public partial class TMvSummaryReviewHeadModel : TMvSummaryReviewModel
    {
        /// <summary>
        /// Builds a new model for a form item; the model contents are added later by PageFactory.
        /// </summary>
        public TMvSummaryReviewHeadModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Rebuilds the model from a saved XML element for the given file version.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TMvSummaryReviewHeadModel(IXMLNode ModelElement, string FileVersion,
            ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
            : base(ModelElement, FileVersion, Flag)
        {
        }

        /// <summary>
        /// Adds an empty conclusion memo and its pm, letter and modified flags after the base
        /// setup.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(new TStrMd("conclusion", ""), true);
            AddModel(new TBoolMd("add-to-pm-conclusion", false, true), true);
            AddModel(new TBoolMd("add-to-letter-conclusion", false, true), true);
            AddModel(new TBoolMd("add-to-modified-conclusion", false, true), true);
        }

        /// <summary>
        /// Always answers true, whatever the model's contents.
        /// </summary>
        public override bool IsHeadDoc()
        {
            return true;
        }
    }
    #endregion
}

namespace MvEvaluationOfAchievedAuditCheckListUnit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvUtilsUnit;

    #region TMvFirstEACheckListModel
    [TUnitName("MvEvaluationOfAchievedAuditCheckListUnit")]
    public partial class TMvFirstEACheckListModel : TMvEvaluationOfAchievedAuditCheckListModel
    {
        /// <summary>
        /// Builds a new model for a form item; the model contents are added later by PageFactory.
        /// </summary>
        public TMvFirstEACheckListModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Rebuilds the model from a saved XML element for the given file version.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TMvFirstEACheckListModel(IXMLNode ModelElement, string FileVersion,
            ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
            : base(ModelElement, FileVersion, Flag)
        {
        }

        /// <summary>
        /// Does not call base.PageFactory. Instead it passes CheckListPageFactory the storage unit
        /// taken from ItemMd, ItemMd itself and the runtime class's HardCodedFormId. An as cast
        /// that yields null would throw here.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            CheckListPageFactory(TMvUtil.GetAppStorageUnitFromModel(
                ItemMd), ItemMd, (TObjectHelper.ClassType(this) as FirstEACheckListModelClass).HardCodedFormId());
        }
    }
    #endregion
}
