// Models of "Företagsbeskrivning"
using Elrevia.Delphi;
using Elrevia.Vcl;
using AuditStorageUnit;
using BaseAppStorageUnit;
using GenericCheckListFrameUnit;
using MvCompanyDescriptionViewUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintOwnReportUnit;
using ReMultiUser;
using ReTypes;
using RiskFrameUnit;
using TopPanelFrameUnit;

namespace MvCompanyDescriptionUnit
{
    #region TItEnvironmentCompanyDescriptionModel
    [TUnitName("MvCompanyDescriptionUnit")]
    public partial class TItEnvironmentCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Builds a new model for a form item; the model contents are added later by PageFactory.
        /// </summary>
        public TItEnvironmentCompanyDescriptionModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Rebuilds the model from a saved XML element for the given file version.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TItEnvironmentCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion,
            ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
            : base(ModelElement, FileVersion, Flag)
        {
        }

        /// <summary>
        /// Builds the page in a fixed order: base setup, sign-and-date models, an evaluation group,
        /// an observation group, the control grid, the summary memos and the conclusion flags. Each
        /// group has a use flag that defaults to true, a memo and a checklist node.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
            TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.TopPanelKind.Basic, this, "", "", (TDateTime)0, false);
            // Utvärdring
            AddModel(new TBoolMd("use-evaluation-checklist", true, true), true);
            // Evaluation memo; AddOwnReportData does not report it, since only the checklist is
            // reported there.
            AddModel(new TStrMd("evaluation-memo", ""), true);
            // AddModel returns the node it added, and that node goes straight to EstablishModels.
            // The checklist id is the runtime class's HardCodedFormId plus a suffix, so form id
            // abc gives abc-evaluation. If the class is not a CompanyDescriptionModelClass, the as
            // cast yields null and the call throws NullReferenceException.
            TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.ItItem,
                AddModel(new ModelNode("evaluation-checklist", ""), true),
                (TObjectHelper.ClassType(this) as CompanyDescriptionModelClass).HardCodedFormId() + "-evaluation", true);

            // Utredning
            AddModel(new TBoolMd("use-observation-checklist", true, true), true);
            // Observation memo, named without a -memo suffix.
            AddModel(new TStrMd("observation", ""), true);
            // Same setup as the evaluation checklist, with the id suffix -observation.
            TGenericCheckListFrame.EstablishModels(TGenericCheckListFrame.CheckListFrameHost.ItItem,
                AddModel(new ModelNode("observation-checklist", ""), true),
                (TObjectHelper.ClassType(this) as CompanyDescriptionModelClass).HardCodedFormId() + "-observation", true);

            // The grid name must match the last segment of the address that GetControl_EndlessText
            // looks up.
            MakeControlModel(this, "controls-model-endless");
            // The summary memo is reported below under Label21; summary-last-year is not reported
            // by AddOwnReportData.
            AddModel(new TStrMd("summary-memo", ""), true);
            AddModel(new TStrMd("summary-last-year", ""), true);
            // conclusion lists
            AddModel(new TBoolMd("add-to-pm-conclusion", false, true), true);
            // These flag keys must match the NoteModels array in AddOwnReportData.
            AddModel(new TBoolMd("add-to-letter-conclusion", false, true), true);
            AddModel(new TBoolMd("add-to-modified-conclusion", false, true), true);
        }

        #region AddOwnReportData
        /// <summary>
        /// Reports each checklist only when its use flag exists and is true and its checklist node
        /// exists. It then adds the summary note, frees the frame and appends the risk and
        /// materiality summary.
        /// </summary>
        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit,
            TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            TBoolMd UseCheckListMd;
            ModelNode ChecklistTableMd;
            string Caption;
            string[] NoteModels;
            TMvCompanyDescriptionFrame Frame;

            // Tablåer
            Frame = new TMvCompanyDescriptionFrame(null);
            // The frame is read only for its Label21 caption, but it is created before the
            // checklists and freed in finally whatever happens.
            try
            {
                // Modell med checklista - ska den rapporteras?
                UseCheckListMd = (TBoolMd)FindModel("use-evaluation-checklist", false);
                // FindModel with false may return null, so a missing flag skips the checklist just
                // as a false one does. A model of another type under this key makes the cast
                // throw.
                if (UseCheckListMd != null && UseCheckListMd.Value)
                {
                    // The use flag alone is not enough; the checklist node must also be present
                    // before it is passed on.
                    ChecklistTableMd = FindModel("evaluation-checklist", false);
                    // Hittade vi modellen?
                    if (ChecklistTableMd != null)
                        // Lägger till checklistan
                        TGenericCheckListFrame.AddOwnReportData(TGenericCheckListFrame.CheckListFrameHost.ItItem, AppStorageUnit, null, ChecklistTableMd, ReportOptions, ReportPage);
                }
                // Modell med checklista - ska den rapporteras?
                UseCheckListMd = (TBoolMd)FindModel("use-observation-checklist", false);
                // Same test as the evaluation checklist, for the observation flag.
                if (UseCheckListMd != null && UseCheckListMd.Value)
                {
                    // The observation checklist is reported after the evaluation checklist, so it
                    // follows it in the report.
                    ChecklistTableMd = FindModel("observation-checklist", false);
                    // Hittade vi modellen?
                    if (ChecklistTableMd != null)
                        // Lägger till checklistan
                        TGenericCheckListFrame.AddOwnReportData(TGenericCheckListFrame.CheckListFrameHost.ItItem, AppStorageUnit, null, ChecklistTableMd, ReportOptions, ReportPage);
                }
                // Anteckningarna
                Caption = Frame.Label21.Caption;
                // Same three keys, in the same order, that PageFactory created for the conclusion.
                NoteModels = new string[]
                {
                    "add-to-pm-conclusion",
                    "add-to-letter-conclusion",
                    "add-to-modified-conclusion"
                };
                // The summary note goes after both checklists and before the risk summary.
                ReportPage.AddNoteCb3(Caption, this, "summary-memo", NoteModels, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
            finally
            {
                // Frees the frame on every path, including when a checklist report throws.
                TObjectHelper.Free(Frame);
            }

            // Risk- och väsentlighetssummering
            TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
        }
        #endregion

        /// <summary>
        /// Returns true when the list access item is absent, or when every other listed access item
        /// that exists has the same UserGuid as the list item. For example, list item held by U1
        /// and one other item held by U2 gives false; list item held by U1 and all others absent
        /// gives true.
        /// </summary>
        public static bool IsItSystemApplicationsListLocked(CompanyDescriptionModelClass Self,
            TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit AuditStorageUnit;
            TAccessItem ListAccessItem;
            TAccessItem AccessItem;
            bool Result;

            // The cast throws if the storage unit is not a TAuditStorageUnit.
            AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            ListAccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                "{87A46439-2DE1-4F76-A7DD-438A9B53A601}");
            // Starts as true, so a missing list item returns true without any further lookups.
            Result = true;
            if (ListAccessItem != null)
            {
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}");
                // Once Result is false, && skips the UserGuid comparison, but each later Find call
                // still runs. A missing item never makes the result false.
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{ACE7BD0C-A098-43BF-AAD9-453706349263}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{72A5C5C8-4D98-461C-8309-68E74E373FC5}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{137232C8-A4FF-431A-81B1-7A25F56015E2}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{97588A67-7A27-4482-BC74-EEBDE72066C9}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
                AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(
                    "{B06352EC-82C4-46BB-B079-2904C5A9C494}");
                Result = Result && (AccessItem == null
                    || string.CompareOrdinal(ListAccessItem.UserGuid, AccessItem.UserGuid) == 0);
            }
            // Only a present item with a different UserGuid, compared ordinally and so
            // case-sensitively, turns the result false.
            return Result;
        }

        /// <summary>
        /// Joins the first-column values of the control grid. Row 0 is taken as is, even when
        /// empty. Each later non-empty row is appended after a blank line, and empty later rows are
        /// dropped. Rows A, empty, B give A\r\n\r\nB; rows empty, B give \r\n\r\nB.
        /// </summary>
        public static string GetControl_EndlessText(CompanyDescriptionModelClass Self,
            TBaseAppStorageUnit AppStorageUnit)
        {
            int i;
            TGridMd GridMd;
            string Result;

            Result = "";
            // The address is fixed to the first years element and to the hard-coded form id of
            // Self.
            GridMd = (TGridMd)((TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(
                "/root/years[1]/company-description/"
                + Self.HardCodedFormId() + "/"
                + "controls-model-endless");
            // If no grid exists at the address, the result stays an empty string.
            if (GridMd != null)
            {
                // A grid with zero rows never enters the loop and returns an empty string.
                for (i = 0; i <= GridMd.RowCount() - 1; i++)
                {
                    // Column 0 is description-edit, the first column MakeControlModel adds, so
                    // reordering those columns changes what this returns.
                    if (i == 0)
                        Result = ((GridMd.GetModel(0) as TColMd).get_Value(i) as TStrMd).Value;
                    else if (!string.IsNullOrEmpty(((GridMd.GetModel(0) as TColMd).get_Value(i) as TStrMd).Value))
                        Result = Result + "\r\n" + "\r\n" + ((GridMd.GetModel(0) as TColMd).get_Value(i) as TStrMd).Value;
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds a grid with four string columns, each holding an empty TStrMd template of the
        /// same name. It adds one row so the grid starts non-empty, then attaches the grid to
        /// Model.
        /// </summary>
        private static void MakeControlModel(TItEnvironmentCompanyDescriptionModel Model, string GridName)
        {
            TGridMd GridMd = new TGridMd(GridName, "");
            GridMd.AddModel(new TColMd("description-edit", new TStrMd("description-edit", "")), true);
            GridMd.AddModel(new TColMd("planned-edit", new TStrMd("planned-edit", "")), true);
            GridMd.AddModel(new TColMd("posts-edit", new TStrMd("posts-edit", "")), true);
            GridMd.AddModel(new TColMd("accountclaims-edit", new TStrMd("accountclaims-edit", "")), true);
            // With this row the grid is created with one row already in place.
            GridMd.AddRow();
            Model.AddModel(GridMd, true);
        }
    }
    #endregion
}
