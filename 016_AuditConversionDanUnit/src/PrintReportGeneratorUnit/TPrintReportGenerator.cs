/*
 * Builds a multi-section printed report from the audit year's model tree, with every caption and
 * label taken by index from the lines of ReportGeneratorASM.txt. PrintASMReport walks fixed
 * sections in order: it looks up forms by lowercased path in the storage's model manager and
 * prints a section only when its form or its text exists. Some headlines print even when their
 * form is absent. The private helpers below wrap the base printer's TextPrint, LongTextPrint and
 * NewRow calls. A six-slot initDates array is shared by every form headline across the whole
 * report.
 */
using Elrevia.Vcl.Units;
namespace PrintReportGeneratorUnit {
    public partial class TPrintReportGenerator : AuditPrint.TAuditPrintout {
        internal void PrintASMReport() {
            // Holds the report's captions, one per line of the text file; it is freed in the
            // finally block even if printing throws part way.
            Elrevia.Vcl.TStringList texts = new Elrevia.Vcl.TStringList();
            try {
                // Every caption below is read by index from these lines, so their order in the
                // file must match the indices used here, which reach up to 48.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "ReportGeneratorASM.txt");
                PrintHeadline(texts.get_Strings(0));
                // The storage is cast to the audit storage type to reach its model manager, which
                // resolves every path lookup in this method.
                AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
                MvModelUnit.TModelManager manager = storage.ModelManager;
                // Six date slots reused by every PrintAsmFormHeadline call in the report, so each
                // headline starts from whatever the previous one left in the array.
                string[] initDates = new string[6];
                string text;

                // Each address is lowercased before lookup; a section is printed only when
                // GetModelWithAddress finds a model at that address.
                string address = SysUtils.AnsiLowerCase("/root/years[1]/summary-judgement/summary-judgement");
                if (manager.GetModelWithAddress(address) != null) {
                    // The checkbox chooses between caption 1 and caption 2; if the chosen caption
                    // is empty, the whole summary-judgement block is skipped.
                    if (((MvModelUnit.TBoolMd) manager.GetModelWithAddress(address + "/bottomlist-endless/YNchkbox[1]")).Value) text = texts.get_Strings(1); else text = texts.get_Strings(2);
                    if (!string.IsNullOrEmpty(text)) {
                        PrintAsmFormHeadline(manager, address, texts.get_Strings(3), false, initDates);
                        base.NewRow(0);
                        // The fixed caption is joined to the chosen caption with three spaces, for
                        // example "A" and "B" give "A   B".
                        text = texts.get_Strings(4) + "   " + text;
                        base.LongTextPrint(text, 0d, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 0), 0, 0);
                        base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);
                    }
                }

                // The data evaluation form is looked up first under this path; only if nothing is
                // found there is the second path, built from the checklist model's class name,
                // tried.
                address = SysUtils.AnsiLowerCase("/root/years[1]//data-evaluation");
                if (manager.GetModelWithAddress(address) != null) {
                    // PrintAsmFormSection prints nothing, not even the headline, when the
                    // conclusion text is empty.
                    PrintAsmFormSection(manager, address, texts.get_Strings(5), GetAsmText(manager, address + "/conclusion"), initDates);
                } else {
                    address = SysUtils.AnsiLowerCase("/root/years[1]/" + MvModelUnit.ModelNode.ClassName(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance) + "/data-evaluation");
                    if (manager.GetModelWithAddress(address) != null)
                        PrintAsmFormSection(manager, address, texts.get_Strings(5), GetAsmText(manager, address + "/conclusion"), initDates);
                }

                // The relation letter section follows the same rule: headline and text appear only
                // if the form exists and its text is non-empty.
                address = SysUtils.AnsiLowerCase("/root/years[1]//starting-documents/" + MvPlanningUnit.TMvRelationLetterModel.RelationLetterKind.Instance.HardCodedFormId());
                if (manager.GetModelWithAddress(address) != null)
                    PrintAsmFormSection(manager, address, texts.get_Strings(6), GetAsmText(manager, address + "/observations-previous-audits-text"), initDates);
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);

