/*
 * Upgrade steps that rewrite stored audit data in place so that it matches a newer model layout.
 * Each method casts AppStorageUnit to the audit storage unit, then edits the navigation tree, form
 * models, grids or key-ratio metadata it reaches through it. Most lookups are guarded by null
 * checks, so a step whose target is absent changes nothing. Cnv2019_4_TO_2020_1 calls
 * CreateNewAnalysisMd as one of its steps, and ConvertKeyRatio calls DeleteKeyRatios before it
 * loads replacement key ratios. Cnv2020_1_TO_2020_4 and Cnv2020_4_TO_2020_7 both add the same
 * checklist item, and only the latter checks first whether it already exists.
 */
namespace AuditConversionNorUnit {

public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion {
  /// <summary>
  /// Gives every work page in two fixed groups of the examining stage all seven
  /// documentation-amount flags, but only where the page has none set. It then sets the same flags
  /// on the account balance command item whatever that item held before.
  /// </summary>
  internal void SetAmountOfDocOnWorkPagesIfEmpty(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    // The examining stage is found by the text its active-stage value converts to, searched in the
    // tree model returned by GetTreeModel(true).
    MvNavigationTreeUnit.TItemMd examiningStage = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(storage.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asExamening));
    // Each group and page container is reached by fixed GUID, one level at a time, with the second
    // argument false on each FindModel call.
    MvNavigationTreeUnit.TItemMd group = (MvNavigationTreeUnit.TItemMd)(examiningStage.FindModel("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", false));
    MvNavigationTreeUnit.TItemMd pages = (MvNavigationTreeUnit.TItemMd)(group.FindModel("{C83351E8-03D9-4809-BB60-B80803644A98}", false));
    int pageCount = pages.ModelCount();
    for (int index = 0; index < pageCount; index++) {
      MvNavigationTreeUnit.TItemMd page = (MvNavigationTreeUnit.TItemMd)(pages.GetModel(index));
      // The default value of the flag set is the empty set, so a page that already has any amount
      // of documentation keeps its own setting.
      if (page.AmountOfDocumentation == default(MvNavigationTreeUnit.TAmountOfDocumentationSet)) {
        page.AmountOfDocumentation = MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
      }
    }
    // This is the same fill as above, applied to the pages of a second group.
    group = (MvNavigationTreeUnit.TItemMd)(examiningStage.FindModel("{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}", false));
    pages = (MvNavigationTreeUnit.TItemMd)(group.FindModel("{98CEEAE5-BA02-475E-A448-11B20D772FB2}", false));
    pageCount = pages.ModelCount();
    for (int index = 0; index < pageCount; index++) {
      MvNavigationTreeUnit.TItemMd page = (MvNavigationTreeUnit.TItemMd)(pages.GetModel(index));
      if (page.AmountOfDocumentation == default(MvNavigationTreeUnit.TAmountOfDocumentationSet)) {
        page.AmountOfDocumentation = MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
      }
    }
    // The item is looked up by the command it runs rather than by GUID. It may be absent, so it is
    // only updated when found, and there is no empty-set check here.
    MvNavigationTreeUnit.TItemMd accountBalanceItem = MvNavigationTreeUnit.TCommandItemMd.FindItemMdFromCommandName("ShowAccountBalanceView", storage);
    if (accountBalanceItem != null) {
      accountBalanceItem.AmountOfDocumentation = MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc;
    };
  }
  /// <summary>
  /// Rebuilds key ratios for the balance sheet and the income statement from text files held in the
  /// ConvertAI.ztx archive in the program folder, then reloads the default key ratios and registers
  /// up to six financial years. With fromNew false, the old key-ratio items and rows are removed
  /// first.
  /// </summary>
  internal void ConvertKeyRatio(
    [System.Runtime.InteropServices.DefaultParameterValue(false)] bool fromNew
  ) {
    // The context struct carries the storage unit and the two string lists. It is passed by ref to
    // the helper methods so that their changes to it remain visible here.
    NorConversionContext context = default(NorConversionContext);
    context.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    // The deletion step runs only when converting existing data. A new file has no old key ratios
    // to remove.
    if (!fromNew) {
      string[] balanceSheetTerms = new string[14];
      balanceSheetTerms[0] = "B1";
      balanceSheetTerms[1] = "B1.1";
      balanceSheetTerms[2] = "B2.1";
      balanceSheetTerms[3] = "B2.2";
      balanceSheetTerms[4] = "B2.3";
      balanceSheetTerms[5] = "B2.4";
      balanceSheetTerms[6] = "B2.5";
      balanceSheetTerms[7] = "B2.6";
      balanceSheetTerms[8] = "B4";
      balanceSheetTerms[9] = "B4.1";
      balanceSheetTerms[10] = "B4.2";
      balanceSheetTerms[11] = "B5";
      balanceSheetTerms[12] = "B6";
      balanceSheetTerms[13] = "B6.1";
      // Only key-ratio items whose term matches one of these strings exactly are deleted from the
      // balance sheet metadata.
      this.DeleteKeyRatios(balanceSheetTerms, context.AuditStorageUnit.BalanceSheetDataRowManager);
      string[] incomeStatementTerms = new string[11];
      incomeStatementTerms[0] = "R1.1";
      incomeStatementTerms[1] = "R1.2";
      incomeStatementTerms[2] = "R2.1";
      incomeStatementTerms[3] = "R2.2";
      incomeStatementTerms[4] = "R2.3";
      incomeStatementTerms[5] = "R3.1";
      incomeStatementTerms[6] = "R4.1";
      incomeStatementTerms[7] = "R4.2";
      incomeStatementTerms[8] = "R5.1";
      incomeStatementTerms[9] = "R6";
      incomeStatementTerms[10] = "R7";
      this.DeleteKeyRatios(incomeStatementTerms, context.AuditStorageUnit.IncomeStatementDataRowManager);
      // Old rows are removed after both metadata deletions have run.
      RemoveOldKeyRatioRows(ref context);
    };
    // These lists are created before the try block, so the finally block can always free them, and
    // the memory stream is then created immediately before it.
    context.FileInfoList = new Elrevia.Vcl.TStringList();
    context.RowAndKR_List = new Elrevia.Vcl.TStringList();
    Elrevia.Vcl.TMemoryStream stream = new Elrevia.Vcl.TMemoryStream();
    try {
      CYVEVIAZipFileUnit.IZipFile zipFile = CYVEVIAZipFileUnit.TZipFileFactory.GetZipFile(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "ConvertAI.ztx");
      // The first visual row of the balance sheet is used as the starting point. If the sheet has
      // no rows, its file is not unzipped and no rows are converted.
      AccountVisualRows.TVisualRow row = (AccountVisualRows.TVisualRow)(((RowUnit.TRowManager)(context.AuditStorageUnit.BalanceSheetVisualRowManager)).GetNextRow(null));
      if (row != null) {
        zipFile.UnZip(stream, "KRBalanceSheet.txt");
        // The stream is rewound after unzipping so that LoadFromStream reads from the beginning.
        stream.Position = 0;
        context.FileInfoList.LoadFromStream(stream);
        // The stream is emptied after each load so that the income statement file is not appended
        // to the balance sheet text in the same buffer.
        stream.Clear();
        // ReadKeyRatioFileInfo parses FileInfoList into the context before ConvertRowKeyRatios
        // applies it, starting at the row.
        ReadKeyRatioFileInfo(ref context);
        ConvertRowKeyRatios(ref context, row);
      };
      // The list is cleared between sheets, so the income statement parse never sees balance sheet
      // lines, even when the balance sheet had no rows.
      context.FileInfoList.Clear();
      row = (AccountVisualRows.TVisualRow)(((RowUnit.TRowManager)(context.AuditStorageUnit.IncomeStatementVisualRowManager)).GetNextRow(null));
      if (row != null) {
        zipFile.UnZip(stream, "KRIncomeStatement.txt");
        stream.Position = 0;
        context.FileInfoList.LoadFromStream(stream);
        stream.Clear();
        ReadKeyRatioFileInfo(ref context);
        ConvertRowKeyRatios(ref context, row);
      };
      // Default key ratios are loaded only after both sheets have been converted.
      context.AuditStorageUnit.KeyRatioManager.LoadDefaultKeyRatio(false, -1);
      FinancialYearsManagerUnit.TFinancialYearsManager years = context.AuditStorageUnit.FinancialYears;
      // The year count is capped at six. For example, with 8 financial years, indexes 0 to 5 are
      // added and the last two are skipped. With 3 years, all three are added.
      int yearCount = Elrevia.Vcl.Units.Math.Min(years.Count, 6);
      for (int index = 0; index < yearCount; index++) {
        context.AuditStorageUnit.KeyRatioManager.AddFinancialYear(years.get_FinancialYears(index).GetStartDate(), years.get_FinancialYears(index).GetEndDate());
      }
    }
    finally
    {
      // These are freed even if unzipping or conversion throws.
      stream.Free();
      context.FileInfoList.Free();
      context.RowAndKR_List.Free();
    };
  }
  /// <summary>
  /// Removes from the key-ratio metadata of RowManager every item whose term equals, by ordinal
  /// comparison, any string in Terms. A null or empty Terms removes nothing, because termCount is
  /// then 0.
  /// </summary>
  internal void DeleteKeyRatios(
    [System.Runtime.InteropServices.In] string[] Terms,
    CustomDataRows.TCustomDataRowManager RowManager
  ) {
    // The metadata instance is obtained from the row manager, with true as the second argument.
    KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData metaData = KeyRatioRowAttributeUnit.TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
    int termCount = (Terms != null ? Terms.Length : 0);
    // The loop walks backwards, so deleting index i shifts only items that have already been
    // visited. A forward loop would skip the item that moves into slot i.
    for (int itemIndex = metaData.KeyRatioItemsCount - 1; itemIndex >= 0; itemIndex--) {
      string term = metaData.get_KeyRatioItems(itemIndex).Term;
      for (int termIndex = 0; termIndex < termCount; termIndex++) {
        // The comparison is ordinal, so it is case-sensitive and culture-independent. For example,
        // "b1" does not match "B1".
        if (string.CompareOrdinal(term, Terms[termIndex]) == 0) {
          metaData.DeleteKeyRatioItem(itemIndex);
          // Once an item is deleted, its index is gone, so the inner loop stops instead of testing
          // the remaining terms against a removed item.
          break;
        };
      }
    }
  }
  /// <summary>
  /// Renames the child model ids of the bookkeeping-principles description for the first year to
  /// new descriptive ids. Each memo id is renamed together with its two matching add-to-pm and
  /// add-to-letter ids.
  /// </summary>
  internal void BookkeepingPrinciplesNorToCommon(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    // The address "/root/years[1]/" selects the first year node, so only that year's description
    // is renamed.
    MvCompanyDescriptionUnit.TMvCompanyDescriptionModel description = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(storage, "/root/years[1]/", "bookkeeping-principles");
    // When the model is missing, nothing is renamed. Otherwise the 27 renames run in a fixed order
    // of nine groups of three.
    if (description != null) {
      description.RenameChildModelId("punctualtext-memo", "accounting-and-valuation-principles");
      description.RenameChildModelId("add-to-pm-description1", "add-to-pm-accounting-and-valuation-principles");
      description.RenameChildModelId("add-to-letter-description1", "add-to-letter-accounting-and-valuation-principles");
      description.RenameChildModelId("problems-memo", "accounting-issues");
      description.RenameChildModelId("add-to-pm-description2", "add-to-pm-accounting-issues");
      description.RenameChildModelId("add-to-letter-description2", "add-to-letter-accounting-issues");
      description.RenameChildModelId("consolidation-principlestext-memo", "related-parties");
      description.RenameChildModelId("add-to-pm-description3", "add-to-pm-related-parties");
      description.RenameChildModelId("add-to-letter-description3", "add-to-letter-related-parties");
      description.RenameChildModelId("other-principlestext-memo", "accounting-estimates");
      description.RenameChildModelId("add-to-pm-description4", "add-to-pm-accounting-estimates");
      description.RenameChildModelId("add-to-letter-description4", "add-to-letter-accounting-estimates");
      description.RenameChildModelId("unusual-text", "unusual-transactions");
      description.RenameChildModelId("add-to-pm-description5", "add-to-pm-unusual-transactions");
      description.RenameChildModelId("add-to-letter-description5", "add-to-letter-unusual-transactions");
      description.RenameChildModelId("fiscaltext-memo", "tax-issues");
      description.RenameChildModelId("add-to-pm-description6", "add-to-pm-tax-issues");
      description.RenameChildModelId("add-to-letter-description6", "add-to-letter-tax-issues");
      description.RenameChildModelId("chargetext-memo", "charge-issues");
      description.RenameChildModelId("add-to-pm-description7", "add-to-pm-charge-issues");
      description.RenameChildModelId("add-to-letter-description7", "add-to-letter-charge-issues");
      description.RenameChildModelId("audittext-memo", "audit-related-challenges");
      description.RenameChildModelId("add-to-pm-description8", "add-to-pm-audit-related-challenges");
      description.RenameChildModelId("add-to-letter-description8", "add-to-letter-audit-related-challenges");
      description.RenameChildModelId("conclusiontext-memo", "conclusion");
      description.RenameChildModelId("add-to-pm-description9", "add-to-pm-conclusion");
      description.RenameChildModelId("add-to-letter-description9", "add-to-letter-conclusion");
    };
  }
  /// <summary>
  /// In the position column of the assignment staff grid for the first year, replaces every cell
  /// whose value is exactly the first fixed title with the second fixed title. Other cells are left
  /// as they are.
  /// </summary>
  internal void RenameClientResponsible(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvAssignmentEntryUnit.TMvAssignmentEntryModel assignmentEntry = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(storage, "/root/years[1]/");
    if (assignmentEntry != null) {
      // The column is reached by a slash-separated address, with the grid id first and the column
      // id second.
      MvModelUnit.TColMd positionColumn = (MvModelUnit.TColMd)(assignmentEntry.GetModelWithAddress("assignmentstaff-model-endless/value-position-strcombo"));
      if (positionColumn != null) {
        int cellCount = positionColumn.ModelCount();
        for (int index = 0; index < cellCount; index++) {
          MvModelUnit.TStrMd cell = (MvModelUnit.TStrMd)(positionColumn.GetModel(index));
          // Matching is exact and ordinal, so a cell that differs only in case or spacing is not
          // replaced.
          if (string.CompareOrdinal(cell.Value, "Oppdragsansvarlig revisor (AR)") == 0) cell.Value = "Klientansv./godkendt revisor(KA)";
        }
      };
    };
  }
  /// <summary>
  /// Adds an analysis head item with an import control under a fixed parent item, then moves a
  /// fixed test page under that new head.
  /// </summary>
  internal void CreateNewAnalysisMd(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvNavigationTreeUnit.TItemMd parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", storage);
    if (parentItem != null) {
      MvNavigationTreeUnit.TItemMd analysisHead = CountrySpecificNorUnit.TNorCountrySpecific.AddAnalysisHeadItemMd(parentItem, true);
      CountrySpecificNorUnit.TNorCountrySpecific.AddImportControlToItemMd(analysisHead);
      // This lookup searches the tree model itself, while the parent lookup above searches through
      // storage.
      MvNavigationTreeUnit.TItemMd testPage = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", storage.GetTreeModel(true));
      if (testPage != null) {
        // The page is first extracted from its current owner so that it is not attached to two
        // parents after AddModel.
        testPage.Owner.ExtractModel(testPage);
        analysisHead.AddModel(testPage, true);
      };
    };
  }
  /// <summary>
  /// Renames the test page caption and moves it to the first position under the fixed parent item.
  /// If the page or the parent is missing, the move does not happen, although a found page still
  /// gets the new caption.
  /// </summary>
  internal void MoveAndRenameTaTestPage(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvNavigationTreeUnit.TItemMd testPage = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", storage);
    if (testPage != null) {
      testPage.Caption = "Transaksjonsanalyse - Test av konteringsmønster";
      MvNavigationTreeUnit.TItemMd parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", storage);
      if (parentItem != null) {
        // InsertModel at index 0 places the page before the parent's existing children. AddModel
        // would place it after them.
        testPage.Owner.ExtractModel(testPage);
        parentItem.InsertModel(0, testPage, true);
      };
    };
  }
  /// <summary>
  /// Adds the checklist item with id "covid19comp" under the checklist parent, but only when no
  /// item with its GUID exists yet. This keeps the item single when Cnv2020_1_TO_2020_4 has already
  /// added it.
  /// </summary>
  internal void Cnv2020_4_TO_2020_7(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvNavigationTreeUnit.TItemMd existingItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", storage);
    if (existingItem == null) {
      MvNavigationTreeUnit.TItemMd parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", storage);
      // The new form item is wrapped by SetAmountOfDocumentation with the small-documentation
      // handle and amFull before it is added, with true as the final argument.
      if (parentItem != null) parentItem.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "covid19comp", "Tilskudd foretak med stort omsetningsfall, Korona-tilskudd", 0, "{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
    };
  }
  /// <summary>
  /// Adds the same "covid19comp" checklist item under the checklist parent. Unlike
  /// Cnv2020_4_TO_2020_7, it does not check whether the GUID is already present.
  /// </summary>
  internal void Cnv2020_1_TO_2020_4(
  ) {
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvNavigationTreeUnit.TItemMd parentItem = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", storage);
    if (parentItem != null) parentItem.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "covid19comp", "Tilskudd foretak med stort omsetningsfall, Korona-tilskudd", 0, "{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
  }
  /// <summary>
  /// Extends the first-year data with new grids and fields, adds a title column to the staff grid,
  /// creates the analysis head, adds four checklist items and adds date columns to the owners grid.
  /// Each part is skipped when its target model is missing.
  /// </summary>
  internal void Cnv2019_4_TO_2020_1(
  ) {
    MvModelUnit.TGridMd grid;
    AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(this.AppStorageUnit);
    MvModelUnit.ModelNode fundamentalModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, storage, "/root/years[1]/");
    if (fundamentalModel != null) {
      // Each new grid gets its columns first and then a single empty row, so it starts with one
      // row of blank strings and zero dates.
      grid = new MvModelUnit.TGridMd("authorizedsignatory");
      grid.AddModel(new MvModelUnit.TColMd("name", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("function", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (Elrevia.Delphi.TDateTime)0)), true);
      grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (Elrevia.Delphi.TDateTime)0)), true);
      grid.AddRow();
      fundamentalModel.AddModel(grid, true);
      // The two old signatory edit values are joined with CRLF into one new text field. For
      // example, "A" and "B" become "A\r\nB".
      string signatoryTerms = MvUtilsUnit.TMvUtil.GetStrModelValue(fundamentalModel, "authorized-signatory-1-edit") + "\r\n" + MvUtilsUnit.TMvUtil.GetStrModelValue(fundamentalModel, "authorized-signatory-2-edit");
      fundamentalModel.AddModel(new MvModelUnit.TStrMd("termsauthorizedsignatory", signatoryTerms), true);
      grid = new MvModelUnit.TGridMd("realowners");
      grid.AddModel(new MvModelUnit.TColMd("id", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("name", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("ownership", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("votingrights", new MvModelUnit.TStrMd("", "")), true);
      grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (Elrevia.Delphi.TDateTime)0)), true);
      grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (Elrevia.Delphi.TDateTime)0)), true);
      grid.AddRow();
      fundamentalModel.AddModel(grid, true);
    };
    // Three empty fields are added to the first-year documentation guide.
    MvDocumentationGuideUnit.TMvDocumentationGuideModel guideModel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, storage, "/root/years[1]/");
    if (guideModel != null) {
      guideModel.AddModel(new MvModelUnit.TStrMd("assignement-type", ""), true);
      guideModel.AddModel(new MvModelUnit.TBoolMd("clientenvironment", ""), true);
      guideModel.AddModel(new MvModelUnit.TStrMd("regulatory", ""), true);
    };
    // The assignment form item is found by its hard-coded form id, and the assignment model is
    // read from that item.
    MvNavigationTreeUnit.TMvFormItemMd assignmentFormItem = storage.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
    if (assignmentFormItem != null) {
      MvModelUnit.ModelNode assignmentModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(assignmentFormItem);
      if (assignmentModel != null) {
        grid = (MvModelUnit.TGridMd)(assignmentModel.GetModelWithAddress("assignmentstaff-model-endless"));
        if (grid != null) {
          // The new column starts with no cells. The loop below pads it to the row count of the
          // first-name column so that its length matches the existing columns.
          grid.AddModel(new MvModelUnit.TColMd("titlevalue-position-strcombo", new MvModelUnit.TStrMd("", "")), true);
          // The first-name column is used only to count rows. For example, with 3 staff rows, 3
          // empty title cells are added.
          MvModelUnit.TColMd column = (MvModelUnit.TColMd)(grid.GetModelWithAddress("first-name-edit"));
          if (column != null) {
            int rowCount = column.ModelCount();
            column = (MvModelUnit.TColMd)(grid.GetModelWithAddress("titlevalue-position-strcombo"));
            if (column != null) {
              for (int index = 0; index < rowCount; index++) {
                column.AddModel(new MvModelUnit.TStrMd("titlevalue-position-strcombo", ""), true);
              }
            };
          };
        };
      };
    };
    // This creates the analysis head and moves the test page under it as part of the same upgrade.
    this.CreateNewAnalysisMd();
    // Four checklist items with fixed ids, captions and GUIDs are added under the same checklist
    // parent. Each is set to amFull with the small-documentation handle.
    MvNavigationTreeUnit.TItemMd checkListParent = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", storage);
    if (checkListParent != null) {
    checkListParent.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "att-grant", "Attestasjon tilskudd", 0, "{23DD230E-DD17-4086-A6B2-C2BE088CD3C1}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
    checkListParent.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "att-alcohol-turnover", "Attestasjon alkoholomsetning", 0, "{F235BD2B-795C-4F36-BF98-2E5FCBE8A9A3}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
    checkListParent.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "att-turnover-rent", "Attestasjon omsetningsbasert husleie", 0, "{47CD0A14-F8FE-4A9C-8967-47664E196C43}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
    checkListParent.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance), "group", "Konsernbidrag", 0, "{031DA7C7-920B-4A43-A0B9-E690823F2DB5}", false, false, default(MvNavigationTreeUnit.TItemType), true, default(MvNavigationTreeUnit.TVisible)), MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
    };
    MvFundamentalDataUnit.TMvFundamentalDataModel fundamentalData = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, storage, "/root/years[1]/");
    if (fundamentalData != null) {
      // Two date columns are added to the owners grid, and each is then padded with one zero-date
      // cell per existing row.
      grid = (MvModelUnit.TGridMd)(fundamentalData.GetModelWithAddress("owners"));
      if (grid != null) {
        grid.AddModel(new MvModelUnit.TColMd("startdate", new MvModelUnit.TDateMd("startdate", (Elrevia.Delphi.TDateTime)0)), true);
        grid.AddModel(new MvModelUnit.TColMd("enddate", new MvModelUnit.TDateMd("enddate", (Elrevia.Delphi.TDateTime)0)), true);
        // The variable first holds the "name" column, so that its cell count gives the row count.
        // It is then reassigned to the new start-date column.
        MvModelUnit.TColMd startDateColumn = (MvModelUnit.TColMd)(grid.GetModelWithAddress("name"));
        if (startDateColumn != null) {
          int rowCount = startDateColumn.ModelCount();
          startDateColumn = (MvModelUnit.TColMd)(grid.GetModelWithAddress("startdate"));
          MvModelUnit.TColMd endDateColumn = (MvModelUnit.TColMd)(grid.GetModelWithAddress("enddate"));
          if (startDateColumn != null) {
            // Each pass adds one cell to each of the two new columns. For example, with 2 owner
            // rows, both date columns end with 2 cells.
            for (int index = 0; index < rowCount; index++) {
              startDateColumn.AddModel(new MvModelUnit.TDateMd("startdate", (Elrevia.Delphi.TDateTime)0), true);
              endDateColumn.AddModel(new MvModelUnit.TDateMd("enddate", (Elrevia.Delphi.TDateTime)0), true);
            }
          };
        };
      };
    };
  }
}
}
