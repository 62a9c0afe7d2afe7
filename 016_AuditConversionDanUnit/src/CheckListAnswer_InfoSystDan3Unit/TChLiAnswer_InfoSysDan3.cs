/*
 * Decides, for each row of a checklist of numbered yes/no claims with Danish prompts, whether the
 * row is disabled, and which claim the user must answer next. IsDisabledRow loads the company
 * description model and takes the "answer" column of its "checklist" grid. It then walks a chain
 * of stages, each of which runs only while the yes_answer flag is still set. The first unanswered
 * claim on the active branch sets UpdateIndex and the hint text in AnswerStr. BuildVisibilityKeys
 * then lists the rows skipped by earlier answers, and FindFirstPendingClaim can pull UpdateIndex
 * lower; a row is enabled only if it is absent from that list, not past UpdateIndex and not a menu
 * row.
 */
namespace CheckListAnswer_InfoSystDan3Unit {
    using System.ComponentModel;
    using System.Windows.Forms;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Delphi.Classes;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Samples.Spin;
    using BaseAppStorageUnit;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using CheckListAnswer_InfoSystBaseUnit;
    using CompDataUnit;
    using MvCompanyDescriptionUnit;
    using MvModelUnit;
    using MvUtilsUnit;
    
    
    [TUnitNameAttribute("CheckListAnswer_InfoSystDan3Unit")]
    public partial class TChLiAnswer_InfoSysDan3 : TChLiAnswer_InfoSysBase {
        
        /// <summary>
        /// Returns the fixed code "dan"; the LocalLanguage property below reads its value through
        /// this override.
        /// </summary>
        protected internal override string GetLocalLanguage() {
            return "dan";
        }
        