                address = SysUtils.AnsiLowerCase("/root/years[1]//starting-documents/" + MvPlanningUnit.TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.HardCodedFormId());
                // Unlike the guarded sections above, this headline is printed before the existence
                // check, so it appears even when the form is missing; only the text depends on the
                // form.
                PrintAsmFormHeadline(manager, address, texts.get_Strings(7), true, initDates);
                if (manager.GetModelWithAddress(address) != null)
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/observations-previous-audits-text"));
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);

                // These settings ask TBuildReport for the sum-of-risks report under caption 8.
                AuditReportGeneratorUnit.TReportGeneratorSettings settings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
                settings.SumOfRisksReport = true;
                settings.ReportHeader = texts.get_Strings(8);
                // The built list is stored in FList, and PrintRisks is called only when Build
                // returned a list.
                FList = TBuildReport.Build(TBuildReport.BuildReportClassRef.Instance, storage, settings);
                if (FList != null)
                    PrintRisks(false);
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);

                address = SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvPreparationMeetingModel.FormIdHolder.Instance.HardCodedFormId());
                if (manager.GetModelWithAddress(address) != null) {
                    // The preparation meeting's significant-event text prints with its label only
                    // when it is non-empty.
                    text = GetAsmText(manager, address + "/significant-event-text");
                    if (!string.IsNullOrEmpty(text)) {
                        PrintAsmLabel(texts.get_Strings(9));
                        base.NewRow(0);
                        PrintAsmText(text);
                        base.NewRow(0);
                    }
                }
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);

                PrintHeadline(texts.get_Strings(10));
                // The IT environment headline is printed even when the form is absent; the summary
                // and grid text below print only when it exists.
                address = SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId());
                PrintAsmFormHeadline(manager, address, "", false, initDates);
                base.NewRow(0);
                if (manager.GetModelWithAddress(address) != null) {
                    PrintAsmTextIfAny(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetSummaryText(AppStorageUnit, MvCompanyDescriptionUnit.TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.Instance.HardCodedFormId()));
                    base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);
                }
                if (manager.GetModelWithAddress(address) != null) {
                    // Reads the "description-edit" cell of row 1 from the controls grid under the
                    // IT environment path.
                    MvModelUnit.TGridMd controlsGrid = (MvModelUnit.TGridMd) manager.GetModelWithAddress(SysUtils.AnsiLowerCase("/root/years[1]//company-description/it-environment") + "/controls-model-endless");
                    PrintAsmTextIfAny(MvUtilsUnit.TMvUtil.GetGridCellStrValue(controlsGrid, "description-edit", 1));
                    base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);
                }

                // Horizontal offset used for starred risk lines, which are printed after a label
                // instead of at the left margin.
                int riskIndent = 50;
                Elrevia.Vcl.TStringList riskLines = new Elrevia.Vcl.TStringList();
                // Collects inherent and specific inherent risks for the group-sorted forms, and
                // FillControl renders them as text lines into riskLines.
                RiskFrameUnit.IFormRiskList formRisks = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, ReTypes.TRiskTypes.rtInherentRisk | ReTypes.TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true, "");
                formRisks.FillControl(AppStorageUnit, riskLines, false, false, true, false, false);
                int formIndex = 0;
                // These three values carry over between lines and between forms, so a note or type
                // from an earlier risk stays in use until a later one replaces it.
                string riskNote = null, typeOfRisk = null, postConnections = null;
                int lineCount = riskLines.Count;
                for (int lineIndex = 0; lineIndex < lineCount; lineIndex++) {
                    // Moves formIndex forward through the forms until one of them has a risk with
                    // non-empty PostConnections, then stops until that connection text has been
                    // printed and cleared. For example, if form 0 has no connections and form 1
                    // has "X", the loop leaves formIndex at 1 with postConnections "X".
                    while (formIndex < formRisks.FormRiskCount && string.IsNullOrEmpty(postConnections)) {
                        int riskCount = formRisks[formIndex].RiskCount;
                        // For each risk in the current form, the last non-empty note and last
                        // non-empty connection text win, and typeOfRisk always takes the last
                        // risk's value.
                        for (int riskIndex = 0; riskIndex < riskCount; riskIndex++) {
                            RiskFrameUnit.TInherentRiskObj risk = (RiskFrameUnit.TInherentRiskObj) formRisks[formIndex][riskIndex];
                            if (!string.IsNullOrEmpty(risk.RiskNote))
                                riskNote = risk.RiskNote;
                            if (!string.IsNullOrEmpty(risk.PostConnections))
                                postConnections = risk.PostConnections;
                            typeOfRisk = risk.TypeOfRisk;
                            base.NewRow(0);
                        }
                        if (string.IsNullOrEmpty(postConnections))
                            formIndex++;
                    }
                    string line = riskLines.get_Strings(lineIndex);
                    // This is the text a rendered risk line is expected to carry after its leading
                    // dash, so a line matching it marks where the pending connections belong.
                    string riskDescription = typeOfRisk + "\r\n" + riskNote;
                    string firstChar = string.IsNullOrEmpty(line) ? "" : line.Substring(0, 1);
                    // Lines starting with "*" get caption 12 as a label, and the line itself is
                    // printed at riskIndent with a trailing " *".
                    if (firstChar == "*") {
                        PrintAsmLabel(texts.get_Strings(12) + " ");
                        base.TextPrint(line + " *", riskIndent, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 0), 0);
                        base.NewRow(0);
                    } else if (line == "-" + riskDescription) {
                        PrintAsmText(line);
                        PrintAsmLine(postConnections);
                        base.NewRow(0);
                        postConnections = "";
                        formIndex++;
                    } else {
                        PrintAsmText(line);
                        base.NewRow(0);
                    }
                }
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                // The irregularity section needs its form to exist, but its memo is read from a
                // separate path under company-description.
                address = SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId());
                if (manager.GetModelWithAddress(address) != null) {
                    PrintAsmFormHeadline(manager, address, "", false, initDates);
                    base.NewRow(0);
                    PrintAsmTextIfAny(GetAsmText(manager, SysUtils.AnsiLowerCase("/root/years[1]//company-description/inregularity-and-errors") + "/conclusion-memo"));
                    base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);
                }

                PrintAsmLabel(texts.get_Strings(13));
                base.NewRow(0);
                // Each routine prints its control text under its own caption; the first two pass
                // false, so no extra spacing goes before them.
                PrintAsmRoutineControls(storage, manager, "PURCHASE", texts.get_Strings(14), false);
                PrintAsmRoutineControls(storage, manager, "SALE", texts.get_Strings(15), false);
                PrintAsmRoutineControls(storage, manager, "SALARY", texts.get_Strings(16), true);
                PrintAsmRoutineControls(storage, manager, "STOCK", texts.get_Strings(17), true);
                PrintAsmRoutineControls(storage, manager, "PAYMENT", texts.get_Strings(18), true);
                PrintAsmRoutineControls(storage, manager, "OTHER", texts.get_Strings(19), true);
                PrintAsmRoutineControls(storage, manager, "ACCOUNTING", texts.get_Strings(20), true);
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                // The bookkeeping principles headline always prints. Each labeled field after it
                // prints only when non-empty, and caption 48 is used between 22 and 23.
                address = SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId());
                PrintAsmFormHeadline(manager, address, texts.get_Strings(21), true, initDates);
                if (manager.GetModelWithAddress(address) != null) {
                    PrintAsmLabeledText(texts.get_Strings(22), GetAsmText(manager, address + "/accounting-and-valuation-principles"));
                    PrintAsmLabeledText(texts.get_Strings(48), GetAsmText(manager, address + "/special-legal-requirements"));
                    PrintAsmLabeledText(texts.get_Strings(23), GetAsmText(manager, address + "/accounting-issues"));
                    PrintAsmLabeledText(texts.get_Strings(24), GetAsmText(manager, address + "/related-parties"));
                    PrintAsmLabeledText(texts.get_Strings(25), GetAsmText(manager, address + "/accounting-estimates"));
                    PrintAsmLabeledText(texts.get_Strings(26), GetAsmText(manager, address + "/unusual-transactions"));
                    PrintAsmLabeledText(texts.get_Strings(27), GetAsmText(manager, address + "/tax-issues"));
                    PrintAsmLabeledText(texts.get_Strings(28), GetAsmText(manager, address + "/charge-issues"));
                    PrintAsmLabeledText(texts.get_Strings(29), GetAsmText(manager, address + "/audit-related-challenges"));
                    PrintAsmLabeledText(texts.get_Strings(30), GetAsmText(manager, address + "/conclusion"));
                }
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                address = SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TMvKeyRatioModel.KeyRatioKind.Instance.HardCodedFormId());
                PrintAsmFormHeadline(manager, address, texts.get_Strings(31), true, initDates);
                if (manager.GetModelWithAddress(address) != null)
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/annotations"));
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                address = SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId());
                PrintAsmFormHeadline(manager, address, texts.get_Strings(32), true, initDates);
                if (manager.GetModelWithAddress(address) != null)
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/observations-previous-audits-text"));
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                // When the summary planning annotations are empty, neither the text nor the
                // trailing spacing is printed; the headline still is.
                address = SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
                PrintAsmFormHeadline(manager, address, texts.get_Strings(33), true, initDates);
                if (manager.GetModelWithAddress(address) != null) {
                    text = GetAsmText(manager, address + "/annotations");
                    if (!string.IsNullOrEmpty(text)) {
                        PrintAsmText(text);
                        base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);
                    }
                }

                // Walks the audit post list for year index 1 and prints an evaluation block for
                // each post with medium materiality and non-empty evaluation text.
                MvModelUnit.ModelNode postList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(storage, 1);
                int postCount = postList.ModelCount();
                for (int postIndex = 0; postIndex < postCount; postIndex++) {
                    MvAuditStepModelsUnit.TPostMd post = (MvAuditStepModelsUnit.TPostMd) postList.GetModel(postIndex);
                    if (!string.IsNullOrEmpty(post.EvaluationText) && post.Materiality == MvAuditStepModelsUnit.TMateriality.mtMedium) {
                        // Caption 34 and the post name use font alias 8, and the evaluation text
                        // below uses PrintAsmText's alias 0.
                        base.LongTextPrint(texts.get_Strings(34), 0d, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 8));
                        base.NewRow(0);
                        base.LongTextPrint(CompDataUnit.TAccountConnections.GetPostNameFromPost(storage, post.Id), 0d, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 8));
                        base.NewRow(0);
                        PrintAsmText(post.EvaluationText);
                        base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);
                    }
                }

                PrintHeadline(texts.get_Strings(35));
                address = SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance.HardCodedFormId());
                if (manager.GetModelWithAddress(address) != null) {
                    PrintAsmFormHeadline(manager, address, "", false, initDates);
                    base.NewRow(0);
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/received"));
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/sent"));
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/annotations"));
                }

                // The selection headline is printed only when the selection text is non-empty, so
                // an empty selection leaves no trace in this section.
                address = SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
                if (manager.GetModelWithAddress(address) != null) {
                    text = GetAsmText(manager, address + "/selection");
                    if (!string.IsNullOrEmpty(text)) {
                        PrintAsmFormHeadline(manager, address, "", false, initDates);
                        base.NewRow(0);
                        PrintAsmText(text);
                        base.NewRow(0);
                    }
                }
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                address = SysUtils.AnsiLowerCase("/root/years[1]/company-description/MaterialityNumber");
                PrintAsmFormHeadline(manager, address, texts.get_Strings(36), true, initDates);
                if (manager.GetModelWithAddress(address) != null) {
                    // The four amounts are read from a path built from the materiality form's id,
                    // not from the lowercased address above. The integer values are widened to
                    // double, and any amount of zero is skipped.
                    string materialityAddress = SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TMvMaterialityNumberModel.MaterialityNumberModelFactory.Instance.HardCodedFormId());
                    PrintAsmAmountIfAny(texts.get_Strings(37), ((MvModelUnit.TFloatMd) manager.GetModelWithAddress(materialityAddress + "/total-result-error-in-qualified-opinion")).Value);
                    PrintAsmAmountIfAny(texts.get_Strings(38), ((MvModelUnit.TFloatMd) manager.GetModelWithAddress(materialityAddress + "/limit-balance-sheet-item")).Value);
                    PrintAsmAmountIfAny(texts.get_Strings(39), ((MvModelUnit.TIntMd) manager.GetModelWithAddress(materialityAddress + "/classification-error")).Value);
                    PrintAsmAmountIfAny(texts.get_Strings(40), ((MvModelUnit.TIntMd) manager.GetModelWithAddress(materialityAddress + "/distribution-amount-single-post")).Value);
                    MvModelUnit.ModelNode taxLimit = manager.GetModelWithAddress(address + "/taxlimit");
                    // The tax limit model is optional here, so it is checked for null before its
                    // string value is read.
                    if (taxLimit != null)
                        PrintAsmTextIfAny(((MvModelUnit.TStrMd) taxLimit).Value);
                    PrintAsmTextIfAny(GetAsmText(manager, address + "/annotations"));
                }
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);

                PrintHeadline(texts.get_Strings(41));
                PrintAsmLine(texts.get_Strings(42));
                base.NewRow(0);
                PrintAsmLine(texts.get_Strings(43));
                base.NewRow(0);
                PrintAsmLine(texts.get_Strings(44));
                base.NewRow(0);
                PrintAsmLine(texts.get_Strings(45));
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 25, null);
                string nameCaption;
                // A case-insensitive match of the storage language against "dan" picks the first
                // name caption; any other language gets the second.
                if (SysUtils.AnsiSameText(storage.LocalLanguage, "dan"))
                    nameCaption = "                      Navn/titel"; else nameCaption = "                      Navn/tittel";
                // Two signature lines, each followed by the name caption, close the report.
                PrintAsmLine(texts.get_Strings(46) + "   ________________________________   Dato:    __________");
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 20, null);
                PrintAsmLine(nameCaption);
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 20, null);
                PrintAsmLine(texts.get_Strings(47) + "   ________________________________   Dato:    __________");
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 20, null);
                PrintAsmLine(nameCaption);
                base.NewRow(0);
            } finally {
                // Frees the caption list whether or not printing completed.
                texts.Free();
            }
        }

        /// <summary>
        /// Casts the model at the address to a string model and returns its Value. If nothing is
        /// found there, the cast yields null and reading Value throws, so callers first confirm the
        /// parent form exists.
        /// </summary>
        private static string GetAsmText(MvModelUnit.TModelManager manager, string address) {
            return ((MvModelUnit.TStrMd) manager.GetModelWithAddress(address)).Value;
        }

        /// <summary>
        /// Prints wrapped text with font alias 0 from the left margin out to GlueToRightMargin(),
        /// without advancing the row; callers add the NewRow.
        /// </summary>
        private void PrintAsmText(string text) {
            base.LongTextPrint(text, 0d, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 0));
        }

        /// <summary>
        /// Skips null or empty text entirely; otherwise it prints the text and advances one row.
        /// </summary>
        private void PrintAsmTextIfAny(string text) {
            if (!string.IsNullOrEmpty(text)) {
                PrintAsmText(text);
                base.NewRow(0);
            }
        }

        /// <summary>
        /// Prints a single unwrapped line at the left margin with font alias 0.
        /// </summary>
        private void PrintAsmLine(string text) {
            base.TextPrint(text, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 0), 0);
        }

        /// <summary>
        /// Labels use font alias 8 and are not wrapped.
        /// </summary>
        private void PrintAsmLabel(string label) {
            base.TextPrint(label, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias) 8), 0);
        }

        /// <summary>
        /// Prints nothing, not even the label, when the text is null or empty; otherwise label,
        /// row, text, then the larger spacing used between sections.
        /// </summary>
        private void PrintAsmLabeledText(string label, string text) {
            if (!string.IsNullOrEmpty(text)) {
                PrintAsmLabel(label);
                base.NewRow(0);
                PrintAsmText(text);
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14, null);
            }
        }

        /// <summary>
        /// A zero amount prints nothing. Others are appended to the label using the currency format
        /// with precision 8 and 0 digits.
        /// </summary>
        private void PrintAsmAmountIfAny(string label, double amount) {
            if (amount != 0) {
                PrintAsmText(label + SysUtils.FloatToStrF(amount, Elrevia.Vcl.TFloatFormat.ffCurrency, 8, 0));
                base.NewRow(0);
            }
        }

        /// <summary>
        /// Slots 0, 2 and 4 go through object locals because SetupInitDates takes those three by
        /// ref as object. They are copied back with "as string", so any non-string result becomes
        /// null. Slots 1, 3 and 5 are passed by ref directly, and the updated slots feed the
        /// headline print.
        /// </summary>
        private void PrintAsmFormHeadline(MvModelUnit.TModelManager manager, string address, string headline, bool emphasized, string[] initDates) {
            object first = initDates[0];
            object second = initDates[2];
            object third = initDates[4];
            SetupInitDates(manager, address, ref first, ref initDates[1], ref second, ref initDates[3], ref third, ref initDates[5]);
            initDates[0] = first as string;
            initDates[2] = second as string;
            initDates[4] = third as string;
            PrintHeadline(headline, initDates[0], initDates[1], initDates[2], initDates[3], initDates[4], initDates[5], emphasized, false);
        }

        /// <summary>
        /// Returns before printing anything when the text is empty, so a section with no text also
        /// has no headline.
        /// </summary>
        private void PrintAsmFormSection(MvModelUnit.TModelManager manager, string address, string headline, string text, string[] initDates) {
            if (string.IsNullOrEmpty(text))
                return;
            PrintAsmFormHeadline(manager, address, headline, false, initDates);
            base.NewRow(0);
            PrintAsmText(text);
            base.NewRow((ReportTypesUnit.TRowSpacing) 3, 14);
        }

        /// <summary>
        /// Prefers the routine's special-risk memo when the routine model exists and its
        /// "wcgw-use-action-list" flag is true. Otherwise, or when that memo is missing or empty,
        /// it falls back to the special-risk text field if the routine form exists.
        /// </summary>
        private void PrintAsmRoutineControls(AuditStorageUnit.TAuditStorageUnit storage, MvModelUnit.TModelManager manager, string routine, string label, bool spaceBefore) {
            string routineAddress = "/root/years[1]/routine-description/" + routine;
            bool printed = false;
            MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(AppStorageUnit, routine, 1);
            MvRoutineDescriptionUnit.TMvRoutineDescriptionModel routineModel = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, storage, "/root/years[1]/", routine);
            if (routineModel != null && ((MvModelUnit.TBoolMd) routineModel.FindModel("wcgw-use-action-list", false)).Value) {
                if (manager.GetModelWithAddress(routineAddress) != null) {
                    MvModelUnit.ModelNode memo = manager.GetModelWithAddress(routineAddress + "/ctrls-with-special-risk-memo");
                    if (memo != null)
                        printed = PrintAsmRoutineText(((MvModelUnit.TStrMd) memo).Value, label, spaceBefore);
                }
            }
            if (!printed && manager.GetModelWithAddress(routineAddress) != null)
                PrintAsmRoutineText(GetAsmText(manager, routineAddress + "/ctrls-with-special-risk-text"), label, spaceBefore);
        }

        /// <summary>
        /// Returns whether anything was printed, so the caller can decide on the fallback. Empty
        /// text returns false with no output, and spaceBefore adds a small spacing row before the
        /// label.
        /// </summary>
        private bool PrintAsmRoutineText(string text, string label, bool spaceBefore) {
            if (string.IsNullOrEmpty(text))
                return false;
            if (spaceBefore)
                base.NewRow((ReportTypesUnit.TRowSpacing) 3, 5, null);
            PrintAsmLabeledText(label, text);
            return true;
        }

    }

}
