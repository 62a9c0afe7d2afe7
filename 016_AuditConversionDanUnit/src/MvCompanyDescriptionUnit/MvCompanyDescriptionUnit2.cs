// Models of "Företagsbeskrivning"
using Elrevia.Delphi;
using Elrevia.Vcl;
using BaseAppStorageUnit;
using MvCompanyDescriptionViewUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintOwnReportUnit;
using ReTypes;
using RiskFrameUnit;
using TopPanelFrameUnit;

namespace MvCompanyDescriptionUnit
{
    #region TSummaryCompanyDescriptionModel
    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TSummaryCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Key of the description memo; PageFactory registers a TStrMd under it and
        /// AddOwnReportData reads it back by the same key, so the two must stay in step.
        /// </summary>
        public const string cDescriptiontextMemo = "descriptiontext-memo";
        public const string cOperationMemo = "operation-memo";
        public const string cStrategyMemo = "strategy-memo";
        public const string cManagementObjectiveMemo = "management-objective-memo";
        public const string cIndustryMemo = "industry-memo";

        /// <summary>
        /// Builds a new model for a form item; all setup happens in the base constructor and later
        /// in PageFactory.
        /// </summary>
        public TSummaryCompanyDescriptionModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Rebuilds the model from a saved XML element for the given file version; when Flag is
        /// omitted it takes the enum's default value.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TSummaryCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion,
            ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
            : base(ModelElement, FileVersion, Flag)
        {
        }

        /// <summary>
        /// Runs the base page setup first, then adds the top-panel signature and date models, the
        /// description memo and its three inclusion flags to this model.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            // Client and auditor responsible sign-and-date models start with empty strings, a zero
            // TDateTime and false, using the Basic panel kind.
            TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
            TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
            // The memo starts empty; AddOwnReportData reports it with the caption of Label2.
            AddModel(new TStrMd(cDescriptiontextMemo, ""), true);

            // conclusion lists
            AddModel(new TBoolMd("add-to-pm-description", false, true), true);
            // These flag keys must match the array passed to AddNoteCb3 in AddOwnReportData, or
            // the report looks up flags that were never created.
            AddModel(new TBoolMd("add-to-letter-description", false, true), true);
            AddModel(new TBoolMd("add-to-modified-description", false, true), true);
        }

        /// <summary>
        /// Creates a description frame with no owner only to borrow a label caption as the note
        /// heading, adds the description note with its three flags, frees the frame, and then
        /// appends the risk summary.
        /// </summary>
        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit,
            TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            TMvCompanyDescriptionFrame Frame;
            string Caption;

            // The frame has a null owner, so nothing else frees it; the try/finally frees it even
            // if AddNoteCb3 throws.
            Frame = new TMvCompanyDescriptionFrame(null);
            try
            {
                // memo-controls
                Caption = Frame.Label2.Caption;
                // Passes the memo key and its three flag keys, in the same order as PageFactory
                // created them, with ncNotes and the caller's report options.
                ReportPage.AddNoteCb3(Caption, this, cDescriptiontextMemo,
                    new string[] { "add-to-pm-description",
                    "add-to-letter-description",
                    "add-to-modified-description" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
            finally
            {
                // Frees the frame before the risk summary runs, because that step reads nothing
                // from the frame.
                TObjectHelper.Free(Frame);
            }
            // Summering av risk- och väsentlighetsbedömning
            TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
        }
    }
    #endregion

    #region TBusinessDescriptionModel
    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TBusinessDescriptionModel : TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Builds a new model for a form item; the model contents are added later by PageFactory.
        /// </summary>
        public TBusinessDescriptionModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Rebuilds the model from a saved XML element for the given file version.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TBusinessDescriptionModel(IXMLNode ModelElement, string FileVersion,
            ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
            : base(ModelElement, FileVersion, Flag)
        {
        }

        /// <summary>
        /// Adds three memo groups after the base setup: description, business goal and management
        /// goal. Each memo is followed by its pm, letter and modified flags. Unlike the summary
        /// model, no top-panel sign-and-date models are created here.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            // The literal is the same text as
            // TSummaryCompanyDescriptionModel.cDescriptiontextMemo, so both models store the
            // description under the same key.
            AddModel(new TStrMd("descriptiontext-memo", ""), true);

            // conclusion lists
            AddModel(new TBoolMd("add-to-pm-description", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description", false, true), true);
            AddModel(new TBoolMd("add-to-modified-description", false, true), true);

            // Business goal memo; its flag keys carry the -business suffix.
            AddModel(new TStrMd("businessgoal-memo", ""), true);

            // conclusion lists
            AddModel(new TBoolMd("add-to-pm-business", false, true), true);
            AddModel(new TBoolMd("add-to-letter-business", false, true), true);
            AddModel(new TBoolMd("add-to-modified-business", false, true), true);

            // Management goal memo; its flag keys carry the -management suffix.
            AddModel(new TStrMd("managementgoal-memo", ""), true);
            // conclusion lists
            AddModel(new TBoolMd("add-to-pm-management", false, true), true);
            AddModel(new TBoolMd("add-to-letter-management", false, true), true);
            AddModel(new TBoolMd("add-to-modified-management", false, true), true);
        }

        /// <summary>
        /// Reports the three memos in the order PageFactory built them, each under the caption of
        /// its own frame label. It then frees the frame and appends the risk summary.
        /// </summary>
        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit,
            TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            TMvCompanyDescriptionFrame Frame;
            string Caption;

            Frame = new TMvCompanyDescriptionFrame(null);
            try
            {
                // memo-controls
                Caption = Frame.Label2.Caption;
                ReportPage.AddNoteCb3(Caption, this, "descriptiontext-memo",
                    new string[] { "add-to-pm-description",
                    "add-to-letter-description",
                    "add-to-modified-description" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);

                // Label9 supplies the heading for the business goal note.
                Caption = Frame.Label9.Caption;
                ReportPage.AddNoteCb3(Caption, this, "businessgoal-memo",
                    new string[] { "add-to-pm-business",
                    "add-to-letter-business",
                    "add-to-modified-business" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);

                // Label20 supplies the heading for the management goal note.
                Caption = Frame.Label20.Caption;
                ReportPage.AddNoteCb3(Caption, this, "managementgoal-memo",
                    new string[] { "add-to-pm-management",
                    "add-to-letter-management",
                    "add-to-modified-management" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
            finally
            {
                // Runs on every path out of the try, so the frame is freed even if a note fails to
                // be added.
                TObjectHelper.Free(Frame);
            }
            // Summering av risk- och väsentlighetsbedömning
            TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
        }
    }
    #endregion
}
