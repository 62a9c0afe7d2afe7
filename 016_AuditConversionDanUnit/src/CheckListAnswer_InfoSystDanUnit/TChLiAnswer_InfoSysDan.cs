/*
 * Decides, for the Danish information-system checklist, which checklist rows stay locked and which
 * guidance text to show. It reads the stored answers in the "answer" column of the "checklist"
 * grid, which belongs to the information-system company description model for the year string from
 * TCompData.MakeYearsStr(1). It walks those answers in order, from row 0 up to row 6. The first
 * missing answer, or a deciding "no", stops the walk and locks every row after it. Rows flagged in
 * the "menu" column are always locked as well.
 */
namespace CheckListAnswer_InfoSystDanUnit;

using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using BaseAppStorageUnit;
using CompDataUnit;
using MvModelUnit;
using MvUtilsUnit;

public partial class TChLiAnswer_InfoSysDan : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase {
    
    /// <summary>
    /// Supplies the language key "dan" to the base class; the LocalLanguage property at the end of
    /// the class returns the same value.
    /// </summary>
    protected internal override string GetLocalLanguage() {
        return "dan";
    }
    
    /// <summary>
    /// Returns true when row ARow must be locked. AnswerStr receives the guidance text, with inline
    /// b/i/br markup, and UpdateIndex receives a separate code for each branch. Both are written on
    /// every path, so callers can read them after any call.
    /// </summary>
    public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex) {
        bool Result = false;
        ModelNode ItemMd;
        TGridMd Grid; TColMd AnswerCol;
        bool DisableRow = true;
        // These defaults hold only when the description model is missing. In that case DisableRow
        // stays true, so every row is reported locked, AnswerStr is "Provide answer" and
        // UpdateIndex is -1.
        UpdateIndex = -1;
        AnswerStr = "Provide answer";
        ItemMd = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit,
          TCompData.MakeYearsStr(1), MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId());
        // From here each test compares one answer cell with "yes" or "no". WStrCmp returns 0 for
        // equal strings, so an empty or other value counts as not yet answered.
        if ((ItemMd != null)) {
            Grid = ((TGridMd)(ItemMd.GetModelWithAddress("checklist")));
            AnswerCol = (TColMd)Grid.FindModel("answer", false);
            // A "no" on the first statement ends the checklist: only rows 0 and 1 stay open, and
            // the text says the documentation is based on manual systems.
            if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(0))).Value, "no") == 0)) {
                UpdateIndex = 1;
                Result = ((ARow > 1));
                AnswerStr = "<b>Dokumentation:</b> Ingen\r\nDokumentation udover en kort sammenfatning baseret på denne tjekliste. Baserer sig på manuelle regnskabssystemer og tilhørende prosesser. Dette dokumenteres separat";
            } else {
                // The first statement is not yet "yes" or "no", so rows above 1 stay locked until
                // it is answered.
                if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(0))).Value, "yes") != 0)) {
                    UpdateIndex = 2;
                    Result = ((ARow > 1));
                    AnswerStr = "<i>Påstand</i> 1 skal besvares før 2-7";
                } else {
                    // Row 1 only has to be answered; "yes" and "no" both move on to row 2.
                    // Example: if row 1 is empty, UpdateIndex is 4 and rows 0-2 are open.
                    if (((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(1))).Value, "yes") != 0)) && ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(1))).Value, "no") != 0))) {
                        UpdateIndex = 4;
                        Result = ((ARow > 2));
                        AnswerStr = "<i>Påstand</i> 2 skal besvares før 3-7";
                    } else {
                        // A "no" on row 2 finishes the walk: rows 0-3 stay open and the text asks
                        // for a system list plus general IT control tests.
                        if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(2))).Value, "no") == 0)) {
                            UpdateIndex = 5;
                            Result = ((ARow > 3));
                            AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste. Dokumentation og test generelle IT kontroller efter behov.";
                        } else {
                            if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(2))).Value, "yes") != 0)) {
                                UpdateIndex = 6;
                                Result = ((ARow > 3));
                                AnswerStr = "<i>Påstand</i> 3 skal besvares før 4-7";
                            } else {
                                if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(3))).Value, "no") == 0)) {
                                    // A "no" on row 3 skips rows 4-5 and keeps row 6 open for the
                                    // follow-up question. Example: ARow 4 or 6 gives false, while
                                    // ARow 5, 7 or 8 gives true. Row 7 stays open here but is
                                    // locked in every other branch.
                                    Result = ((((ARow >= 5) && (ARow < 7)) || (ARow > 7)));
                                    // In this branch the text depends on the row 6 answer: "no"
                                    // asks for full documentation, "yes" allows carrying
                                    // documentation forward, and anything else asks for row 6 to
                                    // be answered.
                                    if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(6))).Value, "no") == 0)) {
                                        UpdateIndex = 7;
                                        AnswerStr = "<b>Dokumentation:</b> Fuld dokumentation af IT-systemer." + 
                                        "<br><b>Revisionshandlinger:</b> IT-kontroller dokumenteres og testes fuldt ud.";
                                    } else {
                                        if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(6))).Value, "yes") != 0)) {
                                            UpdateIndex = 8;
                                            AnswerStr = "<i>Påstand</i> 7 må besvares";
                                        } else {
                                            UpdateIndex = 9;
                                            AnswerStr = "<b>Dokumentation:</b> Sammenfatning baseret på denne tjekliste. Skema for IT-systemer udfyldes ved første gangs brug af systemet eller videreføres hvis det allerede er beskrevet. Dokumentation på ændringer videreføres fra den revision vi basere udførelse på." + 
                                            "<br><b>Revisionshandlinger:</b> Verificer at der ikke har været ændringer i systemerne gennem benchmarking, versionskontrol e.l. " + 
                                            "Ændringshåndteringen testes ikke på ny. Dokumentation og test af generelle IT kontroller efter behov.";
                                        }
                                    }
                                } else {
                                    if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(3))).Value, "yes") != 0)) {
                                        UpdateIndex = 10;
                                        AnswerStr = "<i>Påstand</i> 4 må besvares";
                                        Result = ((ARow > 4));
                                    } else {
                                        // With row 3 "yes", a "no" on row 4 moves on to row 5.
                                        // AnswerStr is reset first, but each sub-branch below
                                        // overwrites it.
                                        if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(4))).Value, "no") == 0)) {
                                            AnswerStr = "";
                                            if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(5))).Value, "no") == 0)) {
                                                UpdateIndex = 11;
                                                Result = ((ARow > 6));
                                                AnswerStr = "<b>Dokumentation:</b> Fuld dokumentation af IT-systemer." + 
                                                "<br><b>Revisionshandlinger:</b> IT-kontroller dokumenteres og testes fuldt ud";
                                            } else {
                                                if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(5))).Value, "yes") != 0)) {
                                                    UpdateIndex = 12;
                                                    Result = ((ARow > 6));
                                                    AnswerStr = "<i>Påstand</i> 6 må besvares";
                                                } else {
                                                    UpdateIndex = 13;
                                                    Result = ((ARow > 6));
                                                    AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste." + 
                                                    "<br><b>Revisionshandlinger:</b> Dokumenter og test af generelle IT kontroller efter behov. " + 
                                                    "Substanstest af programmerede kontroller efter behov i arbejdspapirer på relevante steder.";
                                                }
                                            }
                                        } else {
                                            // When row 4 is "yes", rows 0-5 stay open and the walk
                                            // ends (UpdateIndex 15). When it is unanswered, the
                                            // same rows stay open with a prompt instead
                                            // (UpdateIndex 14).
                                            if ((Elrevia.Delphi.Units.System.WStrCmp(((TStrMd)(AnswerCol.get_Value(4))).Value, "yes") != 0)) {
                                                UpdateIndex = 14;
                                                Result = ((ARow > 5));
                                                AnswerStr = "<i>Påstand</i> 5 må besvares";
                                            } else {
                                                UpdateIndex = 15;
                                                Result = ((ARow > 5));
                                                AnswerStr = "<b>Dokumentation:</b> Liste over de systemer som anvendes. Sammenfatning baseret på denne tjekliste." + 
                                                "<br><b>Revisionshandlinger:</b> Dokumenter og test generelle IT kontroller efter behov.";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /* Menu rows are outlines - not answers */
            DisableRow = (((ARow > 0)) && (TMvUtil.GetGridCellBoolValue(Grid, "menu", ARow)));
        }
        // Menu rows are locked whatever the answers say, though row 0 is never treated as a menu
        // row. Example: ARow 3 is allowed by the answers but has menu set to true, so the method
        // returns true.
        Result |= DisableRow;
        return Result;
    }
    
    /// <summary>
    /// Hidden from property browsers through System.ComponentModel; it only exposes
    /// GetLocalLanguage.
    /// </summary>
    [Browsable(false)]
    public string LocalLanguage {
        get {
            return GetLocalLanguage();
        }
    }
}
