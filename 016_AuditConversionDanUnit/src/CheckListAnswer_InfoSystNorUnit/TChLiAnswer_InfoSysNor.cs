/*
 * Holds the Norwegian rules for the information-system checklist. IsDisabledRow loads the current
 * year's company description model and reads the checklist grid's answer column as yes/no answers.
 * It then walks a decision tree in which each answer either fixes a final documentation text or
 * stops at a prompt naming the next statement to answer. The chosen branch sets how many rows stay
 * editable, an UpdateIndex identifying the branch, and the text in AnswerStr. The grid's menu
 * column can additionally lock a row.
 */
namespace CheckListAnswer_InfoSystNorUnit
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

    [TUnitName("CheckListAnswer_InfoSystNorUnit")]
    public partial class TChLiAnswer_InfoSysNor : TChLiAnswer_InfoSysBase
    {
        /// <summary>
        /// Returns the lower-case code "nor"; the class itself is chosen elsewhere by comparing the
        /// storage unit's language with "NOR" case-insensitively.
        /// </summary>
        protected internal override string GetLocalLanguage()
        {
            return "nor";
        }
        public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
        {
            bool Result = false;
            // These defaults apply when the model is missing: UpdateIndex stays -1 and AnswerStr
            // stays "Provide answer".
            UpdateIndex = -1;
            #region with
            ModelNode DocumentationModel;
            AnswerStr = "Provide answer";
            // Looks up the information-system form for the year string from MakeYearsStr(1); a
            // null result skips all answer checks.
            DocumentationModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId());
            // Starts true so that, when no model exists, every row including row 0 is reported
            // disabled.
            bool MenuRowDisabled = true;
            if (DocumentationModel != null)
            {
                TGridMd GridMd;
                // The casts assume the model has a "checklist" grid with an "answer" column of
                // string cells, as built by TInformationSystemCompanyDescriptionModel.PageFactory.
                // A different node type throws on the cast, and a missing node throws on the next
                // member access.
                GridMd = (TGridMd) DocumentationModel.GetModelWithAddress("checklist");
                TColMd ColMd;
                ColMd = (TColMd) GridMd.FindModel("answer", false);
                // Statement N is the value at index N-1 of the answer column. Matching is ordinal
                // and case-sensitive, so only exact "yes" and "no" count; anything else, including
                // empty, is treated as unanswered.
                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(0)).Value, "no") == 0)
                {
                    UpdateIndex = 1;
                    // Answer 1 is "no", so the checklist ends here and every row above 1 is
                    // disabled.
                    Result = ARow > 1;
                    AnswerStr = "<b>Dokumentasjon:</b> Ingen\r\nDokumentasjon utover en kort oppsummering basert på denne sjekklisten. Baserer seg på manuelle regnskapssystemer og tilhørende prosesser. Dette dokumenteres separat";
                }
                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(0)).Value, "yes") == 0)
                {
                    #region with
                    // Answer 2 only has to be given; "yes" and "no" lead to the same next step.
                    if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(1)).Value, "yes") == 0 || string.CompareOrdinal(((TStrMd) ColMd.get_Value(1)).Value, "no") == 0)
                    {
                        if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(2)).Value, "no") == 0)
                        {
                            UpdateIndex = 5;
                            // Answer 3 "no" ends the list at row 3, so rows 4 and later are
                            // disabled.
                            Result = ARow > 3;
                            AnswerStr = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering av denne sjekklisten. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
                        }
                        else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(2)).Value, "yes") == 0)
                        {
                            #region with
                            if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(3)).Value, "no") == 0)
                            {
                                // Answer 4 "no" skips to statement 7. Rows 5 and 6 and everything
                                // after 7 are disabled, leaving row 7 editable: ARow 6 gives true,
                                // ARow 7 gives false, and ARow 8 gives true.
                                Result = (ARow >= 5 && ARow < 7) || ARow > 7;
                                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(6)).Value, "no") == 0)
                                {
                                    UpdateIndex = 7;
                                    AnswerStr = "<b>Dokumentasjon:</b> Full dokumentasjon av IT-systemer." + "<br>" + "<b>Revisjonshandlinger:</b> IT-kontroller dokumenteres og testes fullt ut.";
                                }
                                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(6)).Value, "yes") != 0)
                                {
                                    // Statement 7 is still unanswered, so the text prompts for it
                                    // instead of giving a conclusion.
                                    UpdateIndex = 8;
                                    AnswerStr = "<i>Påstand</i> 7 må besvares";
                                }
                                else
                                {
                                    UpdateIndex = 9;
                                    AnswerStr = "<b>Dokumentasjon:</b> Oppsummering basert på sjekklisten. Skjema fo IT-systemer fylles ut ved første gangs bruk av systemet eller videreføres hvis det allerede ligger inne. Dokumentasjon på endringshåndtering videreføres fra den revisjon vi bygger på." + "<br>" + "<b>Revisjonshandlinger:</b> Verifisering at det ikke har vært endringer i systemene gjennom benchmarking, versjonskontroll e.l. Endringshåndtering testes ikke på nytt. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
                                }
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(3)).Value, "yes") != 0)
                            {
                                // Answer 4 is blank or invalid, so only rows up to 4 stay enabled
                                // until it is answered.
                                UpdateIndex = 10;
                                AnswerStr = "<i>Påstand</i> 4 må besvares";
                                Result = ARow > 4;
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(4)).Value, "no") == 0)
                            {
                                AnswerStr = "";
                                if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(5)).Value, "no") == 0)
                                {
                                    UpdateIndex = 11;
                                    // Answer 5 "no" leads to statement 6. Each of its three
                                    // outcomes keeps rows up to 6 enabled and differs only in
                                    // UpdateIndex and text.
                                    Result = ARow > 6;
                                    AnswerStr = "<b>Dokumentasjon:</b> Full dokumentasjon av IT-systemer." + "<br>" + "<b>Revisjonshandlinger:</b> IT-kontroller dokumenteres og testes fullt ut";
                                }
                                else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(5)).Value, "yes") != 0)
                                {
                                    UpdateIndex = 12;
                                    Result = ARow > 6;
                                    AnswerStr = "<i>Påstand</i> 6 må besvares";
                                }
                                else
                                {
                                    UpdateIndex = 13;
                                    Result = ARow > 6;
                                    AnswerStr = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering basert på denne sjekklisten" + "<br>" + "<b>Revisjonshandlinger:</b> Endringshåndtering testes ikke. Dokumentasjon og testing av tilgangskontroller og drift etter behov. Substanstesting av programmerte kontroller etter behov i arbeidspapirer på relevante steder.";
                                }
                            }
                            else if (string.CompareOrdinal(((TStrMd) ColMd.get_Value(4)).Value, "yes") != 0)
                            {
                                UpdateIndex = 14;
                                // Answer 5 is unanswered, so rows after 5 stay disabled until it
                                // is given.
                                Result = ARow > 5;
                                AnswerStr = "<i>Påstand</i> 5 må besvares";
                            }
                            else
                            {
                                // Answer 5 "yes" concludes without statements 6 or 7, so rows
                                // beyond 5 are disabled.
                                UpdateIndex = 15;
                                Result = ARow > 5;
                                AnswerStr = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering basert på denne sjekklisten" + "<br>" + "<b>Revisjonshandlinger:</b> Endringshåndtering testes ikke. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
                            }
                            #endregion
                        }
                        else
                        {
                            // Answer 3 is blank or not yes/no, so rows after 3 wait for it.
                            UpdateIndex = 6;
                            Result = ARow > 3;
                            AnswerStr = "<i>Påstand</i> 3 skal besvares før 4-7";
                        }
                    }
                    else
                    {
                        // Answer 2 is missing, so rows after 2 are disabled until it is given.
                        UpdateIndex = 4;
                        Result = ARow > 2;
                        AnswerStr = "<i>Påstand</i> 2 skal besvares før 3-7";
                    }
                    #endregion
                }
                else
                {
                    // Answer 1 is missing, so only rows 0 and 1 remain enabled.
                    UpdateIndex = 2;
                    Result = ARow > 1;
                    AnswerStr = "<i>Påstand</i> 1 skal besvares før 2-7";
                }
                // Row 0 is never disabled by the menu flag. Any other row is disabled when its
                // "menu" cell is true, whatever the answer branch decided.
                MenuRowDisabled = ARow > 0 && TMvUtil.GetGridCellBoolValue(GridMd, "menu", ARow);
            }
            // Combines both checks: a row is disabled if either the answer branch or the menu flag
            // disables it.
            Result |= MenuRowDisabled;
            return Result;
            #endregion
        }
        static TChLiAnswer_InfoSysNor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystNorUnit.Units.CheckListAnswer_InfoSystNorUnit).TypeHandle);
        }
        public TChLiAnswer_InfoSysNor()
        {}
        #region Properties
        /// <summary>
        /// Exposes the language code; Browsable(false) hides it from designer property lists.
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
