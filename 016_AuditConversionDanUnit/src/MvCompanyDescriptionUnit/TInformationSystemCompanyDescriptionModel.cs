/*
 * Builds and serves the information-system page of the company description. PageFactory lays out
 * the page's memo fields, an applications grid, a checklist grid and conclusion flags, then fills
 * them from a template file. AddOwnReportData puts the summary into a report. IsDisabledRow hands
 * row locking to a language-specific checklist answer class chosen from the storage unit's
 * language. GetApplicationGrid finds the applications grid in stored data by its path.
 */
namespace MvCompanyDescriptionUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvCheckListUnit;
    using BaseAppStorageUnit;
    using AuditStorageUnit;
    using ReTypes;
    using PrintOwnReportUnit;
    using RiskFrameUnit;
    using CompDataUnit;
    using MvCompanyDescriptionViewUnit;
    using CheckListAnswer_InfoSystDanUnit;
    using CheckListAnswer_InfoSystNorUnit;
    using CheckListAnswer_InfoSystSveUnit;
    using CheckListAnswer_InfoSystBaseUnit;

    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TInformationSystemCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Base page setup runs first, then this form's models are added in order. The checklist
        /// grid's "menu" and "answer" columns are the ones the checklist answer classes read when
        /// deciding which rows are locked.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            this.AddModel(new TStrMd("auditor-memo", ""), true);
            this.AddModel(new TStrMd("systemmanager-memo", ""), true);
            this.AddModel(new TStrMd("hardware-memo", ""), true);
            this.AddModel(new TStrMd("admission-memo", ""), true);
            this.AddModel(new TStrMd("backup-memo", ""), true);
            this.AddModel(new TStrMd("changesandupdates-memo", ""), true);
            this.AddModel(new TStrMd("operatingsystem-memo", ""), true);
            // Adds the applications grid with one empty row already in it.
            TGridMd GridMd = this.AddModel(TInformationSystemCompanyDescriptionModel.ApplicationGridFactory(CompanyDescriptionForm.InformationSystemRow, true), true);
            this.AddModel(new TStrMd("summary-memo", ""), true);
            this.AddModel(new TStrMd("summary-last-year", ""), true);
            // Creates a checklist grid of eight columns; no rows are added to it here.
            GridMd = new TGridMd("checklist", "");
            GridMd.AddModel(new TColMd("id", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("menu", new TBoolMd("", false, true)), true);
            GridMd.AddModel(new TColMd("caption", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("description", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("col-note", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("answer", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("ref", new TStrMd("", "")), true);
            GridMd.AddModel(new TColMd("add-to-pm", new TBoolMd("", false, true)), true);
            this.AddModel(GridMd, true);
            this.AddModel(new TBoolMd("add-to-pm-conclusion", false, true), true);
            this.AddModel(new TBoolMd("add-to-letter-conclusion", false, true), true);
            this.AddModel(new TBoolMd("add-to-modified-conclusion", false, true), true);
            // Loads the template named after the form's hard-coded id plus ".xcl" into this model.
            // The id comes from this instance's class reference cast to CompanyDescriptionForm.
            TMvCheckListModel.LoadTemplateFile(TMvCheckListModel.MvCheckListModelFactory.MvCheckListModelFactoryInstance, (TObjectHelper.ClassType(this) as CompanyDescriptionForm).HardCodedFormId() + ".xcl", this, null);
        }
        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            // The frame is created only so that Label3's caption can serve as the heading of the
            // summary note. It is freed in finally even if adding the note throws.
            TMvCompanyDescriptionFrame ReportFrame = new TMvCompanyDescriptionFrame(null);
            try
            {
                if (ReportFrame != null)
                {
                    // Adds the "summary-memo" note tied to the three add-to-*-conclusion flags.
                    ReportPage.AddNoteCb3(ReportFrame.Label3.Caption, this, "summary-memo", new string[]{"add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion"}, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                }
            }
            finally
            {
                TObjectHelper.Free(ReportFrame);
            }
            // Risk frame data is added after the frame is freed and does not depend on it.
            RiskFrameUnit.TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
        }
        /// <summary>
        /// Requires AppStorageUnit to be a TAuditStorageUnit. The language match ignores case, so
        /// "sve" or "Sve" both select the Swedish class. Any language other than SVE, NOR or DAN
        /// throws, for example "ENG not supported in ...". A fresh answer object is created on each
        /// call and released afterwards.
        /// </summary>
        public static bool IsDisabledRow(CompanyDescriptionForm Self, TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
        {
            TChLiAnswer_InfoSysBase CheckListAnswer;
            #region with
            if (SysUtils.AnsiSameText(((TAuditStorageUnit) AppStorageUnit).LocalLanguage, "SVE"))
            {
                CheckListAnswer = new TChLiAnswer_InfoSysSve();
            }
            else if (SysUtils.AnsiSameText(((TAuditStorageUnit) AppStorageUnit).LocalLanguage, "NOR"))
            {
                CheckListAnswer = new TChLiAnswer_InfoSysNor();
            }
            else if (SysUtils.AnsiSameText(((TAuditStorageUnit) AppStorageUnit).LocalLanguage, "DAN"))
            {
                CheckListAnswer = new TChLiAnswer_InfoSysDan();
            }
            else
            {
                throw new Exception(((TAuditStorageUnit) AppStorageUnit).LocalLanguage + " not supported in TAuditStorageUnit.GetCountrySpecific.");
            }
            // Result, AnswerStr and UpdateIndex all come straight from the chosen subclass.
            bool Result = CheckListAnswer.IsDisabledRow(AppStorageUnit, ARow, ref AnswerStr, ref UpdateIndex);
            // FreeAndNil needs an object variable passed by reference, so the instance goes
            // through TempObject and CheckListAnswer ends up null.
            object TempObject = CheckListAnswer;
            SysUtils.FreeAndNil(ref TempObject);
            CheckListAnswer = (TChLiAnswer_InfoSysBase) TempObject;
            #endregion
            return Result;
        }
        /// <summary>
        /// Self is not read. The grid always has the same three columns, with one blank row only
        /// when AddEmptyRow is true.
        /// </summary>
        public static TGridMd ApplicationGridFactory(CompanyDescriptionForm Self, bool AddEmptyRow)
        {
            TGridMd Result = new TGridMd("applications");
            Result.AddModel(new TColMd("application", new TStrMd("", "")), true);
            Result.AddModel(new TColMd("effective", new TBoolMd("", false, true)), true);
            Result.AddModel(new TColMd("connections", new TStrMd("", "")), true);
            if (AddEmptyRow)
            {
                Result.AddRow();
            }
            return Result;
        }
        public static TGridMd GetApplicationGrid(CompanyDescriptionForm Self, TBaseAppStorageUnit AppStorageUnit)
        {
            // Builds the address from four slash-separated parts: the MakeYearsStr(1) year string,
            // the row's group string, its hard-coded form id and "applications". A node that is
            // not a TGridMd throws on the cast.
            return (TGridMd) ((TAuditStorageUnit) AppStorageUnit).ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + "/" + CompanyDescriptionForm.InformationSystemRow.GroupString() + "/" + CompanyDescriptionForm.InformationSystemRow.HardCodedFormId() + "/" + "applications");
        }
        static TInformationSystemCompanyDescriptionModel()
        {
            // Runs the unit's class constructor before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvCompanyDescriptionUnit.Units.MvCompanyDescriptionUnit).TypeHandle);
        }
        public TInformationSystemCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {}
        /// <summary>
        /// Rebuilds the model from an XML node written with the given file version; Flag defaults
        /// to its zero value.
        /// </summary>
        public TInformationSystemCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [In, DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag) : base(ModelElement, FileVersion, Flag)
        {}
    }
}
