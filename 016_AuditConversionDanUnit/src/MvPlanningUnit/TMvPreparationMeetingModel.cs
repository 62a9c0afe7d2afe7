/*
 * Planning page model for the preparation meeting: PageFactory adds two text nodes, six include
 * flags, a use-checklist flag and a checklist node, and the two report methods read those nodes
 * back. Each text is paired with three flags that choose where it goes in a report. Both report
 * methods build a throwaway preparation-meeting frame only to take its label captions as headings.
 * They output the checklist first when its node exists, and they free the frame in a finally
 * block.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using MvPlanningUnit.Units;
using MvCommentAcUnit;
using MvModelViewUnit;
using MvModelUnit;
using MvMvcUnit;
using MvNavigationTreeUnit;
using AuditReportGeneratorUnit;
using GenericCheckListFrameUnit;
using MvPlanning_PreparationMeetingViewUnit;
using MvReportGeneratorUnit;
using ReTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MvPlanningUnit
{
    [TUnitName("MvPlanningUnit")]
    public partial class TMvPreparationMeetingModel : TMvPlanningModel
    {

        public override void PageFactory(TMvFormItemMd ItemMd, [In] String FormCaption)
        {
            // The base page is built first, and the nodes below are added on top of it.
            base.PageFactory(ItemMd, FormCaption);
            ModelNode model;
            AddModel((ModelNode)(new TStrMd("significant-event-text")), true);
            AddModel((ModelNode)(new TStrMd("observations-previous-audits-text")), true);
            // The first three flags belong to the significant-event text and the next three to the
            // observations text, matching the groups used in both report methods.
            AddModel((ModelNode)(new TBoolMd("add-to-pm2", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("add-to-letter-description2", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("add-to-modified2", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("add-to-pm", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("add-to-letter-description", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("add-to-modified", false, true)), true);
            AddModel((ModelNode)(new TBoolMd("use-significant-checklist", false, true)), true);
            model = AddModel(new ModelNode("significant-checklist", ""), true);
            // The checklist frame fills the node with its models, keyed by the form id that this
            // class hard-codes.
            TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.Instance, model, (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as FormIdHolder).HardCodedFormId(), true);
        }

        public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
        {
            // Built with no owner and never given InitGui, so its captions are the ones its
            // constructor sets.
            TMvPlanning_PreparationMeetingFrame frame = new TMvPlanning_PreparationMeetingFrame(null);
            try
            {
                // Pages without the checklist node skip the checklist part of the report and still
                // print both texts.
                ModelNode checkList = base.FindModel("significant-checklist", false);
                if (checkList != null)
                    TGenericCheckListFrame.AddOwnReportData(TGenericCheckListFrame.CheckListFrameHost.Instance, AppStorageUnit, null, checkList, ReportOptions, ReportPage);
                // The text at this address is added under the label caption, and its three flag
                // addresses decide where it is included.
                ReportPage.AddNoteCb3(frame.SignificantLabel.Caption, this, "significant-event-text",
                    new string[] { "add-to-pm2", "add-to-letter-description2", "add-to-modified2" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                ReportPage.AddNoteCb3(frame.ConclusionLabel.Caption, this, "observations-previous-audits-text",
                    new string[] { "add-to-pm", "add-to-letter-description", "add-to-modified" },
                    TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
            finally
            {
                TObjectHelper.Free(frame);
            }
        }

        public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
        {
            TReportGeneratorData result;
            ModelNode model;
            result = new TReportGeneratorData();
            TMvPlanning_PreparationMeetingFrame frame = new TMvPlanning_PreparationMeetingFrame(null);
            try
            {
                model = base.FindModel("significant-checklist", false);
                if (model != null)
                    TGenericCheckListFrame.GenerateReport(TGenericCheckListFrame.CheckListFrameHost.Instance, null, model, Settings, result);
                string caption = frame.SignificantLabel.Caption;
                // The three AddComment calls short-circuit: the letter call runs only when the PM
                // call returns false, and the modified call runs only when both earlier calls
                // return false. For example, if the PM call returns true, neither later call runs.
                // Each call is told whether its own status bit is set in Settings.Statuses.
                if (!result.AddComment(caption, this, "significant-event-text", "add-to-pm2", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)
                    && !result.AddComment(caption, this, "significant-event-text", "add-to-letter-description2", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                    result.AddComment(caption, this, "significant-event-text", "add-to-modified2", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                caption = frame.ConclusionLabel.Caption;
                // Same chain for the observations text, using its own three flags.
                if (!result.AddComment(caption, this, "observations-previous-audits-text", "add-to-pm", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0)
                    && !result.AddComment(caption, this, "observations-previous-audits-text", "add-to-letter-description", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                    result.AddComment(caption, this, "observations-previous-audits-text", "add-to-modified", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
            }
            finally
            {
                // Freed even if a report call throws, since the frame has no owner to free it.
                TObjectHelper.Free(frame);
            }
            return result;
        }
        static TMvPreparationMeetingModel()
        {
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanningUnit.Units.MvPlanningUnit).TypeHandle);
            }
        }
        public TMvPreparationMeetingModel(TMvFormItemMd ItemMd)
            : base( ItemMd)
        {
        }
        [TIdentifier("CreateXml")]
        public TMvPreparationMeetingModel(IXMLNode ModelElement, String FileVersion, [DefaultParameterValue(default(ModelNode.OptionalModelFlag)), In] ModelNode.OptionalModelFlag a)
            : base( ModelElement,  FileVersion,  a)
        {
        }
    }
}
