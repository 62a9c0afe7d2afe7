/*
 * Builds the customer-knowledge description page and its report output, and picks the Danish
 * checklist evaluator. PageFactory adds two memo fields, each with three "add-to" flags, plus a
 * "usedxclid" string, an applications grid and a "checklist" grid, then fills the model from an
 * .xcl template. AddOwnReportData writes both memos into the report under headers taken from a
 * temporary view frame, then appends risk data. The static helpers receive their factory as Self.
 * They build or look up the applications grid, and IsDisabledRow uses the stored "usedxclid" to
 * choose between the Dan2 and Dan3 evaluators.
 */
namespace MvCompanyDescriptionUnit;

using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using MvCheckListUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using RiskFrameUnit;
using ReTypes;
using PrintOwnReportUnit;

public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel {
    
    public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption) {
        TGridMd Grid;
        base.PageFactory(ItemMd, FormCaption);
        // Holds the template id that IsDisabledRow reads later to choose an evaluator; it starts
        // empty.
        AddModel(new TStrMd("usedxclid", ""), true);
        AddModel(new TStrMd("countermeasure-memo", ""), true);
        AddModel(new TBoolMd("add-to-pm-countermeasure", false, true), true);
        AddModel(new TBoolMd("add-to-letter-countermeasure", false, true), true);
        AddModel(new TBoolMd("add-to-modified-countermeasure", false, true), true);
        AddModel(new TStrMd("note-memo", ""), true);
        AddModel(new TBoolMd("add-to-pm-note", false, true), true);
        AddModel(new TBoolMd("add-to-letter-note", false, true), true);
        AddModel(new TBoolMd("add-to-modified-note", false, true), true);
        // Takes the applications grid from the information-system model's factory, with one empty
        // row. The Grid variable is then reused for the checklist grid.
        Grid = AddModel(TInformationSystemCompanyDescriptionModel.ApplicationGridFactory(TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, true), true);
        Grid = new TGridMd("checklist", "");
        // The checklist grid is built column by column. "menu" and "answer" are the columns that
        // TChLiAnswer_InfoSysDan.IsDisabledRow reads by name.
        Grid.AddModel(new TColMd("id", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("menu", new TBoolMd("", false, true)), true);
        Grid.AddModel(new TColMd("caption", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("description", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("col-note", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("answer", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("ref", new TStrMd("", "")), true);
        Grid.AddModel(new TColMd("add-to-pm", new TBoolMd("", false, true)), true);
        AddModel(Grid, true);
        // Runs after all the models above have been added. The template name is the form id from
        // this object's factory plus ".xcl"; for example, form id X loads X.xcl.
        MvCheckListUnit.TMvCheckListModel.LoadTemplateFile(TMvCheckListModel.MvCheckListModelFactory.Instance, (((CustomerKnowledgeDescriptionModelFactory)(Elrevia.Delphi.Units.System.GetMetaFromObject(this))).HardCodedFormId() + ".xcl"), this, null);
    }
    
    public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage) {
        MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame Frame;
        string ParentHeader;
        // The frame is created with no owner, only to borrow two label captions as section
        // headers. The finally block frees it even if a report call throws.
        Frame = new MvCompanyDescriptionViewUnit.TMvCompanyDescriptionFrame(null);
        try {
            if ((Frame != null)) {
                ParentHeader = Frame.Label33.Caption;
                // Each memo goes in with its three flag names in the same pm, letter, modified
                // order used in PageFactory.
                ReportPage.AddNoteCb3(ParentHeader, this, "countermeasure-memo", new String[] { "add-to-pm-countermeasure", "add-to-letter-countermeasure", "add-to-modified-countermeasure" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                ParentHeader = Frame.Label34.Caption;
                ReportPage.AddNoteCb3(ParentHeader, this, "note-memo", new String[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
        } finally {
            TObjectHelper.Free(Frame);
        }
        // Risk data is added after both notes and outside the try block, so it runs only after the
        // frame has been freed.
        TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
    }
    
    /// <summary>
    /// Static dispatcher. It reads the current year's customer-knowledge model, then hands the row
    /// check to the Dan3 or Dan2 evaluator and returns its result, AnswerStr and UpdateIndex
    /// unchanged.
    /// </summary>
    public static bool IsDisabledRow(CustomerKnowledgeDescriptionModelFactory Self, TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex) {
        bool Result;
        ModelNode ItemMd;
        AuditStorageUnit.TAuditStorageUnit AuditStorage = default;
        CheckListAnswer_InfoSystDan2Unit.TChLiAnswer_InfoSysDan2 CheckListAnswer_InfoSys = default;
        CheckListAnswer_InfoSystDan3Unit.TChLiAnswer_InfoSysDan3 CheckListAnswer_InfoSys3 = default;
        AuditStorage = (AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit);
        ItemMd = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId());
        string aXcldefaultid;
        // If no "usedxclid" model exists, the empty string is used, which leads to the Dan2
        // evaluator.
        if (ItemMd.GetModelWithAddress("usedxclid") != null) {
            aXcldefaultid = ((TStrMd)(ItemMd.GetModelWithAddress("usedxclid"))).Value;
        } else {
            aXcldefaultid = "";
        }
        // AnsiSameText ignores case, so "dan" and "DAN" both pass; any other language raises an
        // exception before any evaluator is created.
        if ((Elrevia.Vcl.Units.SysUtils.AnsiSameText(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).LocalLanguage, "DAN"))) {
            // Only an exact match with this fixed id selects Dan3; every other id, including an
            // empty one, selects Dan2.
            if ((Elrevia.Delphi.Units.System.WStrCmp(aXcldefaultid, "{BAD68C8E-B7CF-45C8-9D00-A4D3D85C539A}") == 0)) {
                CheckListAnswer_InfoSys3 = new CheckListAnswer_InfoSystDan3Unit.TChLiAnswer_InfoSysDan3();
                Result = CheckListAnswer_InfoSys3.IsDisabledRow(AppStorageUnit, ARow, ref AnswerStr, ref UpdateIndex);
            } else {
                CheckListAnswer_InfoSys = new CheckListAnswer_InfoSystDan2Unit.TChLiAnswer_InfoSysDan2();
                Result = CheckListAnswer_InfoSys.IsDisabledRow(AppStorageUnit, ARow, ref AnswerStr, ref UpdateIndex);
            }
        } else {
            throw new Exception(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).LocalLanguage + " not supported in TAuditStorageUnit.GetCountrySpecific.");
        }
        // Both evaluator locals are passed to FreeAndNil, although only one was assigned. The
        // Object temporaries are needed because the ref parameter is typed Object.
        Object temp0_0 = CheckListAnswer_InfoSys;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp0_0);
        CheckListAnswer_InfoSys = temp0_0 as CheckListAnswer_InfoSystDan2Unit.TChLiAnswer_InfoSysDan2;
        Object temp0_1 = CheckListAnswer_InfoSys3;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp0_1);
        CheckListAnswer_InfoSys3 = temp0_1 as CheckListAnswer_InfoSystDan3Unit.TChLiAnswer_InfoSysDan3;
        return Result;
    }

    /// <summary>
    /// Builds an "applications" grid with name, effective flag and connections columns. AddEmptyRow
    /// adds one blank row so the grid starts with an editable line.
    /// </summary>
    public static TGridMd ApplicationGridFactory(CustomerKnowledgeDescriptionModelFactory Self, bool AddEmptyRow) {
        TGridMd Result;
        Result = new TGridMd("applications");
        Result.AddModel(new TColMd("application", new TStrMd("", "")), true);
        Result.AddModel(new TColMd("effective", new TBoolMd("", false, true)), true);
        Result.AddModel(new TColMd("connections", new TStrMd("", "")), true);
        if (AddEmptyRow) {
            Result.AddRow();
        }
        return Result;
    }
    
    public static TGridMd GetApplicationGrid(CustomerKnowledgeDescriptionModelFactory Self, TBaseAppStorageUnit AppStorageUnit) {
        // Finds the grid by path: year string, group string, form id, then "applications", joined
        // with "/".
        return ((TGridMd)(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(TCompData.MakeYearsStr(1) + "/" + CustomerKnowledgeDescriptionModelFactory.Instance.GroupString() + "/" + CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId() + "/" + "applications")));
    }
    
    /// <summary>
    /// Builds a fresh model for a form item; the fields are added later by PageFactory.
    /// </summary>
    public TCustomerKnowledgeDescriptionModel(TMvFormItemMd ItemMd) : 
            base(ItemMd) {
    }
    
    /// <summary>
    /// Builds the model from stored XML, passing the file version and optional flag through to the
    /// base class.
    /// </summary>
    public TCustomerKnowledgeDescriptionModel(IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] [In] ModelNode.OptionalModelFlag Flag) : 
            base(ModelElement, FileVersion, Flag) {
    }
}