        /// <summary>
        /// Returns true when row ARow is disabled and false when it is editable, and through the
        /// ref parameters reports UpdateIndex, the 1-based number of the next claim to answer, and
        /// AnswerStr, the hint for it. Claim n is read from answer-column index n-1, and ARow is
        /// compared against these same 1-based claim numbers. A stage that finds a required claim
        /// unanswered sets UpdateIndex and AnswerStr and leaves yes_answer false, so every later
        /// stage is skipped.
        /// </summary>
        public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int 
                UpdateIndex) {
            bool Result;
            TColMd AnswerColMd;
            int Idx;
            bool yes_answer;
            ModelNode CompDescrMd;
            TGridMd ViewChecklistMd;
            bool isMenu;
            string StrWithRows;
            // These are the defaults when no company description model is found. isMenu stays
            // true, so the final OR disables every row, UpdateIndex stays -1 and AnswerStr keeps
            // the generic prompt.
            Result = false;
            AnswerColMd = null;
            isMenu = true;
            UpdateIndex = -1;
            AnswerStr = "Provide answer";
            // Looks up the company description model for the year string from MakeYearsStr(1) and
            // the customer knowledge description form id; a null result skips all checklist logic.
            CompDescrMd = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), TCustomerKnowledgeDescriptionModel.CustomerKnowledgeDescriptionModelFactory.Instance.HardCodedFormId());
            if ((CompDescrMd != null)) {
                // The checklist grid and its "answer" column are cast directly, and every claim is
                // read through ReadAnswer from this column.
                ViewChecklistMd = ((TGridMd)(CompDescrMd.GetModelWithAddress("checklist")));
                AnswerColMd = ((TColMd)(ViewChecklistMd.FindModel("answer", false)));
                yes_answer = false;
                // Stage 1: claim 1 gates everything. If it is unanswered, the chain stops at claim
                // 1; if it is true, stage 2 opens; if it is false, the chain stops at claim 2, so
                // a false claim 1 never reaches claim 3 or later.
                if ((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raNothing)) {
                    UpdateIndex = 1;
                    AnswerStr = "<i>Påstand</i> 1 skal besvares før 2 eller 3";
                }
                else {
                    // Claim 1 is false and claim 2 is still open: only claim 2 is asked for, and
                    // the hint text is cleared.
                    if (((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raFalse) 
                                && (ReadAnswer(AnswerColMd, 1) == TRowAnswer.raNothing))) {
                        UpdateIndex = 2;
                        AnswerStr = "";
                    }
                    else {
                        if ((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raTrue)) {
                            yes_answer = true;
                        }
                        else {
                            // Claim 1 is false and claim 2 is answered: UpdateIndex stays at 2,
                            // and the hint says no further claims are needed unless claim 1 is
                            // changed to true. Rows after 2 therefore stay disabled.
                            if (((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raFalse) 
                                        && (ReadAnswer(AnswerColMd, 1) != TRowAnswer.raNothing))) {
                                UpdateIndex = 2;
                                StrWithRows = "<b>Handlinger:</b><br>Der skal ikke udfyldes yderligere i tjeklisten, da kunden er " +
                                    "lejlighedskunde. Ønskes yderligere dokumentation udfyldes pkt. 1 med svaret <b>Sand" +
                                    "t</b>";
                                AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 2 skal besvares og begrundes i notatfeltet");
                            }
                        }
                    }
                }
                // Stage 2: claim 3 (index 2) must be answered before its branch can be chosen; its
                // raw value is tested directly in stage 3.
                if (yes_answer) {
                    if ((ReadAnswer(AnswerColMd, 2) == TRowAnswer.raNothing)) {
                        UpdateIndex = 3;
                        AnswerStr = "<i>Påstand</i> 3 skal besvares før 4";
                    }
                    else {
                        yes_answer = true;
                    }
                }
                if (yes_answer) {
                    yes_answer = false;
                    // Stage 3 branches on the raw text of claim 3: "yes" requires claims 4 and 5
                    // in order, "no" requires claim 6. Stage 2 only passes when claim 3 is "yes"
                    // or "no", so one of these two branches always applies.
                    if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(2) as TStrMd).Value, "yes") == 0)) {
                        if ((ReadAnswer(AnswerColMd, 3) == TRowAnswer.raNothing)) {
                            UpdateIndex = 4;
                            AnswerStr = "<i>Påstand</i> 4 skal besvares, hvis sandt i spg. 3";
                        }
                        else {
                            if ((ReadAnswer(AnswerColMd, 4) == TRowAnswer.raNothing)) {
                                UpdateIndex = 5;
                                StrWithRows = "<b>Dokumentation:</b><br>Dokumentation af selskabets reelle ejere tilvejebrin" +
                                    "ges i en kombination af sundhedskort, årsopgørelse/selvangivelse, pas, kørekort m" +
                                    "v.";
                                AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 5 skal besvares, hvis sandt i spg. 3");
                            }
                            else {
                                yes_answer = true;
                            }
                        }
                    }
                    else {
                        // In the "no" branch only claim 6 is asked for; once it is answered, stage
                        // 4 runs without claims 4 and 5.
                        if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(2) as TStrMd).Value, "no") == 0)) {
                            if ((ReadAnswer(AnswerColMd, 5) == TRowAnswer.raNothing)) {
                                UpdateIndex = 6;
                                StrWithRows = "<b>Dokumentation:</b><br>Dokumentation af virksomhedens reelle ejere tilvejebr" +
                                    "inges i en kombination af sundhedskort, årsopgørelse/selvangivelse, pas, kørekort" +
                                    " mv.";
                                AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 6 skal besvares, hvis Falsk i spg. 3");
                            }
                            else {
                                yes_answer = true;
                            }
                        }
                    }
                }
                // Stage 4: claims 7, 8 and 9 are required on every path, strictly in that order.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 6) == TRowAnswer.raNothing)) {
                        UpdateIndex = 7;
                        AnswerStr = "<i>Påstand</i> 7 skal besvares før 8";
                    }
                    else {
                        if ((ReadAnswer(AnswerColMd, 7) == TRowAnswer.raNothing)) {
                            UpdateIndex = 8;
                            AnswerStr = "<i>Påstand</i> 8 skal besvares før spg 9";
                        }
                        else {
                            if ((ReadAnswer(AnswerColMd, 8) == TRowAnswer.raNothing)) {
                                UpdateIndex = 9;
                                AnswerStr = "<i>Påstand</i> 9 skal besvares før spg 10";
                            }
                            else {
                                yes_answer = true;
                            }
                        }
                    }
                }
                // Stage 5 branches on claim 9: "yes" goes straight to claim 12, while "no"
                // requires claims 10, 11 and 12 in order. Example: claim 9 is "no", claim 10 is
                // answered and claim 11 is empty, which gives UpdateIndex 11.
                if (yes_answer) {
                    yes_answer = false;
                    if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(8) as TStrMd).Value, "yes") == 0)) {
                        if ((ReadAnswer(AnswerColMd, 11) == TRowAnswer.raNothing)) {
                            UpdateIndex = 12;
                            AnswerStr = "<i>Påstand</i> 12 skal besvares, hvis Sandt i spg. 9";
                        }
                        else {
                            yes_answer = true;
                        }
                    }
                    else {
                        // In the claim 9 "no" branch, the hint for claim 10 adds follow-up text
                        // for a false answer before asking for claim 10.
                        if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(8) as TStrMd).Value, "no") == 0)) {
                            if ((ReadAnswer(AnswerColMd, 9) == TRowAnswer.raNothing)) {
                                UpdateIndex = 10;
                                StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> i påstand 10: Kunden anmodes om snar" +
                                    "est muligt at korrigere oplysningerne på cvr.dk hvis disse ikke er korrekte. Sker" +
                                    " dette ikke indberettes uoverensstemmelsen til Erhvervsstyrelsen.";
                                AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 10 skal besvares, hvis Falsk i spg. 9");
                            }
                            else {
                                if ((ReadAnswer(AnswerColMd, 10) == TRowAnswer.raNothing)) {
                                    UpdateIndex = 11;
                                    AnswerStr = "<i>Påstand</i> 11 skal besvares, hvis Falsk i spg. 9";
                                }
                                else {
                                    if ((ReadAnswer(AnswerColMd, 11) == TRowAnswer.raNothing)) {
                                        UpdateIndex = 12;
                                        AnswerStr = "<i>Påstand</i> 12 skal besvares, hvis spørgsmål 11 er besvaret";
                                    }
                                    else {
                                        yes_answer = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Stage 6: claim 13 opens a block. If it is false, claims 14 to 24 are required
                // one after another; if it is true, the block is skipped, and BuildVisibilityKeys
                // disables rows 14 to 24.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 12) == TRowAnswer.raNothing)) {
                        UpdateIndex = 13;
                        AnswerStr = "<i>Påstand</i> 13 skal besvares, før spg. 14 eller spg. 25";
                    }
                    else {
                        if ((ReadAnswer(AnswerColMd, 12) == TRowAnswer.raFalse)) {
                            if ((ReadAnswer(AnswerColMd, 13) == TRowAnswer.raNothing)) {
                                UpdateIndex = 14;
                                AnswerStr = "<i>Påstand</i> 14 skal besvares før 15-24";
                            }
                            else {
                                if ((ReadAnswer(AnswerColMd, 14) == TRowAnswer.raNothing)) {
                                    UpdateIndex = 15;
                                    AnswerStr = "<i>Påstand</i> 15 skal besvares før 16-24";
                                }
                                else {
                                    if ((ReadAnswer(AnswerColMd, 15) == TRowAnswer.raNothing)) {
                                        UpdateIndex = 16;
                                        AnswerStr = "<i>Påstand</i> 16 skal besvares før 17-24";
                                    }
                                    else {
                                        if ((ReadAnswer(AnswerColMd, 16) == TRowAnswer.raNothing)) {
                                            UpdateIndex = 17;
                                            AnswerStr = "<i>Påstand</i> 17 skal besvares før 18-24";
                                        }
                                        else {
                                            if ((ReadAnswer(AnswerColMd, 17) == TRowAnswer.raNothing)) {
                                                UpdateIndex = 18;
                                                AnswerStr = "<i>Påstand</i> 18 skal besvares før 19-24";
                                            }
                                            else {
                                                if ((ReadAnswer(AnswerColMd, 18) == TRowAnswer.raNothing)) {
                                                    UpdateIndex = 19;
                                                    StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> i påstand 19: dokumenter hvord" +
                                                        "an billeddokumentation er kontrolleret, hvis der ikke er afholdt fysisk eller " +
                                                        "virtuelt møde.";
                                                    AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 19 skal besvares før 20-24");
                                                }
                                                else {
                                                    if ((ReadAnswer(AnswerColMd, 19) == TRowAnswer.raNothing)) {
                                                        UpdateIndex = 20;
                                                        AnswerStr = "<i>Påstand</i> 20 skal besvares før 21-24";
                                                    }
                                                    else {
                                                        if ((ReadAnswer(AnswerColMd, 20) == TRowAnswer.raNothing)) {
                                                            UpdateIndex = 21;
                                                            AnswerStr = "<i>Påstand</i> 21 skal besvares før 22-24";
                                                        }
                                                        else {
                                                            if ((ReadAnswer(AnswerColMd, 21) == TRowAnswer.raNothing)) {
                                                                UpdateIndex = 22;
                                                                AnswerStr = "<i>Påstand</i> 22 skal besvares før 23-24";
                                                            }
                                                            else {
                                                                if ((ReadAnswer(AnswerColMd, 22) == TRowAnswer.raNothing)) {
                                                                    UpdateIndex = 23;
                                                                    AnswerStr = "<i>Påstand</i> 23 skal besvares før 24";
                                                                }
                                                                else {
                                                                    if ((ReadAnswer(AnswerColMd, 23) == TRowAnswer.raNothing)) {
                                                                        UpdateIndex = 24;
                                                                        StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> i påstand 24: beskriv og " +
                                                                            "dokumenter yderligere handlinger.";
                                                                        AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 24 skal besvares før 25");
                                                                    }
                                                                    else {
                                                                        yes_answer = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // Claim 13 is true: nothing more is required in this block, so stage 7
                            // runs.
                            yes_answer = true;
                        }
                    }
                }
                // Stage 7 repeats the stage 6 pattern for claim 25 and the block of claims 26 to
                // 34.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 24) == TRowAnswer.raNothing)) {
                        UpdateIndex = 25;
                        AnswerStr = "<i>Påstand</i> 25 skal besvares før 26 eller 35";
                    }
                    else {
                        // A false claim 25 opens claims 26 to 34 in order; a true one (the else
                        // below) moves straight to stage 8.
                        if ((ReadAnswer(AnswerColMd, 24) == TRowAnswer.raFalse)) {
                            if ((ReadAnswer(AnswerColMd, 25) == TRowAnswer.raNothing)) {
                                UpdateIndex = 26;
                                AnswerStr = "<i>Påstand</i> 26 skal besvares før 27-34";
                            }
                            else {
                                if ((ReadAnswer(AnswerColMd, 26) == TRowAnswer.raNothing)) {
                                    UpdateIndex = 27;
                                    AnswerStr = "<i>Påstand</i> 27 skal besvares før 28-34";
                                }
                                else {
                                    if ((ReadAnswer(AnswerColMd, 27) == TRowAnswer.raNothing)) {
                                        UpdateIndex = 28;
                                        AnswerStr = "<i>Påstand</i> 28 skal besvares før 29-34";
                                    }
                                    else {
                                        if ((ReadAnswer(AnswerColMd, 28) == TRowAnswer.raNothing)) {
                                            UpdateIndex = 29;
                                            AnswerStr = "<i>Påstand</i> 29 skal besvares før 30-34";
                                        }
                                        else {
                                            if ((ReadAnswer(AnswerColMd, 29) == TRowAnswer.raNothing)) {
                                                UpdateIndex = 30;
                                                AnswerStr = "<i>Påstand</i> 30 skal besvares før 31-34";
                                            }
                                            else {
                                                if ((ReadAnswer(AnswerColMd, 30) == TRowAnswer.raNothing)) {
                                                    UpdateIndex = 31;
                                                    AnswerStr = "<i>Påstand</i> 31 skal besvares før 32-34";
                                                }
                                                else {
                                                    if ((ReadAnswer(AnswerColMd, 31) == TRowAnswer.raNothing)) {
                                                        UpdateIndex = 32;
                                                        AnswerStr = "<i>Påstand</i> 32 skal besvares før 33-34";
                                                    }
                                                    else {
                                                        if ((ReadAnswer(AnswerColMd, 32) == TRowAnswer.raNothing)) {
                                                            UpdateIndex = 33;
                                                            AnswerStr = "<i>Påstand</i> 33 skal besvares før 34";
                                                        }
                                                        else {
                                                            if ((ReadAnswer(AnswerColMd, 33) == TRowAnswer.raNothing)) {
                                                                UpdateIndex = 34;
                                                                StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> i påstand 34: beskriv og " +
                                                                    "dokumenter yderligere handlinger.";
                                                                AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 34 skal besvares før 35");
                                                            }
                                                            else {
                                                                yes_answer = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            yes_answer = true;
                        }
                    }
                }
                // Stage 8 repeats the pattern for claim 35 and the block of claims 36 to 41.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 34) == TRowAnswer.raNothing)) {
                        UpdateIndex = 35;
                        AnswerStr = "<i>Påstand</i> 35 skal besvares før 36";
                        yes_answer = false;
                    }
                    else {
                        // A false claim 35 requires claims 36 to 41 in order; a true one lets
                        // stage 9 run at once.
                        if ((ReadAnswer(AnswerColMd, 34) == TRowAnswer.raFalse)) {
                            if ((ReadAnswer(AnswerColMd, 35) == TRowAnswer.raNothing)) {
                                UpdateIndex = 36;
                                AnswerStr = "<i>Påstand</i> 36 skal besvares før 37-41";
                            }
                            else {
                                if ((ReadAnswer(AnswerColMd, 36) == TRowAnswer.raNothing)) {
                                    UpdateIndex = 37;
                                    AnswerStr = "<i>Påstand</i> 37 skal besvares før 38-41";
                                }
                                else {
                                    if ((ReadAnswer(AnswerColMd, 37) == TRowAnswer.raNothing)) {
                                        UpdateIndex = 38;
                                        AnswerStr = "<i>Påstand</i> 38 skal besvares før 39-41";
                                    }
                                    else {
                                        if ((ReadAnswer(AnswerColMd, 38) == TRowAnswer.raNothing)) {
                                            UpdateIndex = 39;
                                            AnswerStr = "<i>Påstand</i> 39 skal besvares før 40-41";
                                        }
                                        else {
                                            if ((ReadAnswer(AnswerColMd, 39) == TRowAnswer.raNothing)) {
                                                UpdateIndex = 40;
                                                AnswerStr = "<i>Påstand</i> 40 skal besvares før 41";
                                            }
                                            else {
                                                if ((ReadAnswer(AnswerColMd, 40) == TRowAnswer.raNothing)) {
                                                    UpdateIndex = 41;
                                                    StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> i påstand 41: beskriv og d" +
                                                        "okumenter yderligere handlinger.";
                                                    AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 41 skal besvares før 42");
                                                }
                                                else {
                                                    yes_answer = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            yes_answer = true;
                        }
                    }
                }
                // Stage 9: claims 42, 43 and 44 are required in order, with no branching.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 41) == TRowAnswer.raNothing)) {
                        UpdateIndex = 42;
                        AnswerStr = "<i>Påstand</i> 42 skal besvares før 43";
                    }
                    else {
                        if ((ReadAnswer(AnswerColMd, 42) == TRowAnswer.raNothing)) {
                            UpdateIndex = 43;
                            AnswerStr = "<i>Påstand</i> 43 skal besvares før 44";
                        }
                        else {
                            if ((ReadAnswer(AnswerColMd, 43) == TRowAnswer.raNothing)) {
                                UpdateIndex = 44;
                                AnswerStr = "<i>Påstand</i> 44 skal besvares før 45";
                            }
                            else {
                                yes_answer = true;
                            }
                        }
                    }
                }
                // Stage 10 chooses between claims 45 and 46 using AnyAnswerNotFalse, which is true
                // when any of claims 13, 25, 35, 42, 43 or 44 is false.
                if (yes_answer) {
                    yes_answer = false;
                    // If none of those six claims is false, claim 45 must be answered first.
                    if ((!AnyAnswerNotFalse(AnswerColMd) 
                                && (ReadAnswer(AnswerColMd, 44) == TRowAnswer.raNothing))) {
                        UpdateIndex = 45;
                        StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> er kunden at betragte som \"normal " +
                            "risiko\" eller \"øget risiko\"";
                        AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 45 skal besvares, pga. Sandt i 13, 25, 35, 42, 43 " +
                                "og 44");
                    }
                    else {
                        // Claim 46 is required when one of the six claims is false (claim 45 is
                        // then keyed as disabled), or when claim 45 itself is false. If claim 45
                        // is true, the stage passes. Example: claims 13 and 25 true, claim 35
                        // false and claim 46 empty give UpdateIndex 46.
                        if (((AnyAnswerNotFalse(AnswerColMd) 
                                    && (ReadAnswer(AnswerColMd, 45) == TRowAnswer.raNothing)) 
                                    || (!AnyAnswerNotFalse(AnswerColMd) 
                                    && (ReadAnswer(AnswerColMd, 44) == TRowAnswer.raFalse) 
                                    && (ReadAnswer(AnswerColMd, 45) == TRowAnswer.raNothing)))) {
                            UpdateIndex = 46;
                            AnswerStr = "<i>Påstand</i> 46 skal besvares, hvis Falsk i spg. 45 eller tidligere påstande udløse" +
                                "r skærpede krav";
                        }
                        else {
                            yes_answer = true;
                        }
                    }
                }
                if (yes_answer) {
                    yes_answer = false;
                    // Stage 11: a false claim 46 (index 45) requires claims 47 to 52 in order.
                    if ((ReadAnswer(AnswerColMd, 45) == TRowAnswer.raFalse)) {
                        if ((ReadAnswer(AnswerColMd, 46) == TRowAnswer.raNothing)) {
                            UpdateIndex = 47;
                            StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b> er kunden at betragte som \"Øget ri" +
                                "siko\" og påstand 47 - 52 <b>skal</b> dokumenteres";
                            AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 47 skal besvares før 48-52");
                        }
                        else {
                            if ((ReadAnswer(AnswerColMd, 47) == TRowAnswer.raNothing)) {
                                UpdateIndex = 48;
                                AnswerStr = "<i>Påstand</i> 48 skal besvares før 49-52";
                            }
                            else {
                                if ((ReadAnswer(AnswerColMd, 48) == TRowAnswer.raNothing)) {
                                    UpdateIndex = 49;
                                    AnswerStr = "<i>Påstand</i> 49 skal besvares før 50-52";
                                }
                                else {
                                    if ((ReadAnswer(AnswerColMd, 49) == TRowAnswer.raNothing)) {
                                        UpdateIndex = 50;
                                        AnswerStr = "<i>Påstand</i> 50 skal besvares før 51-52";
                                    }
                                    else {
                                        if ((ReadAnswer(AnswerColMd, 50) == TRowAnswer.raNothing)) {
                                            UpdateIndex = 51;
                                            AnswerStr = "<i>Påstand</i> 51 skal besvares før 52";
                                        }
                                        else {
                                            if ((ReadAnswer(AnswerColMd, 51) == TRowAnswer.raNothing)) {
                                                UpdateIndex = 52;
                                                AnswerStr = "<i>Påstand</i> 52 skal besvares før 53";
                                            }
                                            else {
                                                yes_answer = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // If claim 46 is true or unanswered, claims 47 to 52 are skipped and stage
                        // 12 runs.
                        yes_answer = true;
                    }
                }
                // Stage 12: claim 53 must be answered before the final stage.
                if (yes_answer) {
                    yes_answer = false;
                    if ((ReadAnswer(AnswerColMd, 52) == TRowAnswer.raNothing)) {
                        UpdateIndex = 53;
                        AnswerStr = "<i>Påstand</i> 53 skal besvares før 54";
                    }
                    else {
                        yes_answer = true;
                    }
                }
                // The final stage always sets UpdateIndex to 54, so once all earlier claims are
                // done, every row up to 54 not named by a token can be enabled. The extra hint
                // appears only when claim 53 is false and claim 54 is still empty.
                if (yes_answer) {
                    if (((ReadAnswer(AnswerColMd, 53) == TRowAnswer.raNothing) 
                                && (ReadAnswer(AnswerColMd, 52) == TRowAnswer.raFalse))) {
                        UpdateIndex = 54;
                        StrWithRows = "<b>Dokumentation:</b><br>Hvis <b>Falsk</b>: dokumenter partnerinvolvering";
                        AnswerStr = (StrWithRows + "<br><br><i>Påstand</i> 54 skal besvares, hvis Falsk i spg. 53");
                    }
                    else {
                        UpdateIndex = 54;
                        StrWithRows = "";
                        AnswerStr = (StrWithRows + "");
                    }
                }
                // Rows flagged in the grid's "menu" column are forced disabled by the OR at the
                // end; row 0 is never treated as a menu row here.
                if (((ARow > 0) 
                            && TMvUtil.GetGridCellBoolValue(ViewChecklistMd, "menu", ARow))) {
                    isMenu = true;
                }
                else {
                    isMenu = false;
                }
            }
            // Holds the rows skipped by earlier answers as #n# tokens; it is empty when no model
            // was found.
            StrWithRows = ((AnswerColMd != null) ? BuildVisibilityKeys(AnswerColMd) : "");
            // FindFirstPendingClaim returns a 0-based answer-column index or -1, and a value below
            // UpdateIndex replaces it. Example: claim 1 true and claim 2 answered give 1, so
            // UpdateIndex becomes 1 and only row 1 can stay enabled.
            Idx = ((AnswerColMd != null) ? FindFirstPendingClaim(AnswerColMd) : -1);
            if (((Idx > -1) 
                        && (Idx < UpdateIndex))) {
                UpdateIndex = Idx;
            }
            // Pos is 1-based and returns 0 when the token is absent. The # marks on both sides
            // stop row 1 from matching inside a token such as #10# or #14#.
            Idx = Elrevia.Delphi.Units.System.Pos(("#" 
                            + (Elrevia.Vcl.Units.SysUtils.IntToStr(ARow) + "#")), StrWithRows);
            // A row is editable only if no token names it and it does not lie past UpdateIndex.
            // Example: claim 1 true, claim 3 empty and no menu rows give UpdateIndex 3 and tokens
            // starting with #2#. Rows 1 and 3 are then enabled, row 2 is disabled by its token,
            // and row 4 onward by UpdateIndex.
            if (((Idx == 0) 
                        && (ARow <= UpdateIndex))) {
                Result = false;
            }
            else {
                Result = true;
            }
            // Menu rows, and every row when no model was found, are disabled whatever the answers
            // are.
            Result = (Result | isMenu);
            return Result;
        }
        
        /// <summary>
        /// Maps the stored text at index idx to raFalse for "no", raTrue for "yes" and raNothing
        /// for anything else, including an empty value. The cell must hold a TStrMd; otherwise the
        /// as-cast yields null and reading Value throws.
        /// </summary>
        private static TRowAnswer ReadAnswer(TColMd AnswerColMd, int idx) {
            if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(idx) as TStrMd).Value, "no") == 0)) {
                return TRowAnswer.raFalse;
            }
            else {
                if ((Elrevia.Delphi.Units.System.WStrCmp((AnswerColMd.get_Value(idx) as TStrMd).Value, "yes") == 0)) {
                    return TRowAnswer.raTrue;
                }
                else {
                    return TRowAnswer.raNothing;
                }
            }
        }
        
        /// <summary>
        /// Returns true when at least one of claims 13, 25, 35, 42, 43 or 44 (indexes 12, 24, 34,
        /// 41, 42, 43) is explicitly false. Unanswered claims count as not false, so an all-empty
        /// checklist gives false. Stage 10, BuildVisibilityKeys and FindFirstPendingClaim all use
        /// it.
        /// </summary>
        private static bool AnyAnswerNotFalse(TColMd AnswerColMd) {
            TRowAnswer answer12;
            TRowAnswer answer24;
            TRowAnswer answer34;
            TRowAnswer answer41;
            TRowAnswer answer42;
            TRowAnswer answer43;
            bool Result;
            answer12 = ReadAnswer(AnswerColMd, 12);
            answer24 = ReadAnswer(AnswerColMd, 24);
            answer34 = ReadAnswer(AnswerColMd, 34);
            answer41 = ReadAnswer(AnswerColMd, 41);
            answer42 = ReadAnswer(AnswerColMd, 42);
            answer43 = ReadAnswer(AnswerColMd, 43);
            if (((answer12 != TRowAnswer.raFalse) 
                        && ((answer24 != TRowAnswer.raFalse) 
                        && ((answer34 != TRowAnswer.raFalse) 
                        && ((answer41 != TRowAnswer.raFalse) 
                        && ((answer42 != TRowAnswer.raFalse) 
                        && (answer43 != TRowAnswer.raFalse))))))) {
                Result = false;
            }
            else {
                Result = true;
            }
            return Result;
        }
        
        /// <summary>
        /// Builds the list of rows to disable because an earlier answer routes past them, each as a
        /// #n# token so IsDisabledRow can search it with Pos. Example: claim 1 true and claim 3
        /// false give #2##4##5#, followed by any later tokens whose conditions hold.
        /// </summary>
        private static string BuildVisibilityKeys(TColMd AnswerColMd) {
            string RetRows;
            RetRows = "";
            // A true claim 1 disables row 2, which stage 1 only asks for when claim 1 is false.
            if ((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raTrue)) {
                RetRows = "#2#";
            }
            // A false claim 3 disables rows 4 and 5, which are needed only on its "yes" branch; a
            // true claim 3 disables row 6.
            if ((ReadAnswer(AnswerColMd, 2) == TRowAnswer.raFalse)) {
                RetRows = (RetRows + "#4##5#");
            }
            if ((ReadAnswer(AnswerColMd, 2) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#6#");
            }
            // A true claim 9 disables rows 10 and 11. A true block opener (claim 13, 25 or 35)
            // disables the rows of its block.
            if ((ReadAnswer(AnswerColMd, 8) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#10##11#");
            }
            if ((ReadAnswer(AnswerColMd, 12) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#14##15##16##17##18##19##20##21##22##23##24#");
            }
            if ((ReadAnswer(AnswerColMd, 24) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#26##27##28##29##30##31##32##33##34#");
            }
            if ((ReadAnswer(AnswerColMd, 34) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#36##37##38##39##40##41#");
            }
            // Row 45 is disabled when any of the six gate claims is false, and row 46 when claim
            // 45 is true.
            if (AnyAnswerNotFalse(AnswerColMd)) {
                RetRows = (RetRows + "#45#");
            }
            if ((ReadAnswer(AnswerColMd, 44) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#46#");
            }
            // Rows 47 to 52 stay disabled unless claim 46 is explicitly false, so they are also
            // keyed while claim 46 is unanswered. Row 54 is disabled when claim 53 is true.
            if ((ReadAnswer(AnswerColMd, 45) != TRowAnswer.raFalse)) {
                RetRows = (RetRows + "#47##48##49##50##51##52#");
            }
            if ((ReadAnswer(AnswerColMd, 52) == TRowAnswer.raTrue)) {
                RetRows = (RetRows + "#54#");
            }
            return RetRows;
        }
        
        /// <summary>
        /// Returns the answer-column index of the first claim that holds an answer even though an
        /// earlier answer routes around it, or -1 when no such claim exists. Example: claim 2
        /// empty, claim 3 true and claim 6 answered return 5.
        /// </summary>
        private static int FindFirstPendingClaim(TColMd AnswerColMd) {
            int Idx;
            Idx = -1;
            // Each test pairs a gate answer with an answer on the branch that gate skips. The
            // first matching pair in this order wins, so a stray answer is reported only when no
            // earlier one exists.
            if (((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raTrue) 
                        && (ReadAnswer(AnswerColMd, 1) != TRowAnswer.raNothing))) {
                Idx = 1;
            }
            else {
                if (((ReadAnswer(AnswerColMd, 0) == TRowAnswer.raFalse) 
                            && (ReadAnswer(AnswerColMd, 2) != TRowAnswer.raNothing))) {
                    Idx = 2;
                }
                else {
                    if (((ReadAnswer(AnswerColMd, 2) == TRowAnswer.raFalse) 
                                && (ReadAnswer(AnswerColMd, 3) != TRowAnswer.raNothing))) {
                        Idx = 3;
                    }
                    else {
                        if (((ReadAnswer(AnswerColMd, 2) == TRowAnswer.raTrue) 
                                    && (ReadAnswer(AnswerColMd, 5) != TRowAnswer.raNothing))) {
                            Idx = 5;
                        }
                        else {
                            if (((ReadAnswer(AnswerColMd, 8) == TRowAnswer.raTrue) 
                                        && (ReadAnswer(AnswerColMd, 9) != TRowAnswer.raNothing))) {
                                Idx = 9;
                            }
                            else {
                                if (((ReadAnswer(AnswerColMd, 12) == TRowAnswer.raTrue) 
                                            && (ReadAnswer(AnswerColMd, 13) != TRowAnswer.raNothing))) {
                                    Idx = 13;
                                }
                                else {
                                    if (((ReadAnswer(AnswerColMd, 24) == TRowAnswer.raTrue) 
                                                && (ReadAnswer(AnswerColMd, 25) != TRowAnswer.raNothing))) {
                                        Idx = 25;
                                    }
                                    else {
                                        if (((ReadAnswer(AnswerColMd, 34) == TRowAnswer.raTrue) 
                                                    && (ReadAnswer(AnswerColMd, 35) != TRowAnswer.raNothing))) {
                                            Idx = 35;
                                        }
                                        else {
                                            // From here the tests use AnyAnswerNotFalse and "not
                                            // false" checks. An unanswered claim 46 or 53
                                            // therefore also counts as routing around claim 47 or
                                            // claim 54.
                                            if ((AnyAnswerNotFalse(AnswerColMd) 
                                                        && (ReadAnswer(AnswerColMd, 44) != TRowAnswer.raNothing))) {
                                                Idx = 44;
                                            }
                                            else {
                                                if (((ReadAnswer(AnswerColMd, 44) == TRowAnswer.raTrue) 
                                                            && (ReadAnswer(AnswerColMd, 45) != TRowAnswer.raNothing))) {
                                                    Idx = 45;
                                                }
                                                else {
                                                    if (((ReadAnswer(AnswerColMd, 45) != TRowAnswer.raFalse) 
                                                                && (ReadAnswer(AnswerColMd, 46) != TRowAnswer.raNothing))) {
                                                        Idx = 46;
                                                    }
                                                    else {
                                                        if (((ReadAnswer(AnswerColMd, 52) != TRowAnswer.raFalse) 
                                                                    && (ReadAnswer(AnswerColMd, 53) != TRowAnswer.raNothing))) {
                                                            Idx = 53;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Idx;
        }
        
        /// <summary>
        /// A read-only view of GetLocalLanguage; Browsable(false) hides it when the designer
        /// browses properties.
        /// </summary>
        [Browsable(false)]
        public string LocalLanguage {
            get {
                return GetLocalLanguage();
            }
        }
    }
}
