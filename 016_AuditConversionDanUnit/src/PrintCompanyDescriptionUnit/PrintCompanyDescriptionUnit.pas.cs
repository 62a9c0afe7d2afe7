/*
 * Prints the body sections of several company-description audit forms into a report. Each printer
 * class overrides PrintBodyContent and hands a prototype object, as Self, to a static
 * PrintBodyContentToReport. That method loads caption lines from a text file into a TStringList
 * and casts Report.AppStorageUnit to the audit storage unit. It reads model values at addresses
 * made of BasicAddress, "/" and a key, then prints labelled values, memos, checklist grids and
 * risk lists in a fixed order. Most caption lookups are guarded by TextLines.Count, so a short
 * caption file skips an item instead of indexing past the end. The irregularity printer adds
 * PrintRiskGrid, which lays out inherent specific risks as three wrapped columns inside a row
 * frame.
 */
using System;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Samples;

namespace PrintCompanyDescriptionUnit {
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintMaterialityNumber : PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase {
		internal static void PrintBodyContentToReport(MaterialityNumberFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			Elrevia.Vcl.TStringList TextLines = new Elrevia.Vcl.TStringList();
			try {
				AuditStorageUnit.TAuditStorageUnit StorageUnit = (AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit);
				// If the caption file cannot be loaded, every value, memo and risk-list step is
				// skipped, but the attachment list below still prints.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(TextLines, "MaterialityNumber.txt")) {
					double FloatValue;
					// Printing of texts and values.
					if (TextLines.Count > 3) {
						FloatValue = ((MvModelUnit.TFloatMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "total-result-error-in-qualified-opinion"))).Value;
						// ffCurrency with 0 digits renders the amount as a currency string with no
						// decimal places. TrimRight removes trailing blanks from the caption
						// before a single space joins it to the amount.
						Report.TextPrint(Elrevia.Vcl.Units.SysUtils.TrimRight(TextLines.get_Strings(0)) + " " + Elrevia.Vcl.Units.SysUtils.FloatToStrF(FloatValue, Elrevia.Vcl.TFloatFormat.ffCurrency, 8, 0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						FloatValue = ((MvModelUnit.TFloatMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "limit-balance-sheet-item"))).Value;
						Report.TextPrint(Elrevia.Vcl.Units.SysUtils.TrimRight(TextLines.get_Strings(1)) + " " + Elrevia.Vcl.Units.SysUtils.FloatToStrF(FloatValue, Elrevia.Vcl.TFloatFormat.ffCurrency, 8, 0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						int IntValue;
						// The integer models are passed to FloatToStrF, so they get the same
						// currency format as the two float amounts above.
						IntValue = ((MvModelUnit.TIntMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "classification-error"))).Value;
						Report.TextPrint(Elrevia.Vcl.Units.SysUtils.TrimRight(TextLines.get_Strings(2)) + " " + Elrevia.Vcl.Units.SysUtils.FloatToStrF(IntValue, Elrevia.Vcl.TFloatFormat.ffCurrency, 8, 0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						IntValue = ((MvModelUnit.TIntMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "distribution-amount-single-post"))).Value;
						Report.TextPrint(Elrevia.Vcl.Units.SysUtils.TrimRight(TextLines.get_Strings(3)) + " " + Elrevia.Vcl.Units.SysUtils.FloatToStrF(IntValue, Elrevia.Vcl.TFloatFormat.ffCurrency, 8, 0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						// A thin spacer of height 23 separates the amount block from the memos.
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 23, null);
					}
					// Printing of memos.
					string MemoValue;
					// The tax-limit memo is skipped for the "SVE" language, compared
					// case-insensitively, and also when no model exists at that address. The null
					// check keeps the cast below from running on a missing model.
					if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(StorageUnit.LocalLanguage, "SVE") && StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "taxlimit") != null) {
						// The Sve version does not have this memo.
						MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "taxlimit"))).Value;
						// Caption 15 needs at least 16 lines. An empty memo prints nothing,
						// caption included.
						if (TextLines.Count > 15 && !string.IsNullOrEmpty(MemoValue))
							Report.PrintMemo(TextLines.get_Strings(15), MemoValue);
					}
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations"))).Value;
					if (TextLines.Count > 4 && !string.IsNullOrEmpty(MemoValue))
						Report.PrintMemo(TextLines.get_Strings(4), MemoValue);
					// The risk list is printed only inside the loaded-file branch, after both
					// memos.
					PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
				}
				// Print attachments
				Report.PrintAttachmentList(MvFormItemMd);
				// This closing spacer also runs when the caption file did not load.
				Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 23, null);
			}
			finally {
				// The caption list is created by this method, and the finally releases it even if
				// a cast or a print call throws.
				TextLines.Free();
			}
		}
		/// <summary>
		/// Delegates to the static printer, passing the shared prototype as Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			PrintBodyContentToReport(MaterialityNumberFactory.materialityNumberPrototype, BasicAddress, MvFormItemMd, Report);
		}
		public TPrintMaterialityNumber(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
		}
	}
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintItEnvironmentCompanyDescription : PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase {
		/// <summary>
		/// Prints control risk, then the evaluation section, the observation section, the control
		/// grid, the summary memo and the risk list, followed by a thick row. Both the caption file
		/// and the generic checklist file must load. The attachment list is printed after the
		/// caption list is freed.
		/// </summary>
		internal static void PrintBodyContentToReport(ItEnvironmentSelf Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			Elrevia.Vcl.TStringList TextLines = new Elrevia.Vcl.TStringList();
			try {
				AuditStorageUnit.TAuditStorageUnit StorageUnit;
				StorageUnit = (AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit);
				// The generic checklist lines are passed to every PrintGrid call for the two
				// checklist grids.
				Elrevia.Vcl.TStringList GenericCheckList = new Elrevia.Vcl.TStringList();
				// && short-circuits, so the checklist file is read only when the caption file
				// loaded.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(TextLines, "CompanyDescriptionItEnvironment.txt") && AuditPrint.Units.AuditPrint.FillStringListFromFile(GenericCheckList, "GenericCheckList.txt")) {
					// The models are used directly here instead of going through the forms.
					// Printing
					PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase.PrintControlRisk(Self, StorageUnit, TextLines.get_Strings(5), Report);
					MvModelUnit.TGridMd GridModel;
					string MemoValue;
					if (((MvModelUnit.TBoolMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "use-evaluation-checklist"))).Value) {
						if (TextLines.Count > 1)
							Report.LongTextPrint(TextLines.get_Strings(1), 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic));
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						// The grid model sits one level below the section address, at
						// evaluation-checklist/checklist.
						GridModel = (MvModelUnit.TGridMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "evaluation-checklist" + "/checklist"));
						Report.PrintGrid(GridModel, GenericCheckList);
						// The thin row of height 14 closes the grid before the next section
						// starts.
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 14, null);
					}
					else {
						MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "evaluation-memo"))).Value;
						if (TextLines.Count > 1 && !string.IsNullOrEmpty(MemoValue))
							Report.PrintMemo(TextLines.get_Strings(1), MemoValue);
					}
					if (((MvModelUnit.TBoolMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "use-observation-checklist"))).Value) {
						if (TextLines.Count > 2)
							Report.LongTextPrint(TextLines.get_Strings(2), 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic));
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						GridModel = (MvModelUnit.TGridMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "observation-checklist" + "/checklist"));
						Report.PrintGrid(GridModel, GenericCheckList);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 14, null);
					}
					else {
						MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "observation"))).Value;
						if (TextLines.Count > 2 && !string.IsNullOrEmpty(MemoValue))
							Report.PrintMemo(TextLines.get_Strings(2), MemoValue);
					}
					// The control grid is read from the controls-model-endless address under
					// caption 3.
					if (TextLines.Count > 3)
						PrintControlGrid(Self, StorageUnit, TextLines.get_Strings(3), BasicAddress + "/" + "controls-model-endless", Report);
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "summary-memo"))).Value;
					// The summary memo uses a different layout: the caption prints in bold on its
					// own row, then the memo prints with an empty caption.
					if (TextLines.Count > 4 && !string.IsNullOrEmpty(MemoValue)) {
						Report.TextPrint(TextLines.get_Strings(4), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBold), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						Report.PrintMemo("", MemoValue);
					}
					PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
					// The thick row ends the section only when both files loaded.
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsThick);
				}
			}
			finally {
				TextLines.Free();
			}
			// Print attachments
			Report.PrintAttachmentList(MvFormItemMd);
		}
		/// <summary>
		/// Delegates to the static printer, passing the IT-environment prototype as Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			PrintBodyContentToReport(ItEnvironmentSelf.itEnvironmentPrototype, BasicAddress, MvFormItemMd, Report);
		}
		public TPrintItEnvironmentCompanyDescription(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
		}
	}
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintCustomerKnowledgeDescription : PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase {
		/// <summary>
		/// Prints a question table built from the checklist's caption and answer columns, then the
		/// countermeasure memo and the note memo, each with a small spacer.
		/// </summary>
		internal static void PrintBodyContentToReport(CustomerKnowledgeSelf Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			Elrevia.Vcl.TStringList TextLines = new Elrevia.Vcl.TStringList();
			try {
				Elrevia.Vcl.TStringList GenericCheckList = new Elrevia.Vcl.TStringList();
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(TextLines, "CustomerKnowledgeDescription.txt") && AuditPrint.Units.AuditPrint.FillStringListFromFile(GenericCheckList, "GenericCheckList.txt")) {
					// The checklist is a grid model. Its columns are looked up by name, relative
					// to the grid.
					MvModelUnit.TGridMd Checklist = (MvModelUnit.TGridMd )(((AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "checklist"));
					MvModelUnit.TColMd CaptionColModel = (MvModelUnit.TColMd )(Checklist.GetModelWithAddress("caption"));
					MvModelUnit.TColMd AnswerColModel = (MvModelUnit.TColMd )(Checklist.GetModelWithAddress("answer"));
					// The whole heading and table are skipped when every answer is empty, so an
					// unanswered checklist leaves only the spacer row below.
					if (!AnswerColModel.IsEmptyColumn()) {
						// Print grid only if the answers are not all empty.
						if (TextLines.Count > 0)
							Report.TextPrint(TextLines.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic), ReportTypesUnit.TTabAlignment.taLeftJustify);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
						// No comment column is passed. The row count comes from the checklist
						// grid, so each of its rows becomes one table line.
						Report.PrintQuestionYesNoCommentTable(CaptionColModel, AnswerColModel, null, Checklist.RowCount());
					}
					// This spacer prints whether or not the table did.
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
				}
				// Both memos are read outside the loaded-file branch. Whether they print then
				// depends only on TextLines.Count and on the memo being non-empty.
				string MemoValue = ((MvModelUnit.TStrMd )(((AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "countermeasure-memo"))).Value;
				if (TextLines.Count > 1 && !string.IsNullOrEmpty(MemoValue)) {
					Report.PrintMemo(TextLines.get_Strings(1), MemoValue);
					// The thin spacer of height 6 follows only a memo that was printed.
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 6, null);
				}
				MemoValue = ((MvModelUnit.TStrMd )(((AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "note-memo"))).Value;
				if (TextLines.Count > 2 && !string.IsNullOrEmpty(MemoValue)) {
					Report.PrintMemo(TextLines.get_Strings(2), MemoValue);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 6, null);
				}
			}
			finally {
				TextLines.Free();
			}
		}
		/// <summary>
		/// Delegates to the static printer, passing the customer-knowledge prototype as Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			PrintBodyContentToReport(CustomerKnowledgeSelf.customerKnowledgePrototype, BasicAddress, MvFormItemMd, Report);
		}
		public TPrintCustomerKnowledgeDescription(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
		}
	}
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintInregularityAndErrorsCompanyDescription : PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase {
		/// <summary>
		/// Prints, in order: three memos under captions 0 to 2, two risk-factor grids under
		/// captions 3 and 4, the custom risk grid under caption 5, the conclusion memo under
		/// caption 6, and the risk list. The attachment list comes after the caption list is freed.
		/// </summary>
		internal static void PrintBodyContentToReport(InregularityErrorsSelf Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			Elrevia.Vcl.TStringList TextLines = new Elrevia.Vcl.TStringList();
			try {
				AuditStorageUnit.TAuditStorageUnit StorageUnit;
				StorageUnit = (AuditStorageUnit.TAuditStorageUnit )(Report.AppStorageUnit);
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(TextLines, "CompanyDescriptionInregularityAndErrors.txt")) {
					string MemoValue;
					// Print text items for the indata model to this document
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "result1-memo"))).Value;
					if (TextLines.Count > 0 && !string.IsNullOrEmpty(MemoValue))
						Report.PrintMemo(TextLines.get_Strings(0), MemoValue);
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "smallcompany-memo"))).Value;
					if (TextLines.Count > 1 && !string.IsNullOrEmpty(MemoValue))
						Report.PrintMemo(TextLines.get_Strings(1), MemoValue);
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "unexpected-memo"))).Value;
					if (TextLines.Count > 2 && !string.IsNullOrEmpty(MemoValue))
						Report.PrintMemo(TextLines.get_Strings(2), MemoValue);
					// Print grids for the indata model to this document
					if (TextLines.Count > 3)
						PrintRiskFactorsGrid(Self, TextLines.get_Strings(3), BasicAddress + "/" + "financial-report-errors", Report);
					// Each risk-factor grid reads from its own sub-address below BasicAddress. The
					// risk grid below receives BasicAddress itself together with the form item.
					if (TextLines.Count > 4)
						PrintRiskFactorsGrid(Self, TextLines.get_Strings(4), BasicAddress + "/" + "owner-errors", Report);
					// Special case. Print the grid specially in this details document
					if (TextLines.Count > 5)
						PrintRiskGrid(Self, TextLines.get_Strings(5), BasicAddress, Report, MvFormItemMd);
					// The conclusion memo follows all three grids. It prints only when non-empty
					// and when caption 6 exists.
					MemoValue = ((MvModelUnit.TStrMd )(StorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo"))).Value;
					if (TextLines.Count > 6 && !string.IsNullOrEmpty(MemoValue))
						Report.PrintMemo(TextLines.get_Strings(6), MemoValue);
					PrintCompanyDescriptionUnit.TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
				}
			}
			finally {
				TextLines.Free();
			}
			// Print attachments
			Report.PrintAttachmentList(MvFormItemMd);
		}
		/// <summary>
		/// Loads its own heading captions, then prints inherent specific risks for this form's
		/// company-description model. Each risk takes one or more frame rows: the risk note goes in
		/// cell 0, the post connections in cell 1, and a short list of account-claim connections in
		/// cell 2. Each text is wrapped to its cell, and the wrapped lines are printed side by
		/// side. A page-break hold keeps the headline and header together with the first risk.
		/// </summary>
		internal static void PrintRiskGrid(InregularityErrorsSelf Self, string aHeadline, string aBasicAddress, AuditPrint.TAuditPrintout Report, MvNavigationTreeUnit.TMvFormItemMd aMvFormItemMd) {
			int Row;
			int i;
			int Line;
			RiskFrameUnit.TInherentRiskObj RiskObject;
			// These start as null, so the outer finally can free whatever split lists are still
			// held if an exception interrupts the loop.
			MemoTextSplitUnit.TMemoLines RiskNote = null;
			MemoTextSplitUnit.TMemoLines Posts = null;
			MemoTextSplitUnit.TMemoLines SpecType = null;
			Elrevia.Vcl.TStringList TextLines = new Elrevia.Vcl.TStringList();
			try {
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(TextLines, "CompanyDescriptionCommon.txt")) {
					// The page-break hold is released after the first risk's row, or in the empty
					// case below.
					Report.NoPgBreakBegin();
					// First marks whether the hold has been released yet, so it is ended only
					// once.
					bool First = true;
					Report.TextPrint(aHeadline, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic), ReportTypesUnit.TTabAlignment.taLeftJustify);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
					// Initiate the row-frame.
					CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
					try {
						// The frame is initialised with three cells. The end positions below are
						// counted back from the right margin.
						AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 3);
						RowFrame.get_Cells(2).EndPosition = Report.GlueToRightMargin();
						// Cell 1 ends 50 units left of cell 2, and cell 0 ends 50 units left of
						// cell 1. For a right margin at 180, the cells end at 80, 130 and 180. The
						// note then wraps between 1 and 79, the posts between 81 and 129, and the
						// account claims between 131 and 179.
						RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(2).EndPosition - 50;
						RowFrame.get_Cells(0).EndPosition = RowFrame.get_Cells(1).EndPosition - 50;
						// Print headings.
						if (TextLines.Count > 16) {
							Report.TextPrint(TextLines.get_Strings(10), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic), ReportTypesUnit.TTabAlignment.taLeftJustify);
							Report.TextPrint(TextLines.get_Strings(11), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic), ReportTypesUnit.TTabAlignment.taLeftJustify);
							Report.TextPrint(TextLines.get_Strings(16), RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaBoldItalic), ReportTypesUnit.TTabAlignment.taLeftJustify);
						}
						// Passing RowFrame to NewRow closes the header row inside the frame.
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, RowFrame);
						// Print risk lists
						int ItemCount = 0;
						PostConnectionUnit.TSortedFormMdGroupList FormMdGroupList = new PostConnectionUnit.TSortedFormMdGroupList();
						// When the form has no company-description model, the group list stays
						// empty, and the risk query receives an empty group list.
						MvCompanyDescriptionUnit.TMvCompanyDescriptionModel CompanyDescriptionModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(aMvFormItemMd);
						if (CompanyDescriptionModel != null)
							FormMdGroupList.Add(CompanyDescriptionModel);
						// Only rtInherentSpecRisk risks are requested. The result is grouped per
						// form, each group holding RiskCount risks.
						RiskFrameUnit.IFormRiskList RiskList = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, ReTypes.TRiskTypes.rtInherentSpecRisk, FormMdGroupList, "", true, "");
						for (Row = 0; Row < RiskList.FormRiskCount; Row++) {
							for (i = 0; i < RiskList[Row].RiskCount; i++) {
								// ItemCount counts risks across all groups, so the empty case
								// below can be detected after the loop.
								ItemCount++;
								RiskObject = (RiskFrameUnit.TInherentRiskObj )(RiskList[Row][i]);
								// An empty note gets an empty TMemoLines instead of a wrapped
								// list. The line loop then prints nothing in that column, and the
								// finally still has an object to free.
								if (!string.IsNullOrEmpty(RiskObject.RiskNote))
									RiskNote = Report.LongTextSplit(RiskObject.RiskNote, 1.0, RowFrame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), false);
								else
									RiskNote = new MemoTextSplitUnit.TMemoLines();
								if (!string.IsNullOrEmpty(RiskObject.PostConnections))
									Posts = Report.LongTextSplit(RiskObject.PostConnections, RowFrame.get_Cells(0).EndPosition + 1, RowFrame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), false);
								else
									Posts = new MemoTextSplitUnit.TMemoLines();
								if (!string.IsNullOrEmpty(RiskObject.AccountClaimConnections)) {
									// The stored account-claim connections are parsed and reduced
									// to a comma-separated short list, which is wrapped into cell
									// 2.
									AccountClaimConnectionUnit.IAccountClaimConnections AccountClaimConnections = new AccountClaimConnectionUnit.TAccountClaimConnections(Report.AppStorageUnit, RiskObject.AccountClaimConnections);
									SpecType = Report.LongTextSplit(AccountClaimConnections.MakeShortValueCommaList(), RowFrame.get_Cells(1).EndPosition + 1, RowFrame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), false);
								}
								else
									SpecType = new MemoTextSplitUnit.TMemoLines();
								try {
									for (Line = 0; Line < RiskNote.Count || Line < Posts.Count || Line < SpecType.Count; Line++) {
										if (Line < RiskNote.Count)
											Report.TextPrint(RiskNote.get_Items(Line).JustGetText(), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
										if (Line < Posts.Count)
											Report.TextPrint(Posts.get_Items(Line).JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
										if (Line < SpecType.Count)
											Report.TextPrint(SpecType.get_Items(Line).JustGetText(), RowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taLeftJustify);
										// From the second line onward, the frame is switched to
										// its second-row form before the row is closed.
										if (Line > 0)
											AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(Elrevia.Delphi.Units.System.GetMetaFromObject(Report) as AuditPrint.TAuditPrintout.PrintOwner, ref RowFrame, 3);
										// A row is closed here only when some column still has
										// more lines. The last line is closed by the NewRow after
										// the loop, with thin spacing of 14.
										if (Line < RiskNote.Count - 1 || Line < Posts.Count - 1 || Line < SpecType.Count - 1)
											Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, RowFrame);
									}
									// The last risk of a group gets a last-row frame. If any of
									// its columns wrapped onto more than one line, the no-top-line
									// variant is used.
									if (i == RiskList[Row].RiskCount - 1)
										if (RiskNote.Count > 1 || Posts.Count > 1 || SpecType.Count > 1)
											AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref RowFrame, 3);
										else
											AuditPrint.TAuditPrintout.LastRowRowFrame(Self, ref RowFrame, 3);
									Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 14, RowFrame);
									// The frame is reset, so the next risk starts from first-row
									// settings.
									AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 3);
									// Ending the hold after the first risk keeps the headline and
									// header from being stranded at the bottom of a page.
									if (First) {
										// Only programming security
										Report.NoPgBreakEnd();
										First = false;
									}
								}
								finally {
									// Each split list is freed per risk through a temporary object
									// and then assigned back. This leaves the variable null, so
									// the outer finally does not free it a second time.
									object RiskNoteObject = RiskNote;
									Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RiskNoteObject);
									RiskNote = RiskNoteObject as MemoTextSplitUnit.TMemoLines;
									object PostsObject = Posts;
									Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref PostsObject);
									Posts = PostsObject as MemoTextSplitUnit.TMemoLines;
									object SpecTypeObject = SpecType;
									Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SpecTypeObject);
									SpecType = SpecTypeObject as MemoTextSplitUnit.TMemoLines;
								}
							}
						}
						// Special case, no entrys to the list
						if (ItemCount == 0) {
							// With no risks, a closing frame row is printed here and the
							// page-break hold is released, because the First branch never ran.
							AuditPrint.TAuditPrintout.LastRowRowFrame(Self, ref RowFrame, 3);
							Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 14, RowFrame);
							Report.NoPgBreakEnd();
						}
						// The trailing spacer is printed without a frame after the grid.
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, 14, null);
					}
					finally {
						// Frees the row frame, plus any split list still held if the loop was
						// interrupted. Lists freed per risk are already null at this point.
						RowFrame.Free();
						object RiskNoteObject = RiskNote;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RiskNoteObject);
						RiskNote = RiskNoteObject as MemoTextSplitUnit.TMemoLines;
						object PostsObject = Posts;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref PostsObject);
						Posts = PostsObject as MemoTextSplitUnit.TMemoLines;
						object SpecTypeObject = SpecType;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref SpecTypeObject);
						SpecType = SpecTypeObject as MemoTextSplitUnit.TMemoLines;
					}
				}
			}
			finally {
				// The heading captions loaded by this method are released here.
				TextLines.Free();
			}
		}
		/// <summary>
		/// Delegates to the static printer, passing the irregularity prototype as Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
			PrintBodyContentToReport(InregularityErrorsSelf.inregularityErrorsPrototype, BasicAddress, MvFormItemMd, Report);
		}
		public TPrintInregularityAndErrorsCompanyDescription(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
		}
	}
} /* PrintCompanyDescriptionUnit */
