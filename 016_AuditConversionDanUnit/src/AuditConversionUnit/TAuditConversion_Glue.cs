/*
 * Adds the rest of TAuditConversion: option-driven roll-over tasks, key ratio list edits, the
 * new-year PDF export, and static tree walkers used by the main part. DoConvertByTask is the gate
 * for each optional task; it combines the application's enabled conversion IDs with the per-task
 * setting. The tree walkers recurse over navigation tree items, and children that are not TItemMd
 * become null through the as cast and are skipped.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using TAuditStorageUnit = AuditStorageUnit.TAuditStorageUnit;
using TBaseAppStorageUnit = BaseAppStorageUnit.TBaseAppStorageUnit;

namespace AuditConversionUnit
{
    public partial class TAuditConversion
    {
        /// <summary>
        /// Copies the last own-report options from metadata into the root property. The metadata
        /// string is turned into bytes, checked for non-blank text after trimming, and parsed as
        /// XML with whitespace preserved both in the parse options and on the DOM document. A blank
        /// value leaves everything unchanged. Reads the storage through AppStorageUnit.
        /// </summary>
        public void UpdateOwnReportOption() 
        {
            TAuditStorageUnit AuditStorage = (TAuditStorageUnit)this.AppStorageUnit;
            ReTypes.TOwnReportOptions TempReportOption;
            Elrevia.Delphi.AnsiString tempStr = default(Elrevia.Delphi.AnsiString);
            tempStr.Data = Elrevia.Delphi.Units.System.BytesOf(AuditStorage.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions));
            if (Elrevia.Delphi.Units.System.WStrCmp(SysUtils.Trim(Elrevia.Delphi.Units.System.AnsiToString(tempStr.Data)), "") != 0) 
            {
                IXMLDocument tempDoc = new TXMLDocument(null);
                tempDoc.SetOptions(default(TXMLDocOptions));
                tempDoc.SetActive(true);
                tempDoc.SetParseOptions(tempDoc.GetParseOptions() | (TParseOptions)(1 << (int)TParseOption.poPreserveWhiteSpace));
                ((IDOMParseOptions)tempDoc.GetDOMDocument()).preserveWhiteSpace = true;
                tempDoc.LoadFromXML(tempStr);
                TempReportOption = new ReTypes.TOwnReportOptions();
                TempReportOption.Load(tempDoc.GetDocumentElement());
                OwnReportOptionsFormUnit.TOwnReportOptionsForm.SaveToRootProperty(AuditStorage, TempReportOption);
            }
        }

        /// <summary>
        /// Runs the optional roll-over tasks in a fixed order. External documents and account
        /// references are always visited, since those methods check their own tasks inside.
        /// Signatures, checklists, risks and plan 5 clearing each run only when DoConvertByTask
        /// allows their task. Plan 5 clearing also drops evaluation texts, because
        /// YearConvertEmptyPlan_5 passes false.
        /// </summary>
        public void ConvertByTask(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit AuditStorage = (TAuditStorageUnit)AppStorageUnit;
            this.YearConvertExternalDocuments(AuditStorage);

            if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctEmptSign))
              SignatureFrameUnit.TSignatureFrame.ClearSignAndDateNewFinacialYear(AppStorageUnit);
            this.YearConvertRemoveAccountReference(AppStorageUnit);

            if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctEmptCheckL))
              this.YearConvertEmptyChecklists(AppStorageUnit);
            if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctEmptIRisc))
              this.YearConvertEmptyRisc(AppStorageUnit);
            if (DoConvertByTask(ConversionHost.Instance, OptionsUnit.TConvType.ctEmptPL5))
              this.YearConvertEmptyPlan_5(AppStorageUnit);
        }

        /// <summary>
        /// Inserts a new key ratio item directly after the first item whose Term equals
        /// TermToInsertAfter; if no item matches, nothing is inserted. Example: terms [A, B, C]
        /// with TermToInsertAfter B give [A, B, New, C].
        /// </summary>
        public void AddNewKeyRatio(string NewTerm, string NewTermCaption, string TermToInsertAfter, CustomDataRows.TCustomDataRowManager RowManager)
        {
            int anIdx;
            int anIdxLow;
            int anIdxHigh;
            KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData KeyRatioMetaData;
            KeyRatioMetaData = KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            for (anIdx = 0, anIdxLow = 0, anIdxHigh = KeyRatioMetaData.KeyRatioItemsCount - 1; anIdx <= anIdxHigh; anIdx++) 
            {
                if (Elrevia.Delphi.Units.System.WStrCmp(KeyRatioMetaData.get_KeyRatioItems(anIdx).Term, TermToInsertAfter) == 0) 
                {
                    KeyRatioMetaData.InsertKeyRatioItem(new KeyRatioRowAttributeUnit.TKeyRatioItem(NewTerm, NewTermCaption, false), anIdx + 1);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the caption of the first item whose Term matches; later duplicates are left alone,
        /// and a missing term changes nothing.
        /// </summary>
        public void RenameKeyRatio(string Term, string NewTermCaption, CustomDataRows.TCustomDataRowManager RowManager)
        {
            int anIdy;
            int anIdxLow;
            int anIdxHigh;
            KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData KeyRatioMetaData;
            KeyRatioMetaData = KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            for (anIdy = 0, anIdxLow = 0, anIdxHigh = KeyRatioMetaData.KeyRatioItemsCount - 1; anIdy <= anIdxHigh; anIdy++) 
            {
                if (Elrevia.Delphi.Units.System.WStrCmp(KeyRatioMetaData.get_KeyRatioItems(anIdy).Term, Term) == 0) 
                {
                    KeyRatioMetaData.get_KeyRatioItems(anIdy).Caption = NewTermCaption;
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes every key ratio item whose Term appears in Terms, walking from the last item so
        /// deletions do not move items still to be checked. Example: items [A, B, C] and Terms [C,
        /// A] leave [B]. A null Terms array deletes nothing.
        /// </summary>
        public void DeleteKeyRatios(string[] Terms, CustomDataRows.TCustomDataRowManager RowManager)
        {
            int anIdx;
            int anIdy;
            int anIdyLow;
            int anIdyHigh;
            KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData KeyRatioMetaData;
            KeyRatioMetaData = KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            for (anIdx = KeyRatioMetaData.KeyRatioItemsCount - 1; anIdx >= 0; anIdx--) 
            {
                string Term = KeyRatioMetaData.get_KeyRatioItems(anIdx).Term;
                for (anIdy = 0, anIdyLow = 0, anIdyHigh = (Terms != null ? Terms.Length : 0) - 1; anIdy <= anIdyHigh; anIdy++) 
                {
                    if (Elrevia.Delphi.Units.System.WStrCmp(Term, Terms[anIdy]) == 0) 
                    {
                        KeyRatioMetaData.DeleteKeyRatioItem(anIdx);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True only when three tests pass, in order: the task's ordinal is below 16, that bit is
        /// set in the application's 16-bit ConversionIDs mask, and GetYearConvTask reports the task
        /// on. Example: ordinal 3 with a mask of 0x000A passes the bit test, since 0x000A has bits
        /// 1 and 3 set; ordinal 2 fails there, and GetYearConvTask is never asked. An ordinal of 16
        /// or more is rejected before the shift.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool DoConvertByTask(ConversionHost Self, OptionsUnit.TConvType ConvType)
        {
            bool Result;
            Result = ((byte)ConvType < 16)
                && (((ushort)AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDs() & (1 << (byte)ConvType)) != 0)
                && RePaths.Units.RePaths.GetYearConvTask(ConvType);
            return Result;
        }

        /// <summary>
        /// Exports the active storage's full documentation as PDF according to the answer flags.
        /// nydoPdf gives one export with false as the last argument, nydoPdfWithExtDoc gives one
        /// with true, and both flags give two exports from the same print tree. Nothing is exported
        /// when neither flag is set, no storage is active or no print tree is built.
        /// </summary>
        [TMethodAttribute(4)]
        public static void YearConvertCreatePDF(ConversionHost Self, NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf AskResultNewYearDocumentationPdf) 
        {
            TAuditStorageUnit AuditStorage = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            PrintTreeUnit.TPrintTreeRoot PrintTree;
            string Question;
            if (AuditStorage.IsBureauFile)
                Question = "Vil du gemme en PDF-fil med all dokumentationen (uden vedhæftede eksterne dokumenter)?\r\nDu får valget om hvor filen skal gemmes\r\nVil du gemme filen i ClientView, skal du efterfølgende trække filen ind i mappen Dokumenter.";
            else
                Question = "Vil du gemme en PDF-fil med all dokumentationen (uden vedhæftede eksterne dokumenter), som gemmes i samme mappe som sidste års kundefil?";
            if ((AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoPdf) != 0 || (AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc) != 0)
            {
                if (AuditStorage != null)
                {
                    PrintTree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
                    if (PrintTree != null)
                    {
                        if ((AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoPdf) != 0)
                            PrintDlgUnit.TPrintDlgForm.CreateFullDokPDF(PrintDlgUnit.TPrintDlgForm.PdfExportHelpers.Instance, AuditStorage, PrintTree, false);
                        if ((AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc) != 0)
                            PrintDlgUnit.TPrintDlgForm.CreateFullDokPDF(PrintDlgUnit.TPrintDlgForm.PdfExportHelpers.Instance, AuditStorage, PrintTree, true);
                    }
                }
            }
        }

        /// <summary>
        /// Realigns account claims with their post types after an audit step template has been
        /// inserted.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ValidateAfterInsertOfAuditStepTemplate(ConversionHost Self, TBaseAppStorageUnit AppStorageUnit)
        {
            RemoveDuplicatedAccountClaims(ConversionHost.Instance, AppStorageUnit);
        }

        /// <summary>
        /// Recurses into the children before handling the item itself, then inserts the account
        /// claim column at position 3 when the item is a form whose company description model has
        /// an inherentrisk-grid.
        /// </summary>
        private static void AddAccountClaimColumnInTree(MvNavigationTreeUnit.TItemMd StartItemMd) 
        {
            int anIdx;
            MvModelUnit.ModelNode FormMd;
            MvModelUnit.ModelNode GridMd = null;
            if (StartItemMd != null)
            {
                for (anIdx = 0; anIdx <= StartItemMd.ModelCount() - 1; anIdx++)
                {
                    AddAccountClaimColumnInTree(StartItemMd.GetModel(anIdx) as MvNavigationTreeUnit.TItemMd);
                }
                if (StartItemMd is MvNavigationTreeUnit.TMvFormItemMd)
                {
                    FormMd = ((MvNavigationTreeUnit.TMvFormItemMd)StartItemMd).GetAuditFormMd();
                    if (FormMd is MvCompanyDescriptionUnit.TMvCompanyDescriptionModel && ((MvCompanyDescriptionUnit.TMvCompanyDescriptionModel)FormMd).FindModel("inherentrisk-grid", ref GridMd, false))
                    {
                        ((MvModelUnit.TGridMd)GridMd).InsertColumn(3, new MvModelUnit.TColMd("accountclaimconnection-str", new MvModelUnit.TStrMd("", "")));
                    }
                }
            }
        }

        /// <summary>
        /// A node marked SmallDocumentation is opened to all three amounts (minimal, limited and
        /// full); any other node is set to full only.
        /// </summary>
        private static void ConvertSmallDocOnNode(MvNavigationTreeUnit.TItemMd aNode)
        {
            if (aNode.SmallDocumentation)
                CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, aNode, MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
            else
                CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, aNode, MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
        }

        /// <summary>
        /// Pre-order walk: each node is converted before its children.
        /// </summary>
        private static void ConvertSmallDocInTree(MvNavigationTreeUnit.TItemMd ParentNode)
        {
            int anIdx;
            if (ParentNode != null)
            {
                ConvertSmallDocOnNode(ParentNode);
                for (anIdx = 0; anIdx <= ParentNode.ModelCount() - 1; anIdx++)
                {
                    ConvertSmallDocInTree(ParentNode.GetModel(anIdx) as MvNavigationTreeUnit.TItemMd);
                }
            }
        }

        /// <summary>
        /// Blanks the col-note and answer cells and unticks add-to-pm in the checklist grid under
        /// the given model. Each column is optional, and a model with no checklist child is left
        /// unchanged.
        /// </summary>
        private static void ClearChecklistAnswers(MvModelUnit.ModelNode aChlModel)
        {
            int anIdx;
            MvModelUnit.ModelNode ColMd;
            MvModelUnit.ModelNode ChecklistMd = aChlModel.GetModelWithAddress("checklist");
            if (ChecklistMd != null)
            {
                ColMd = ChecklistMd.GetModelWithAddress("col-note");
                if (ColMd != null)
                {
                    for (anIdx = 0; anIdx <= ColMd.ModelCount() - 1; anIdx++)
                        (ColMd.GetModel(anIdx) as MvModelUnit.TStrMd).Value = "";
                }
                ColMd = ChecklistMd.GetModelWithAddress("answer");
                if (ColMd != null)
                {
                    for (anIdx = 0; anIdx <= ColMd.ModelCount() - 1; anIdx++)
                        (ColMd.GetModel(anIdx) as MvModelUnit.TStrMd).Value = "";
                }
                ColMd = ChecklistMd.GetModelWithAddress("add-to-pm");
                if (ColMd != null)
                {
                    for (anIdx = 0; anIdx <= ColMd.ModelCount() - 1; anIdx++)
                        (ColMd.GetModel(anIdx) as MvModelUnit.TBoolMd).Value = false;
                }
            }
        }

        /// <summary>
        /// Chooses which checklist models to clear by form type: two named checklists on IT
        /// environment forms, one on preparation meeting forms, none on information system forms,
        /// and the form itself for every other type, where ClearChecklistAnswers then looks for a
        /// checklist child.
        /// </summary>
        private static void ClearChecklistsOnForm(MvModelUnit.ModelNode aFormItemModel)
        {
            MvModelUnit.ModelNode ChecklistModel;
            if (aFormItemModel != null)
            {
                if (aFormItemModel is MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel)
                {
                    ChecklistModel = aFormItemModel.GetModelWithAddress("evaluation-checklist");
                    if (ChecklistModel != null) ClearChecklistAnswers(ChecklistModel);
                    ChecklistModel = aFormItemModel.GetModelWithAddress("observation-checklist");
                    if (ChecklistModel != null) ClearChecklistAnswers(ChecklistModel);
                }
                else if (aFormItemModel is MvPlanningUnit.TMvPreparationMeetingModel)
                {
                    ChecklistModel = aFormItemModel.GetModelWithAddress("significant-checklist");
                    if (ChecklistModel != null) ClearChecklistAnswers(ChecklistModel);
                }
                else if (!(aFormItemModel is MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel))
                {
                    ClearChecklistAnswers(aFormItemModel);
                }
            }
        }

        /// <summary>
        /// Resolves each tree item to the model at its MvAddress, clears checklists on it when it
        /// is an audit form, then recurses into the children. The context is passed by ref through
        /// every level, and only its storage is read.
        /// </summary>
        private static void ClearChecklistsInTree(ref ChecklistContext Context, MvNavigationTreeUnit.TItemMd Child)
        {
            int anIdx;
            MvModelUnit.ModelNode FormMd;
            if (Child != null)
            {
                FormMd = ((TAuditStorageUnit)Context.AppStorageUnit).ModelManager.GetModelWithAddress(Child.GetMvAddress());
                if (FormMd is AuditFormMdUnit.TAuditFormMd)
                    ClearChecklistsOnForm(FormMd);
                for (anIdx = 0; anIdx <= Child.ModelCount() - 1; anIdx++)
                {
                    ClearChecklistsInTree(ref Context, Child.GetModel(anIdx) as MvNavigationTreeUnit.TItemMd);
                }
            }
        }
    }
}
