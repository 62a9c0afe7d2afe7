/*
 * Swedish counterpart of the Norwegian checklist rules. The decision tree, row thresholds and
 * UpdateIndex values match TChLiAnswer_InfoSysNor branch for branch; only the Swedish texts placed
 * in AnswerStr differ. IsDisabledRow fetches the information-system company description for the
 * year from MakeYearsStr(1) and reads the answer column of its checklist grid. From the first
 * unanswered or concluding statement it derives which rows are locked. A true "menu" cell on any
 * row other than 0 also locks that row.
 */
namespace CheckListAnswer_InfoSystSveUnit
{
    using System.ComponentModel;
    using Elrevia.Delphi;
    using BaseAppStorageUnit;
    using CompDataUnit;
    using MvCompanyDescriptionUnit;
    using MvModelUnit;
    using MvUtilsUnit;
    using CheckListAnswer_InfoSystBaseUnit;

    #region Classes

    [TUnitName("CheckListAnswer_InfoSystSveUnit")]
    public partial class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
    {
        /// <summary>
        /// Returns the language code "sve". TInformationSystemCompanyDescriptionModel.IsDisabledRow
        /// creates this class when the storage language equals "SVE", ignoring case.
        /// </summary>
        protected internal override string GetLocalLanguage()
        {
            return "sve";
        }
        public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
        {
            bool Result = false;
            // If no model is found, the method returns true for every row, with UpdateIndex -1 and
            // the "Provide answer" text.
            UpdateIndex = -1;
            #region with
            ModelNode DocumentationModel;
            AnswerStr = "Provide answer";
            // The model lookup uses the hard-coded form id of the information-system row; a null
            // result means no checks run.
            DocumentationModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId());
            bool MenuRowDisabled = true;
            if (DocumentationModel != null)
            {
                TGridMd GridMd;
                // The grid and column casts require the layout that PageFactory builds. Each
                // answer is read as a string cell from the "answer" column, with statement N at
                // index N-1.
                GridMd = (TGridMd) DocumentationModel.GetModelWithAddress("checklist");
                TColMd ColMd;
                ColMd = (TColMd) GridMd.FindModel("answer", false);
                // Comparisons are ordinal, so "Yes" or " no" would not match and would fall into
                // the unanswered branches.
                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(0)).Value, "no") == 0)
                {
                    UpdateIndex = 1;
                    // Statement 1 "no" closes the checklist after row 1.
                    Result = ARow > 1;
                    AnswerStr = "<b>Dokumentation:</b> Ingen\r\ndokumentation upprättas utöver en kort summering baserad på denna checklista.";
                }
                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(0)).Value, "yes") == 0)
                {
                    #region with
                    // Statement 2 counts as answered with either value; it does not steer the
                    // branch.
                    if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(1)).Value, "yes") == 0 || string.CompareOrdinal(((TStrMd) ColMd.get_Value(1)).Value, "no") == 0)
                    {
                        if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(2)).Value, "no") == 0)
                        {
                            UpdateIndex = 5;
                            // Statement 3 "no" concludes with rows 0 to 3 left open.
                            Result = ARow > 3;
                            AnswerStr = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
                        }
                        else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(2)).Value, "yes") == 0)
                        {
                            #region with
                            if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(3)).Value, "no") == 0)
                            {
                                // Statement 4 "no" jumps to statement 7, so only rows up to 4 and
                                // row 7 remain open. Traced: ARow 5 and 6 satisfy the first part,
                                // ARow 7 fails both parts, and ARow 9 satisfies the second.
                                Result = (ARow >= 5 && ARow < 7) || ARow > 7;
                                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(6)).Value, "no") == 0)
                                {
                                    UpdateIndex = 7;
                                    AnswerStr = "<b>Dokumentation:</b> Full dokumentation görs av IT-systemen." + "<br>" + "<b>Revisionsåtgärder:</b> IT-kontroller dokumenteras och testas fullt ut.";
                                }
                                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(6)).Value, "yes") != 0)
                                {
                                    // Statement 7 is neither "yes" nor "no", so the text prompts
                                    // for it and the row limits are unchanged.
                                    UpdateIndex = 8;
                                    AnswerStr = "<i>Påstående</i> 7 skall besvaras";
                                }
                                else
                                {
                                    UpdateIndex = 9;
                                    AnswerStr = "<b>Dokumentation:</b> Sammanfattning baserad på checklistan. Översikt över IT-systemen upprättas eller överförs från tidigare år om den redan existerar. Dokumentation om ändringshantering överförs från tidigare revision." + "<br>" + "<b>Revisionsåtgärder:</b> Verifiering av att det inte skett förändringar av systemen genom benchmarking, versionskontroll eller liknande. Ändringshantering testas inte på nytt. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
                                }
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(3)).Value, "yes") != 0)
                            {
                                // Statement 4 is unanswered, so rows beyond 4 stay locked.
                                UpdateIndex = 10;
                                AnswerStr = "<i>Påstående</i> 4 skall besvaras";
                                Result = ARow > 4;
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(4)).Value, "no") == 0)
                            {
                                AnswerStr = "";
                                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(5)).Value, "no") == 0)
                                {
                                    // Statement 5 "no" reaches statement 6. Whichever way it is
                                    // answered, rows after 6 are locked, because statement 7 is
                                    // not read on this path.
                                    UpdateIndex = 11;
                                    Result = ARow > 6;
                                    AnswerStr = "<b>Dokumentation:</b> Full dokumentation görs av IT-systemen." + "<br>" + "<b>Revisionsåtgärder:</b> IT-kontroller dokumenteras och testas fullt ut.";
                                }
                                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(5)).Value, "yes") != 0)
                                {
                                    // Statement 6 is unanswered, so it gets a prompt instead of a
                                    // conclusion.
                                    UpdateIndex = 12;
                                    Result = ARow > 6;
                                    AnswerStr = "<i>Påstående</i> 6 skall besvaras";
                                }
                                else
                                {
                                    UpdateIndex = 13;
                                    Result = ARow > 6;
                                    AnswerStr = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista." + "<br>" + "<b>Revisionsåtgärder:</b> Ändringshantering testas inte. Dokumentation och test av tillgångskontroller och drift görs vid behov. Substanstest av programmerade kontroller görs vid behov i arbetspapper på relevanta ställen.";
                                }
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(4)).Value, "yes") != 0)
                            {
                                UpdateIndex = 14;
                                // Statement 5 is unanswered, so rows after 5 are locked while
                                // prompting for it.
                                Result = ARow > 5;
                                AnswerStr = "<i>Påstående</i> 5 skall besvaras";
                            }
                            else
                            {
                                UpdateIndex = 15;
                                // Statement 5 "yes" concludes at row 5 without asking statements 6
                                // or 7.
                                Result = ARow > 5;
                                AnswerStr = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista." + "<br>" + "<b>Revisionsåtgärder:</b> Ändringshantering testas inte. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
                            }
                            #endregion
                        }
                        else
                        {
                            // Statement 3 is unanswered, which blocks rows 4 onward.
                            UpdateIndex = 6;
                            Result = ARow > 3;
                            AnswerStr = "<i>Påstående</i> 3 skall besvaras före 4-7";
                        }
                    }
                    else
                    {
                        // Statement 2 is unanswered, which blocks rows 3 onward.
                        UpdateIndex = 4;
                        Result = ARow > 2;
                        AnswerStr = "<i>Påstående</i> 2 skall besvaras före  3-7";
                    }
                    #endregion
                }
                else
                {
                    // Statement 1 is unanswered, which blocks rows 2 onward.
                    UpdateIndex = 2;
                    Result = ARow > 1;
                    AnswerStr = "<i>Påstående</i> 1 skall besvaras före 2-7";
                }
                // Reads the boolean "menu" cell of ARow. Row 0 is exempt, so it stays enabled
                // whenever the model exists.
                MenuRowDisabled = ARow > 0 && TMvUtil.GetGridCellBoolValue(GridMd, "menu", ARow);
            }
            // Because the two results are OR-ed, the menu flag can only add a lock, never lift one
            // set by the answers.
            Result |= MenuRowDisabled;
            return Result;
            #endregion
        }
        static TChLiAnswer_InfoSysSve()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystSveUnit.Units.CheckListAnswer_InfoSystSveUnit).TypeHandle);
        }
        public TChLiAnswer_InfoSysSve()
        {}
        #region Properties
        /// <summary>
        /// Read-only language code, kept out of designer property lists.
        /// </summary>
        [Browsable(false)]
        public string LocalLanguage
        {
            get
            {
                return GetLocalLanguage();
            }
        }
        #endregion
    }
    #endregion
}
