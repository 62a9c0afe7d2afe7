/*
 * Holds the model for the company-description forms of an audit year. It decides whether a form
 * holds any entered text, builds the form's report comments, and offers static helpers that find
 * sibling forms and materiality values by address in the app storage. GenerateReport picks a view
 * frame by the form's Id and reads label captions from it as group headings. It then sends each
 * memo through an AddComment chain that tries the PM target, then the letter target, then the
 * modified target. Most static getters resolve lowercased addresses under
 * /root/years[1]/company-description. ConvertYear deletes fields from the same MaterialityNumber
 * node. Several methods cast the storage unit to TAuditStorageUnit, so callers must pass that
 * storage type.
 */
using AuditFormMdUnit;
using AuditReportGeneratorUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CustMsgUnit;
using GenericCheckListFrameUnit;
using KeyRatioFrameUnit;
using PostConnectionUnit;
using MvUtilsUnit;
using MvNavigationTreeUnit;
using MvCheckListUnit;
using RiskFrameUnit;
using System;
using SignatureFrameUnit;
using TopPanelFrameUnit;
using MvPlanning_MaterialityNumberViewUnit;
using MvUnderstandingTheClientViewUnit;
using MvCompanyDescriptionViewUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// Object: TMvCompanyDescriptionModel
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("MvCompanyDescriptionUnit")]
    public partial class TMvCompanyDescriptionModel : AuditFormMdUnit.TAuditFormMd
    {

        public MvCheckListUnit.TMvCheckListModel CheckListModel;

        /// <summary>
        /// Sets up the page around this model: a basic top panel with the form caption and guide
        /// text, three signature blocks, and then all risk models. Each Establish call receives
        /// this model as the owner of what it creates.
        /// </summary>
        public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [System.Runtime.InteropServices.In] string FormCaption)
        {
            // A direct cast, so a storage unit that is not a TAuditStorageUnit throws
            // InvalidCastException here, before any panel is built.
            AuditStorageUnit.TAuditStorageUnit AppStorageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel( ItemMd);
            // The guide text is not stored on the item itself; it is fetched by
            // ItemMd.GuideTextNumber through the customer override message lookup, so a number
            // with no message gets whatever GetMsg returns for it.
            TopPanelFrameUnit.TTopPanel_Frame.EstablishBasicMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, FormCaption, CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, ItemMd.GuideTextNumber));
            // The approved-by, client and auditor signature blocks are all seeded with two empty
            // strings and zero. The client and auditor blocks also pass false.
            TopPanelFrameUnit.TTopPanel_Frame.EstablishApprovedByMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishClientRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            TopPanelFrameUnit.TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, this, "", "", 0, false);
            // Risk models are attached last and need the audit storage unit resolved above;
            // UseRiskPanel further down lists the form Ids that have no risk panel.
            RiskFrameUnit.TRisk_Frame.EstablishAllRiskMd(AppStorageUnit, this);
        }

        /// <summary>
        /// Static helper that returns the key ratio form of the given year. It hands the key ratio
        /// kind's hard-coded form Id to the static GetCompanyDescriptionModel and returns the
        /// result as a plain ModelNode.
        /// </summary>
        public static MvModelUnit.ModelNode GetKeyRatioModel(TMvCompanyDescriptionModel.CompanyDescriptionKeys Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
        {
            return TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, aYear, TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId());
        }

        /// <summary>
        /// Same lookup as GetKeyRatioModel, but for the materiality number form. The result is
        /// whatever model sits at that year's address, or null.
        /// </summary>
        public static MvModelUnit.ModelNode GetMaterialityNumberModel(TMvCompanyDescriptionModel.CompanyDescriptionKeys Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
        {
            return TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, aYear, TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId());
        }

        /// <summary>
        /// Returns the instance itself, so code that holds this type can reach the model through
        /// the same method name used by the static lookups.
        /// </summary>
        public TMvCompanyDescriptionModel GetCompanyDescriptionModel()
        {
            return this;
        }

        /// <summary>
        /// Reports true as soon as any listed text field holds a non-blank value or any row of the
        /// applications grid is non-empty. Fields missing from this form count as empty, so one
        /// method serves every form variant even though each variant has only some of these fields.
        /// </summary>
        public override bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvModelUnit.ModelNode md;
            // Starts false. Every later line only ORs into it, so the order of the checks never
            // changes the result.
            bool HasData = false;
            // The value is trimmed before it is compared with the empty string. A memo holding
            // only spaces, for example "   ", trims to "" and WStrCmp returns 0, so it does not
            // count as data.
            md = base.GetModelWithAddress("descriptiontext-memo");
            // Once HasData is true, the || short-circuits and the trim and compare on the right
            // are skipped; the address lookup on the line above still runs for each field.
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("summary-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("businessgoal-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("managementgoal-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("specialinterest-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("generalcondition-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("auditor-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("systemmanager-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("hardware-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("admission-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("backup-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("changesandupdates-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("operatingsystem-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            // The applications field is a grid, not a string, so it is checked row by row instead
            // of by trimming a value.
            md = base.GetModelWithAddress("applications");
            if (md != null)
            {
                MvModelUnit.TGridMd grid = md as MvModelUnit.TGridMd;
                // With RowCount() of 0 the loop body never runs. The loop keeps visiting every row
                // even after a non-empty one is found, but the result stays true.
                for (int i = 0; i <= grid.RowCount() - 1; i++)
                    HasData = HasData || !grid.EmptyRow(i);
            }
            md = base.GetModelWithAddress("result1-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("smallcompany-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("unexpected-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("conclusion-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("lastyearevaluation-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("evaluation-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            // The fields from observation to annotations have no -memo suffix but are read and
            // tested the same way as the memo fields.
            md = base.GetModelWithAddress("observation");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("control");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("taxlimit");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("annotations");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            // The countermeasure and note memos are checked last; they belong to the customer
            // knowledge form that GenerateReport handles below.
            md = base.GetModelWithAddress("countermeasure-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            md = base.GetModelWithAddress("note-memo");
            HasData = HasData || md != null && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.SysUtils.Trim((md as MvModelUnit.TStrMd).Value), "") != 0;
            return HasData;
        }

        /// <summary>
        /// Builds report content for this form. It chooses a branch by comparing base.Id with the
        /// hard-coded form Ids, creates the matching view frame only to read label captions, and
        /// adds comments for that form's fields. When SumOfRisksReport is set, it then appends all
        /// risks.
        /// </summary>
        public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
        {
            object frame;
            // A fresh result object for each call. Every branch adds into it, and it is returned
            // to the caller.
            AuditReportGeneratorUnit.TReportGeneratorData ReportData = new AuditReportGeneratorUnit.TReportGeneratorData();
            // WStrCmp returning 0 means the strings are equal. The branches are tested in order,
            // and the first match wins.
            if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId()) == 0)
            {
                // The frame is built with a null owner and used only for its captions. The finally
                // block below frees it.
                frame = new MvPlanning_MaterialityNumberViewUnit.TMvMaterialityNumberFrame(null);
                try
                {
                    if (frame != null)
                    {
                        string groupStr;
                        // The caption text of the frame label becomes the group heading under
                        // which the comment for this field is filed.
                        groupStr = (frame as MvPlanning_MaterialityNumberViewUnit.TMvMaterialityNumberFrame).Label99.Caption;
                        // The nested ifs form a fallback chain. The letter call runs only if the
                        // PM call returns false, and the modified call runs only if the letter
                        // call also returns false, so at most one of these calls can return true
                        // for each field. The last argument tests one bit of Settings.Statuses:
                        // with Statuses set to rgsToPM plus rgsToModified, the three calls receive
                        // true, false and true.
                        if (!ReportData.AddComment(groupStr, this, "taxlimit", "add-to-pm-other", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                            if (!ReportData.AddComment(groupStr, this, "taxlimit", "add-to-letter-other", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                ReportData.AddComment(groupStr, this, "taxlimit", "add-to-modified-other", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        // The annotations field is filed under a second caption with the
                        // conclusion tags, separate from the taxlimit comment above it.
                        groupStr = (frame as MvPlanning_MaterialityNumberViewUnit.TMvMaterialityNumberFrame).Label8.Caption;
                        if (!ReportData.AddComment(groupStr, this, "annotations", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                            if (!ReportData.AddComment(groupStr, this, "annotations", "add-to-letter-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                ReportData.AddComment(groupStr, this, "annotations", "add-to-modified-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                    }

                }

                finally
                {
                    // Freeing the frame in finally releases it even if reading a caption or adding
                    // a comment throws.
                    Elrevia.Delphi.TObjectHelper.Free(frame);
                }
            }
            else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId()) == 0)
            {
                // Branch for the key ratio form. Only the annotations field is reported. Its PM
                // target uses the conclusion tag, and its letter and modified targets use the
                // description tags.
                frame = new KeyRatioFrameUnit.TKeyRatio_Frame(null);
                try
                {
                    if (frame != null)
                    {
                        string groupStr;
                        groupStr = (frame as KeyRatioFrameUnit.TKeyRatio_Frame).AnnotationsLabel1.Caption;
                        if (!ReportData.AddComment(groupStr, this, "annotations", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                            if (!ReportData.AddComment(groupStr, this, "annotations", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                ReportData.AddComment(groupStr, this, "annotations", "add-to-modified-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                    }

                }

                finally
                {
                    // The frame is released here in the same way as in the materiality branch.
                    Elrevia.Delphi.TObjectHelper.Free(frame);
                }
            }
            else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TMvUnderstandingTheClientModel.UnderstandingClientKeys.Instance.HardCodedFormId()) == 0)
            {
                // Branch for the understanding-the-client form. It files descriptiontext-memo
                // under the frame's CaptionLabel with the description tags.
                frame = new MvUnderstandingTheClientViewUnit.TMvUnderstandingTheClientFrame(null);
                try
                {
                    if (frame != null)
                    {
                        string groupStr;
                        groupStr = (frame as MvUnderstandingTheClientViewUnit.TMvUnderstandingTheClientFrame).CaptionLabel.Caption;
                        if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-pm-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                            if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-modified-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                    }

                }

                finally
                {
                    Elrevia.Delphi.TObjectHelper.Free(frame);
                }
            }
            else
            {
                // Every other Id lands here and uses the company description frame. If base.Id
                // matches none of the inner tests, the frame is created and freed without adding
                // anything.
                frame = new MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame(null);
                try
                {
                    // Thirteen Ids share the plain description handling: the summary form's
                    // hard-coded Id and the twelve literal section Ids from historical-development
                    // to insurance. Each of them reports descriptiontext-memo under Label2.
                    if (frame != null)
                        if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.Instance.HardCodedFormId()) == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "historical-development") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "financial-situation") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "long-term-planning") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "business-situation") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "organization") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "personnel") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "customers-and-sales") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "contractor-and-purchasing") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "production-services") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "financial-control") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "other") == 0 || Elrevia.Delphi.Units.System.WStrCmp(base.Id, "insurance") == 0)
                        {
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label2.Caption;
                            // Same PM, then letter, then modified fallback as the other branches,
                            // with the description tags.
                            if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-pm-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-modified-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TBusinessDescriptionModel.BusinessDescriptionKind.Instance.HardCodedFormId()) == 0)
                        {
                            // The business description form reports three memos, each under its
                            // own label caption: the description text, the business goal and the
                            // management goal. Each memo uses its own tag family.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label2.Caption;
                            if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-pm-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "descriptiontext-memo", "add-to-modified-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label9.Caption;
                            if (!ReportData.AddComment(groupStr, this, "businessgoal-memo", "add-to-pm-business", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "businessgoal-memo", "add-to-letter-business", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "businessgoal-memo", "add-to-modified-business", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label20.Caption;
                            if (!ReportData.AddComment(groupStr, this, "managementgoal-memo", "add-to-pm-management", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "managementgoal-memo", "add-to-letter-management", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "managementgoal-memo", "add-to-modified-management", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TOwnerManagementDescriptionModel.OwnerManagementDescriptionKind.Instance.HardCodedFormId()) == 0)
                        {
                            // The owner and management form reports the special-interest memo and
                            // the general-condition memo, under Label29 and Label30.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label29.Caption;
                            if (!ReportData.AddComment(groupStr, this, "specialinterest-memo", "add-to-pm-special-interest", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "specialinterest-memo", "add-to-letter-special-interest", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "specialinterest-memo", "add-to-modified-special-interest", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label30.Caption;
                            if (!ReportData.AddComment(groupStr, this, "generalcondition-memo", "add-to-pm-general-condition", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "generalcondition-memo", "add-to-letter-general-condition", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "generalcondition-memo", "add-to-modified-general-condition", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId()) == 0)
                        {
                            // The information system form reports summary-memo under Label3 with
                            // the conclusion tags.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label3.Caption;
                            if (!ReportData.AddComment(groupStr, this, "summary-memo", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "summary-memo", "add-to-letter-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "summary-memo", "add-to-modified-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId()) == 0)
                        {
                            // The customer knowledge form reports the countermeasure memo and the
                            // note memo, each with its own tags, under Label33 and Label34.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label33.Caption;
                            if (!ReportData.AddComment(groupStr, this, "countermeasure-memo", "add-to-pm-countermeasure", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "countermeasure-memo", "add-to-letter-countermeasure", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "countermeasure-memo", "add-to-modified-countermeasure", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label34.Caption;
                            if (!ReportData.AddComment(groupStr, this, "note-memo", "add-to-pm-note", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "note-memo", "add-to-letter-note", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "note-memo", "add-to-modified-note", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId()) == 0)
                        {
                            // The IT environment form also holds two checklists. They are passed
                            // to the generic checklist report generator, which writes into the
                            // same ReportData.
                            MvModelUnit.ModelNode checkListModel;
                            // When a checklist is not found on this form it is skipped; the other
                            // checklist and the summary comment are still processed.
                            checkListModel = base.FindModel("evaluation-checklist", false);
                            if (checkListModel != null)
                                GenericCheckListFrameUnit.TGenericCheckListFrame.GenerateReport(GenericCheckListFrameUnit.TGenericCheckListFrame.CheckListFrameHost.Instance, null, checkListModel, Settings, ReportData);
                            // The observation checklist is handled exactly like the evaluation
                            // checklist, with the shared frame host instance and no frame
                            // argument.
                            checkListModel = base.FindModel("observation-checklist", false);
                            if (checkListModel != null)
                                GenericCheckListFrameUnit.TGenericCheckListFrame.GenerateReport(GenericCheckListFrameUnit.TGenericCheckListFrame.CheckListFrameHost.Instance, null, checkListModel, Settings, ReportData);
                            // The summary comment is added after both checklist reports, under
                            // Label21 with the conclusion tags.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).Label21.Caption;
                            if (!ReportData.AddComment(groupStr, this, "summary-memo", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "summary-memo", "add-to-letter-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "summary-memo", "add-to-modified-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                        else if (Elrevia.Delphi.Units.System.WStrCmp(base.Id, TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId()) == 0)
                        {
                            // The irregularity and errors form reports conclusion-memo under
                            // ConclusionLabel with the conclusion tags.
                            string groupStr;
                            groupStr = (frame as MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame).ConclusionLabel.Caption;
                            if (!ReportData.AddComment(groupStr, this, "conclusion-memo", "add-to-pm-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                                if (!ReportData.AddComment(groupStr, this, "conclusion-memo", "add-to-letter-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                    ReportData.AddComment(groupStr, this, "conclusion-memo", "add-to-modified-conclusion", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                }

                finally
                {
                    // Releases the company description frame on both normal and exception exit.
                    Elrevia.Delphi.TObjectHelper.Free(frame);
                }
            }
            // This runs after whichever branch was taken, so the risk summary is appended for
            // every form kind whenever the setting is on.
            if (Settings.SumOfRisksReport)
                RiskFrameUnit.TRisk_Frame.GetAllRisksToReport(this, ReportData);
            return ReportData;
        }

        /// <summary>
        /// Returns false for exactly three form Ids (irregularity and errors, customer knowledge,
        /// IT environment) and true for every other Id, including unknown ones.
        /// </summary>
        public static bool UseRiskPanel(string aID)
        {
            return !(Elrevia.Delphi.Units.System.WStrCmp(aID, TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId()) == 0 || Elrevia.Delphi.Units.System.WStrCmp(aID, TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId()) == 0 || Elrevia.Delphi.Units.System.WStrCmp(aID, TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId()) == 0);
        }

        /// <summary>
        /// Collects the company-description models that belong to the group menu in the navigation
        /// tree. It adds the group node itself when it is an active form, then each child form item
        /// whose address resolves to a TMvCompanyDescriptionModel.
        /// </summary>
        public static PostConnectionUnit.ISortedFormMdGroupList GetGroupSortedFormList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvNavigationTreeUnit.TItemMd GroupMenu;
            MvModelUnit.ModelNode Model;
            int i;
            MvNavigationTreeUnit.TMvFormItemMd FormItemMd;
            // If no group menu is found, this empty list is returned as it is.
            PostConnectionUnit.TSortedFormMdGroupList Result = new PostConnectionUnit.TSortedFormMdGroupList();
            
            GroupMenu = TMvCompanyDescriptionModel.FindGroupMenu(AppStorageUnit);
            if (GroupMenu != null)
            {
                // The group node can itself be an active form with its own model; only then does
                // it contribute an entry.
                if (GroupMenu.ItemType == MvNavigationTreeUnit.TItemType.itActiveForms)
                {
                    // The item is cast to TMvFormItemMd because GetMvAddress lives there; the item
                    // type test above is what makes this cast expected to hold.
                    Model = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress((GroupMenu as MvNavigationTreeUnit.TMvFormItemMd).GetMvAddress());
                    if (Model != null && Model is TMvCompanyDescriptionModel)
                        Result.Add(Model as TMvCompanyDescriptionModel);
                }
                // With no children the loop is skipped. The loop bounds alone would give the same
                // result.
                if (GroupMenu.ModelCount() > 0)
                {
                    for (i = 0; i <= GroupMenu.ModelCount() - 1; i++)
                    {
                        // Children that are not form items, such as nested menu nodes, are
                        // ignored.
                        if (GroupMenu.GetModel(i) is MvNavigationTreeUnit.TMvFormItemMd)
                        {
                            FormItemMd = (GroupMenu.GetModel(i) as MvNavigationTreeUnit.TMvFormItemMd);
                            Model = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(FormItemMd.GetMvAddress());
                            // Addresses that resolve to nothing or to another model class are
                            // skipped, so the list holds only this type.
                            if (Model != null && Model is TMvCompanyDescriptionModel)
                                Result.Add(Model as TMvCompanyDescriptionModel);
                        }

                    }

                }

            }

            return Result;
        }

        /// <summary>
        /// Builds the address from the year prefix, the group string and the form Id. Only a "/" is
        /// inserted before the form Id, and nothing is inserted between aYear and the group string.
        /// The whole address is lowercased, so a FormId of "MaterialityNumber" is looked up as
        /// "materialitynumber".
        /// </summary>
        public static TMvCompanyDescriptionModel GetCompanyDescriptionModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] string aYear, [System.Runtime.InteropServices.In] string FormId)
        {
            // A null model passes through the cast as null. A model of another class throws
            // InvalidCastException.
            return (TMvCompanyDescriptionModel)MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance.GroupString() + "/" + FormId));
        }

        /// <summary>
        /// Overload that takes the storage unit, the year string and the form Id from a navigation
        /// item and uses the address rules of the overload above.
        /// </summary>
        public static TMvCompanyDescriptionModel GetCompanyDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel( ItemMd), ItemMd.GetYearStr(), ItemMd.FormId);
        }

        /// <summary>
        /// Returns the summary-memo text of the named form in the first year, or "" when the form
        /// is not found. The whole address, including HardKodedAddr, is lowercased.
        /// </summary>
        public static string GetSummaryText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string HardKodedAddr)
        {
            string result = "";
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + HardKodedAddr));
            // Only the form's presence is checked; the summary-memo child is read through an
            // as-cast to TStrMd.
            if (md != null)
                result = (md.GetModelWithAddress("summary-memo") as MvModelUnit.TStrMd).Value;
            return result;
        }

        /// <summary>
        /// Wraps the named form's conclusion-memo text in a caption/value box with the supplied
        /// headline. It returns null, not an empty box, when the form is not found.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetConclusionText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aHardKodedAddr, string aHeadLineCaption)
        {
            ReTypes.TCaptionValueBox Result = null;
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + aHardKodedAddr));
            if (md != null)
            {
                string strValue = (md.GetModelWithAddress("conclusion-memo") as MvModelUnit.TStrMd).Value;
                // A new box is created on every call, so callers receive their own instance.
                Result = new ReTypes.TCaptionValueBox();
                Result.StrValue = strValue;
                Result.Caption = aHeadLineCaption;
            }

            return Result;
        }

        /// <summary>
        /// Same lookup pattern as GetSummaryText, but reads the control field. It returns "" when
        /// the form is not found.
        /// </summary>
        public static string GetControlText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string HardKodedAddr)
        {
            string result = "";
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + HardKodedAddr));
            if (md != null)
                result = (md.GetModelWithAddress("control") as MvModelUnit.TStrMd).Value;
            return result;
        }

        /// <summary>
        /// Returns the total acceptable result error from the first year's materiality form as a
        /// rounded integer with a fixed caption, or null when that form does not exist.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetTotResErrMaterialNum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ReTypes.TCaptionValueBox Result = null;
            MvModelUnit.ModelNode md;
            // The lowercasing turns the MaterialityNumber segment into materialitynumber, the same
            // as for every address built in these getters.
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber"));
            if (md != null)
            {
                // Math.Round rounds midpoints to even, so 1234.5 becomes 1234 and 1235.5 becomes
                // 1236. The checked conversion to long throws OverflowException for a value
                // outside the long range.
                int intValue = (int)checked((long)global::System.Math.Round((md.GetModelWithAddress("total-result-error-in-qualified-opinion") as MvModelUnit.TFloatMd).Value));
                Result = new ReTypes.TCaptionValueBox();
                Result.IntValue = intValue;
                // The caption is a fixed text and does not come from the frame labels.
                Result.Caption = "Total acceptabel resultatfejl";
            }

            return Result;
        }

        /// <summary>
        /// Unlike the neighbouring getters, this one also returns null when the form exists but has
        /// no overall-work-materiality child.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetOverallWorkMateriality(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvModelUnit.ModelNode md;
            ReTypes.TCaptionValueBox Result = null;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber"));
            if (md != null && md.GetModelWithAddress("overall-work-materiality") != null)
            {
                // Rounded the same way as the other float-based materiality values, with midpoints
                // going to even.
                int intValue = (int)checked((long)global::System.Math.Round((md.GetModelWithAddress("overall-work-materiality") as MvModelUnit.TFloatMd).Value));
                Result = new ReTypes.TCaptionValueBox();
                Result.IntValue = intValue;
                Result.Caption = "Övergripande arbetsväsentlighet";
            }

            return Result;
        }

        /// <summary>
        /// Returns the limit for a material balance-sheet item, read from a float field and
        /// rounded. It returns null when the materiality form is missing.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetLimitBalMaterialNum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ReTypes.TCaptionValueBox Result = null;
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber"));
            if (md != null)
            {
                int intValue = (int)checked((long)global::System.Math.Round((md.GetModelWithAddress("limit-balance-sheet-item") as MvModelUnit.TFloatMd).Value));
                Result = new ReTypes.TCaptionValueBox();
                Result.IntValue = intValue;
                // The embedded \r\n splits this caption over two lines wherever it is shown.
                Result.Caption = "Grænse for væsentlig regnskabspost\r\n(Arbejdsvæsentlighed)";
            }

            return Result;
        }

        /// <summary>
        /// Classification error is stored as an integer field, so its value is copied as it is
        /// without rounding.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetClassErrMaterialNum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ReTypes.TCaptionValueBox Result = null;
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber"));
            if (md != null)
            {
                // The as-cast expects a TIntMd at this address, unlike the float fields read by
                // the getters above.
                int intValue = (md.GetModelWithAddress("classification-error") as MvModelUnit.TIntMd).Value;
                Result = new ReTypes.TCaptionValueBox();
                Result.IntValue = intValue;
                Result.Caption = "Klassificeringsfejl";
            }

            return Result;
        }

        /// <summary>
        /// Returns the distribution amount for a single post, also read from an integer field. It
        /// returns null when the materiality form is missing.
        /// </summary>
        public static ReTypes.TCaptionValueBox GetDistrbAmountMaterialNum(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ReTypes.TCaptionValueBox Result = null;
            MvModelUnit.ModelNode md;
            md = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber"));
            if (md != null)
            {
                int intValue = (md.GetModelWithAddress("distribution-amount-single-post") as MvModelUnit.TIntMd).Value;
                Result = new ReTypes.TCaptionValueBox();
                Result.IntValue = intValue;
                Result.Caption = "Grænse for fejl som må listeføres";
            }

            return Result;
        }

        /// <summary>
        /// Finds the navigation node that groups the company-description forms. It locates the form
        /// item for the plain company description model class, then returns that item's owner. It
        /// returns null when the form is not found or its owner is not a TItemMd.
        /// </summary>
        public static MvNavigationTreeUnit.TItemMd FindGroupMenu(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvNavigationTreeUnit.TMvFormItemMd FormItem;
            MvNavigationTreeUnit.TItemMd Result = null;

            // The search key is the class name of the plain factory instance, so the match depends
            // on that model class and not on a fixed address.
            FormItem = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm_FromModelClass(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true), MvModelUnit.ModelNode.ClassName(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.Instance));
            // The owner must be present and be a TItemMd. A form placed directly under some other
            // kind of owner gives null.
            if (FormItem != null && FormItem.Owner != null && FormItem.Owner is MvNavigationTreeUnit.TItemMd)
                Result = FormItem.Owner as MvNavigationTreeUnit.TItemMd;
            return Result;
        }

        /// <summary>
        /// Writes the same sign, position and date into every direct child form of the year's
        /// company-description node that has an approved-by block. Children without such a block
        /// are left unchanged.
        /// </summary>
        public static void SetSignAndDate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear, string aSign, string aPosition, Elrevia.Delphi.TDateTime aDate)
        {
            // aYear is joined to "company-description" with no separator, so the prefix must end
            // with its own "/": "/root/years[1]/" gives "/root/years[1]/company-description".
            MvModelUnit.ModelNode Node = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(aYear + "company-description"));
            if (Node != null)
            {
                // Only direct children are visited; forms nested deeper are not updated. When the
                // node is missing, nothing happens.
                for (int i = 0; i <= Node.ModelCount() - 1; i++)
                {
                    if (SignatureFrameUnit.TSignatureFrame.ExistsApprovedBy(Node.GetModel(i)))
                        SignatureFrameUnit.TSignatureFrame.UpdateApprovedBy(Node.GetModel(i), aSign, aPosition, aDate);
                }

            }

        }

        /// <summary>
        /// Removes a fixed set of fields from the first year's MaterialityNumber node. It then
        /// marks one navigation item, found by GUID, with the small documentation flag. Every step
        /// is guarded, so running it again on already converted data deletes nothing more.
        /// </summary>
        public static void ConvertYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvModelUnit.ModelNode Apta;
            MvModelUnit.ModelNode IsaKeyOnPlan;
            MvModelUnit.ModelNode AptaIsa;
            MvModelUnit.ModelNode MdTmp;
            // key-amount-float-edit1 acts as the marker for the block below. If it is absent, none
            // of those 42 fields is deleted, even if some of them still exist.
            MdTmp = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
            if (MdTmp != null)
            {
                // The deletions cover ten field families: five fields each for comparative, key
                // amount, min and max percent, min and max key amount, amount and amount checkbox,
                // plus rbv-checkbox1 and transfer-amount-float-edit. The marker itself is among
                // them.
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/comparative-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/comparative-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/comparative-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/comparative-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/comparative-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/key-amount-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-percent-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-percent-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-percent-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-percent-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-percent-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-percent-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-percent-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-percent-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-percent-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-percent-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-key-amount-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-key-amount-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-key-amount-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-key-amount-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/min-key-amount-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-key-amount-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-key-amount-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-key-amount-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-key-amount-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/max-key-amount-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-float-edit1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-float-edit2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-float-edit3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-float-edit4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-float-edit5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-checkbox1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-checkbox2");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-checkbox3");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-checkbox4");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/amount-checkbox5");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/rbv-checkbox1");
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/transfer-amount-float-edit");
            }

            // The apta, isa-key-on-plan and apta-isa fields are each checked and deleted on their
            // own, outside the marker block, so they are removed even when the marker field is
            // gone.
            Apta = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/apta");
            if (Apta != null)
            {
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/apta");
            }

            IsaKeyOnPlan = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/isa-key-on-plan");
            if (IsaKeyOnPlan != null)
            {
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/isa-key-on-plan");
            }

            AptaIsa = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/apta-isa");
            if (AptaIsa != null)
            {
                MvUtilsUnit.TMvUtil.DeleteModel(AppStorageUnit, "/root/years[1]/company-description/MaterialityNumber/apta-isa");
            }

            MvNavigationTreeUnit.TItemMd TempItemMd;
            // The item is looked up by this fixed GUID in the tree model. If no item carries it,
            // the flag is left untouched.
            TempItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}", ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true));
            if (TempItemMd != null)
            {
                // This sets the flag only; it is never cleared here, so repeated runs leave it
                // true.
                TempItemMd.SmallDocumentation = true;
            }

        }

        /// <summary>
        /// Builds the model for a navigation form item; all setup is done by the TAuditFormMd base
        /// constructor.
        /// </summary>
        public TMvCompanyDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Builds the model from an XML element and a file version string. The optional flag
        /// defaults to the enum's zero value and is passed to the base together with both.
        /// </summary>
        public TMvCompanyDescriptionModel(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag = default(MvModelUnit.ModelNode.OptionalModelFlag)) : base(ModelElement, FileVersion, ModelFlag)
        {
        }
    }
}
