/*
 * Edits a checklist of questions kept in a form model and compares it with the questions defined
 * in an XML template file. It keeps three grids with the same id, ver, menu and caption columns.
 * The stored grid lives under the form model. The template grid is filled from the template file.
 * The virtual grid's cells hold references to cells of the other two and forward reads and writes
 * to them. Init builds the temporary models, loads the template and connects the controls;
 * ListTypeChanged then rebuilds the virtual grid, either by merging template and stored rows by id
 * or from the stored rows alone. The row buttons change the stored grid and rebind virtual rows
 * through UpdateRowVirtualData, while static helpers create models for new forms, load template
 * and multiple-checklist files, copy data over from older form models and feed checklist rows to
 * report generation.
 */
using System.Runtime.InteropServices;

namespace GenericCheckListFrameUnit
{

public partial class TGenericCheckListFrame : Elrevia.Vcl.TFrame {
	/// <summary>
	/// Controls created by CreateControls in the constructor. Init connects the grid control to the
	/// temporary view, and the memo, label, checkbox and chooser controls to the form's view,
	/// through ReconnectToView.
	/// </summary>
	public Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
	public Elrevia.Vcl.TMenuItem Restoreallquestions1;
	public Elrevia.Vcl.TPanel ChecklistMvEndless_Panel;
	public Elrevia.Vcl.TPanel ButtonPanel;
	public Elrevia.Vcl.TButton UpdateFromTemplateButton;
	public Elrevia.Vcl.TButton DeleteLineButton;
	public Elrevia.Vcl.TButton NewLineLastButton;
	public Elrevia.Vcl.TButton NewLineBeforeButton;
	public Elrevia.Vcl.TButton ToggleMenuButton;
	public Elrevia.Vcl.TPanel ListPanel;
	public Elrevia.Vcl.TSpeedButton UpdateHelpSpeedButton;
	public MvEndlessControlUnit.TMvEndless ChecklistMvEndless;
	public MvModelViewControlsUnit.TMvCheckBox YesMvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox NoMvCheckBox;
	public MvModelViewControlsUnit.TMvMemo Note_MvMemo;
	public MvModelViewControlsUnit.TMvMemo Caption_MvMemo;
	public MvModelViewControlsUnit.TMvCheckBox ToPmColMvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox NotApplicableMvCheckBox;
	public MvModelViewControlsUnit.TMvMemo TemplateCaption_MvMemo;
	public Elrevia.Vcl.TPanel Note_Panel;
	public Elrevia.Vcl.TShape Shape1;
	public MvModelViewControlsUnit.TMvLabel NoteCaptionMvLabel;
	public MvModelViewControlsUnit.TMvMemo NoteMvMemo;
	public Elrevia.Vcl.TPanel Conclusion_Panel;
	public Elrevia.Vcl.TShape Shape2;
	public MvModelViewControlsUnit.TMvLabel ConclusionCaptionMvLabel;
	public MvModelViewControlsUnit.TMvLinkLabel GetLastYearMvLinkLabel;
	public MvModelViewControlsUnit.TMvMemo ConclusionMvMemo;
	public MvModelViewControlsUnit.TMvCheckBox Print_Description_to_PM_MvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
	public Elrevia.Vcl.TRadioButton ShowSelectedQuestionsRadioButton;
	public Elrevia.Vcl.TRadioButton ShowAllQuestionsRadioButton;
	public Elrevia.Vcl.TShape Shape14;
	public Elrevia.Vcl.TBitBtn UpdateQuestionsBitBtn;
	public Elrevia.Vcl.TPanel JumpLink_Panel;
	public Elrevia.Vcl.TGridPanel Jump_GridPanel;
	public Elrevia.Vcl.TShape Shape3;
	public Elrevia.Vcl.TLabel JumpLabel_Label;
	public Elrevia.Vcl.TPanel JumpHTTPLink_Panel;
	public Elrevia.Vcl.TGridPanel JumpHTTP_GridPanel;
	public MvModelViewControlsUnit.TStrMvComboBox ChooseNewOldMvComboBox;
	public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox AddToLetterNoteMvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox AddToModifiedNoteMvCheckBox;
	public MvModelViewControlsUnit.TMvCheckBox Print_DescriptionNote_to_PM_MvCheckBox;
	/// <summary>
	/// Storage unit given to Init; used to look up other form models under /root/years[1]/ when
	/// converting old data, when reloading an IT-environment grid and when fetching last year's
	/// text.
	/// </summary>
	internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
	/// <summary>
	/// View given to Init; its root model becomes FBaseModel, and the memo, label and checkbox
	/// controls are reconnected to it so they edit the form's own fields.
	/// </summary>
	internal MvViewUnit.TView FView;
	/// <summary>
	/// Ratio M/D from the last ChangeScale call, 1 until then; GenerateVirtualRowsFromNormalModel
	/// multiplies it into every visible column width, so 1.5 turns a 40-pixel design width into 60.
	/// </summary>
	internal double FScaleRatio;
	/// <summary>
	/// Model manager and view owned by this frame and freed in Destroy. The view's base address is
	/// /tmp/virtual and the endless grid is connected to it, so the grid displays the virtual grid
	/// and never the stored grid directly.
	/// </summary>
	internal MvModelUnit.TModelManager FTmpManager;
	internal MvViewUnit.TView FTmpView;
	/// <summary>
	/// Holders created under the temporary root in Init, each with a checklist grid; the template
	/// holder's grid receives every template item, the virtual holder's grid receives the rows
	/// built by ListTypeChanged.
	/// </summary>
	internal MvModelUnit.ModelNode FTmpTemplateMd;
	internal MvModelUnit.ModelNode FTmpVirtualMd;
	/// <summary>
	/// Template file name without the .xcl extension; Init takes it from the form model, a fixed
	/// name or the sub-model, and during conversion Init overwrites it with the form id that
	/// ConvertOldCheckLists then reads.
	/// </summary>
	internal string FFileName;
	/// <summary>
	/// Chooser item index saved when its list drops down, so a declined change can restore the
	/// previous choice.
	/// </summary>
	internal int FCurrentIndex;
	/// <summary>
	/// Name of a child of FBaseModel that holds the checklist fields, or empty when FBaseModel
	/// holds them directly; GetNormalBaseMd resolves it.
	/// </summary>
	internal string FFormSubModelName;
	/// <summary>
	/// Column positions found by name in InitGridIndexes. UpdateRowVirtualData uses the Virtual,
	/// Normal and Template sets together to pair each virtual column with the same column in the
	/// stored and template grids.
	/// </summary>
	internal int FVirtualIdIndex;
	internal int FVirtualVerIndex;
	internal int FVirtualIsMenuIndex;
	internal int FVirtualCaptionIndex;
	internal int FVirtualTemplateCaptionIndex;
	internal int FVirtualAnswerIndex;
	internal int FVirtualCommentIndex;
	internal int FVirtualAddToPmIndex;
	internal int FVirtualIsOnlyTemplateIndex;
	internal int FNormalIdIndex;
	internal int FNormalVerIndex;
	internal int FNormalIsMenuIndex;
	internal int FNormalCaptionIndex;
	internal int FNormalAnswerIndex;
	internal int FNormalCommentIndex;
	internal int FNormalAddToPmIndex;
	internal int FTemplateIdIndex;
	internal int FTemplateVerIndex;
	internal int FTemplateIsMenuIndex;
	internal int FTemplateCaptionIndex;
	internal int FTemplateAnswerIndex;
	internal int FTemplateCommentIndex;
	internal int FTemplateAddToPmIndex;
	/// <summary>
	/// Design-time widths of the seven endless columns, read in Init before any layout change; the
	/// selected-questions layout scales the yes, no, not-applicable, note and PM widths by
	/// FScaleRatio.
	/// </summary>
	internal int FNormalCaptionWidth;
	internal int FTemplateCaptionWidth;
	internal int FYesWidth;
	internal int FNoWidth;
	internal int FNaWidth;
	internal int FNoteWidth;
	internal int FToPmWidth;
	/// <summary>
	/// Root model of the form's view, set in Init; the stored grid and the multiple-checklist
	/// fields are found under it.
	/// </summary>
	protected internal MvModelUnit.ModelNode FBaseModel;
	/// <summary>
	/// Set from Init's IsHeader; a header form never shows the note panel.
	/// </summary>
	protected internal bool FIsHeader;
	/// <summary>
	/// Set from Init's IsSmallDocumentation; when true the note panel is hidden as well.
	/// </summary>
	protected internal bool FSmallDocumentation;
	/// <summary>
	/// Appends this form's stored last-year conclusion to the conclusion memo.
	/// </summary>
	public void GetLastYearMvLinkLabelClick(object Sender) {
		GetLastYearMemoText(ConclusionMvMemo, "conclusion-last-year");
	}		
	
	/// <summary>
	/// Editing is switched for the whole grid each time a cell is selected. It is turned off on a
	/// header row while only selected questions are shown, or whenever the frame is locked, and
	/// turned on otherwise. The selection itself is always allowed, so header rows can still become
	/// the current row for the row buttons.
	/// </summary>
	public void ChecklistMvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect) {
		if(IsMenu(ARow) && ShowSelectedQuestionsRadioButton.Checked || Locked())
			ChecklistMvEndless.Options = ChecklistMvEndless.Options & ~Elrevia.Vcl.TGridOptions.goEditing;
		else 
			ChecklistMvEndless.Options = ChecklistMvEndless.Options | Elrevia.Vcl.TGridOptions.goEditing;
		CanSelect = true;
	}		
	
	/// <summary>
	/// Custom painting for the endless grid. Header rows are painted entirely here and the handler
	/// returns false for them. For other rows it only changes the brush color in column 1 and
	/// returns true.
	/// </summary>
	public bool ChecklistMvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TGridDrawState AState) {
		Elrevia.Vcl.TCanvas DrawCanvas_;
		bool Result = true;

		// Header rows take the fixed color across all columns. Column 0 also shows the caption in
		// bold with word wrap; the other columns are only filled.
		if(IsMenu(ARow)) {
			DrawCanvas_ = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;
			DrawCanvas_.Brush.Color = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			if(ACol == 0) {
				string CaptionStr = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetVirtualGrid(), "caption", ARow);
				DrawCanvas_.Font.Style = Elrevia.Vcl.TFontStyles.fsBold;
				DrawCanvas_.FillRect(ARect);
				// Top offset that centers one text line in a default-height row. For example, a
				// row height of 24 and a text height of 14 give (24 - 14) / 2 = 5.
				int DrawPos = (ChecklistMvEndless.DefaultRowHeight - DrawCanvas_.TextHeight(CaptionStr)) / 2;
				ARect.Left = 3;
				ARect.Top = ARect.Top + DrawPos;
				// This first DrawText call has DT_CALCRECT, so it only measures the wrapped
				// caption into ARect. The row height can then be set to the measured text height
				// plus 3 pixels before the second call actually draws the caption.
				Elrevia.Vcl.Units.Windows.DrawText(DrawCanvas_.Handle, CaptionStr, CaptionStr == null ? 0 : CaptionStr.Length, ref ARect, Elrevia.Vcl.Units.Windows.DT_CALCRECT | Elrevia.Vcl.Units.Windows.DT_WORDBREAK);
				ChecklistMvEndless.set_RowHeights(ARow, ARect.Bottom - ARect.Top + 3);
				Elrevia.Vcl.Units.Windows.DrawText(DrawCanvas_.Handle, CaptionStr, CaptionStr == null ? 0 : CaptionStr.Length, ref ARect, Elrevia.Vcl.Units.Windows.DT_WORDBREAK);
				// Resets the bold style so the following cells are drawn with normal text.
				DrawCanvas_.Font.Style = default(Elrevia.Vcl.TFontStyles);
			} else {
				DrawCanvas_.FillRect(ARect);
			}
			Result = false;
		}

		// Column 1 holds the template caption. When the stored and template captions are both set
		// and differ, the brush marks whether the stored version is at least the template version
		// or older than it.
		if(ACol == 1 && !NoTextOrSameText(ARow)) {
			string GuidStr = VirtualGuidOnRow(ARow);
			int RowIndex = GuidRowIndexInGrid(GuidStr, GetNormalGrid());
			// The cell helpers are always given the 0-based grid index plus one in this class, the
			// numbering of the endless rows, where data starts at row 1.
			string NormalVer = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetNormalGrid(), "ver", RowIndex + 1);
			RowIndex = GuidRowIndexInGrid(GuidStr, GetTemplateGrid());
			string TemplateVer = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetTemplateGrid(), "ver", RowIndex + 1);
			// Empty versions count as 0, so a stored row without a version always loses against a
			// template row with version 1 or higher.
			if(VersionToInt(NormalVer) >= VersionToInt(TemplateVer)) {
				(Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = (Elrevia.Vcl.TColor)0xD3FEDC;
			} else {
				(Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = (Elrevia.Vcl.TColor)0xE0DFFF;
			}
		}
		return Result;
	}		
	
	/// <summary>
	/// Brings the current row in line with the template. If the row already has a stored
	/// counterpart, only its caption is overwritten, through the virtual caption cell, which
	/// forwards the write to the stored cell. Otherwise a new stored row is created from the
	/// template row and the virtual row is rebound to both grids.
	/// </summary>
	public void UpdateFromTemplateButtonClick(object Sender) {
		// Endless row number; the matching virtual grid index is one less.
		int VirtualRowIndex = ChecklistMvEndless.Row;
		if(VirtualRowIndex >= 0) {
			int NormalRowIndex;
			MvModelUnit.TGridMd NormalGrid_;
			MvModelUnit.TGridMd TemplateGrid_;
			string GuidStr = VirtualGuidOnRow(VirtualRowIndex);
			NormalGrid_ = GetNormalGrid();
			TemplateGrid_ = GetTemplateGrid();
			int TemplateRowIndex;
			string TemplateCaption;
			string TemplateVer;
			MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
			NormalRowIndex = GuidRowIndexInGrid(GuidStr, NormalGrid_);
			TemplateRowIndex = GuidRowIndexInGrid(GuidStr, TemplateGrid_);
			// Template caption and version are read even when the row has no template counterpart;
			// the lookup then uses grid index -1 plus one.
			TemplateCaption = MvUtilsUnit.TMvUtil.GetGridCellStrValue(TemplateGrid_, "caption", TemplateRowIndex + 1);
			TemplateVer = MvUtilsUnit.TMvUtil.GetGridCellStrValue(TemplateGrid_, "ver", TemplateRowIndex + 1);
			if(NormalRowIndex >= 0) {
				(VirtualGrid_.GetCell("caption", VirtualRowIndex - 1) as MvModelUnit.TStrMd).Value = TemplateCaption;
			} else {
				// A new stored row goes right after the stored row of the nearest earlier
				// displayed row that has one, so the stored order follows the displayed order. If
				// there is no such row, it goes first. For example, at endless row 5 the search
				// covers virtual indexes 3 down to 0.
				string FirstGuid = GetFirstGuidInVirtualGridThatExistInNormalGrid(VirtualRowIndex - 2);
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(FirstGuid, "") != 0) {
					NormalRowIndex = GuidRowIndexInGrid(FirstGuid, NormalGrid_) + 1;
					NormalGrid_.InsertRow(NormalRowIndex);
				} else {
					NormalGrid_.InsertRow(0);
					NormalRowIndex = 0;
				}
				// Only id, version and caption are copied from the template row; answer, note and
				// PM flag are whatever InsertRow put in the new row.
				MvUtilsUnit.TMvUtil.SetGridCell(NormalGrid_, "id", NormalRowIndex + 1, GuidStr);
				MvUtilsUnit.TMvUtil.SetGridCell(NormalGrid_, "ver", NormalRowIndex + 1, TemplateVer);
				MvUtilsUnit.TMvUtil.SetGridCell(NormalGrid_, "caption", NormalRowIndex + 1, TemplateCaption);
				// Rebinds the virtual row, so its id, version and editable cells point to the new
				// stored row and its template caption to the template row; is-only-template
				// becomes false.
				UpdateRowVirtualData(VirtualRowIndex - 1, NormalRowIndex, TemplateRowIndex);
			}
		}
	}		
	
	/// <summary>
	/// Removes the current row from the stored grid. A header row needs a yes answer first. In the
	/// all-questions view, a row that also exists in the template stays on screen as a
	/// template-only row; in every other case the virtual row is removed too.
	/// </summary>
	public void DeleteLineButtonClick(object Sender) {
		// EndlessRow holds the virtual grid index; the endless row is EndlessRow + 1, which is why
		// IsMenu gets EndlessRow + 1.
		int EndlessRow = ChecklistMvEndless.Row - 1;
		string VirtGuidStr = VirtualGuidOnRow(ChecklistMvEndless.Row);
		int NormalRowIndex, TemplateRowIndex;
		// Rows without an id, including endless row 0, are ignored.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(VirtGuidStr, "") != 0) {
			NormalRowIndex = GuidRowIndexInGrid(VirtGuidStr, GetNormalGrid());
			TemplateRowIndex = GuidRowIndexInGrid(VirtGuidStr, GetTemplateGrid());
			if((!IsMenu(EndlessRow + 1) || (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1482, "Skal overskriftslinjen slettes?", CYVEVIAMessagesUnit.TAskMsgBtn.mabYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes))) {
				if(ShowAllQuestionsRadioButton.Checked && GuidExistsInGrid(VirtGuidStr, GetTemplateGrid())) {
					// The rebind runs before the delete, so the virtual row stops pointing at
					// cells of the stored row that is about to be removed; its id, version and
					// header flag now come from the template.
					UpdateRowVirtualData(EndlessRow, (-1), TemplateRowIndex);
					if(NormalRowIndex >= 0) GetNormalGrid().DeleteRow(NormalRowIndex);
				} else {
					// The stored delete is skipped whenever the row has no stored counterpart.
					GetVirtualGrid().DeleteRow(EndlessRow);
					if(NormalRowIndex >= 0) GetNormalGrid().DeleteRow(NormalRowIndex);
				}
			}
		}
	}		
	
	/// <summary>
	/// Appends a new question at the end of both the stored and the virtual grid. It gets a fresh
	/// GUID as id and version 1 and has no template row. For example, with 4 stored rows AddRow
	/// makes 5, NormalIndex is 4 and the id is written through the helper at 5.
	/// </summary>
	public void NewLineLastButtonClick(object Sender) {
		MvModelUnit.TGridMd TmpGrid = GetNormalGrid();
		GetVirtualGrid().AddRow();
		TmpGrid.AddRow();
		int NormalIndex = TmpGrid.RowCount() - 1;
		MvUtilsUnit.TMvUtil.SetGridCell(TmpGrid, "id", NormalIndex + 1, AuditBasicUnit.TAuditBasic.CreateGUID(false));
		MvUtilsUnit.TMvUtil.SetGridCell(TmpGrid, "ver", NormalIndex + 1, "1");
		UpdateRowVirtualData(GetVirtualGrid().RowCount() - 1, NormalIndex, -1);
	}		
	
	public void Button4Click(object Sender) {
	}		
	
	public void UpdateHelpSpeedButtonClick(object Sender) {
	}		
	
	/// <summary>
	/// Rebuilds the grid for the chosen view, like the radio button handlers do.
	/// </summary>
	public void ShowNotChoosenLinesSpeedButtonClick(object Sender) {
		ChecklistMvEndless.SetFocus();
		ListTypeChanged();
	}		
	
	/// <summary>
	/// Inserts a new question above the current row. The stored row goes after the nearest earlier
	/// displayed row that exists in the stored grid, or first if there is none. The virtual row is
	/// inserted at the current position, so the current row moves down one place.
	/// </summary>
	public void NewLineBeforeButtonClick(object Sender) {
		MvModelUnit.TGridMd TmpGrid = GetNormalGrid();
		int NormalIndex;
		int EndlessRow = ChecklistMvEndless.Row - 1;
		// EndlessRow - 1 is the virtual index of the row above. For example, at endless row 3
		// (virtual index 2) the search starts at virtual index 1.
		string FirstGuid = GetFirstGuidInVirtualGridThatExistInNormalGrid(EndlessRow - 1);
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FirstGuid, "") != 0) {
			NormalIndex = GuidRowIndexInGrid(FirstGuid, TmpGrid) + 1;
			TmpGrid.InsertRow(NormalIndex);
		} else {
			TmpGrid.InsertRow(0);
			NormalIndex = 0;
		}
		GetVirtualGrid().InsertRow(EndlessRow);
		// A new question gets a fresh GUID and version 1 and has no template counterpart, so it is
		// bound with template index -1 and shows no template caption.
		MvUtilsUnit.TMvUtil.SetGridCell(TmpGrid, "id", NormalIndex + 1, AuditBasicUnit.TAuditBasic.CreateGUID(false));
		MvUtilsUnit.TMvUtil.SetGridCell(TmpGrid, "ver", NormalIndex + 1, "1");
		UpdateRowVirtualData(EndlessRow, NormalIndex, -1);
	}
	
	/// <summary>
	/// Switches a row between question and header. Rows found in the template are left alone, so
	/// only rows absent from the template can change type. The flag is flipped in the stored grid
	/// and the virtual row is rebound so the grid picks up the change.
	/// </summary>
	public void ToggleMenuButtonClick(object Sender) {
		if(ChecklistMvEndless.Row > 0) {
			int EndlessIndex = ChecklistMvEndless.Row - 1;
			MvModelUnit.TGridMd NormalGrid_ = GetNormalGrid();
			MvModelUnit.TGridMd TemplateGrid_ = GetTemplateGrid();
			MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
			string VirtGuidStr = VirtualGuidOnRow(ChecklistMvEndless.Row);
			if(!GuidExistsInGrid(VirtGuidStr, TemplateGrid_)) {
				int NormalIndex = GuidRowIndexInGrid(VirtGuidStr, NormalGrid_);
				bool IsMenu = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(NormalGrid_, "menu", NormalIndex + 1);
				MvUtilsUnit.TMvUtil.SetGridCell(NormalGrid_, "menu", NormalIndex + 1, !IsMenu);
				UpdateRowVirtualData(EndlessIndex, NormalIndex, -1);
			}
		}
	}
	
	/// <summary>
	/// Switching between all and selected questions rebuilds the virtual grid; focus moves to the
	/// grid first.
	/// </summary>
	public void ShowAllQuestionsRadioButtonClick(object Sender) {
		ChecklistMvEndless.SetFocus();
		ListTypeChanged();
	}		
	
	public void ShowSelectedQuestionsRadioButtonClick(object Sender) {
		ChecklistMvEndless.SetFocus();
		ListTypeChanged();
	}		
	
	/// <summary>
	/// A row may only be marked for the PM when its note has text. If the flag is set and the
	/// trimmed note is empty, the flag is cleared on the virtual cell and a warning is shown.
	/// </summary>
	public void ToPmColMvCheckBoxClick(object Sender) {
		int EndlessIndex = ChecklistMvEndless.Row - 1;
		if(EndlessIndex >= 0) {
			if((GetVirtualGrid().GetCell(FVirtualAddToPmIndex, EndlessIndex) as MvModelUnit.TBoolMd).Value && Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((GetVirtualGrid().GetCell(FVirtualCommentIndex, EndlessIndex) as MvModelUnit.TStrMd).Value), "") == 0) {
				(GetVirtualGrid().GetCell(FVirtualAddToPmIndex, EndlessIndex) as MvModelUnit.TBoolMd).Value = false;
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emkWarning, 3001, AuditBasicUnit.TAuditBasic.GetMsgText(61), "", "");
			}
		}
	}
	/// <summary>
	/// The row buttons depend on the row that was just clicked.
	/// </summary>
	public void ChecklistMvEndlessClick(object Sender) {
		UpdateButtons();
	}		
	
	/// <summary>
	/// Asks which reset to run. uaOk empties the virtual and stored grids and reloads the stored
	/// checklist from the template file. uaAllCb clears every answer, and uaAllNotes clears every
	/// note and PM flag. Whatever the answer, the grid is rebuilt afterwards.
	/// </summary>
	public void UpdateQuestionsBitBtnClick(object Sender) {
		MvModelUnit.TGridMd VirtualGrid_;
		string HelpKeyWord_ = null;
		UpdateAllegationsUnit.TAskResultUpdateAllegation AskResult = UpdateAllegationsUnit.TUpdateAllegations.AskUpdateAllegations(UpdateAllegationsUnit.TUpdateAllegations.AllegationsClassRef.Instance);
		if(AskResult == UpdateAllegationsUnit.TAskResultUpdateAllegation.uaOk) {
			VirtualGrid_ = GetVirtualGrid();
			VirtualGrid_.DeleteAllRows();
			VirtualGrid_ = GetNormalGrid();
			VirtualGrid_.DeleteAllRows();
			// The reload only runs when a sub-model or a file name is known. The two
			// IT-environment sub-models reload a grid at a fixed address in the company
			// description under a fixed template name, without touching form metadata. Other forms
			// get the default items and metadata loaded into the stored form model.
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") != 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "") != 0) {
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "evaluation-checklist") == 0) {
					VirtualGrid_ = MvUtilsUnit.TMvUtil.GetModelManager(FAppStorageUnit).GetModelWithAddress("/root/years[1]/company-description/it-environment/evaluation-checklist/checklist") as MvModelUnit.TGridMd;
					VirtualGrid_.DeleteAllRows();
					FFileName = "it-environment-evaluation";
					LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, VirtualGrid_);
				} else if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "observation-checklist") == 0) {
					VirtualGrid_ = MvUtilsUnit.TMvUtil.GetModelManager(FAppStorageUnit).GetModelWithAddress("/root/years[1]/company-description/it-environment/observation-checklist/checklist") as MvModelUnit.TGridMd;
					VirtualGrid_.DeleteAllRows();
					FFileName = "it-environment-observation";
					LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, VirtualGrid_);
				}
				else
					LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, GetNormalBaseMd(), null);
			}
		} else if(AskResult == UpdateAllegationsUnit.TAskResultUpdateAllegation.uaAllCb) {
			int RowIndex, LastIndex;
			VirtualGrid_ = GetNormalGrid();
			// Answers live in the stored grid's answer column; every row's cell is set to empty
			// text.
			MvModelUnit.TColMd StrModel = VirtualGrid_.FindModel("answer", false) as MvModelUnit.TColMd;
			LastIndex = VirtualGrid_.RowCount() - 1;
			for(RowIndex = 0; RowIndex <= LastIndex; RowIndex++) {
				((StrModel.get_Value(RowIndex)) as MvModelUnit.TStrMd).Value = "";
			}
		} else if(AskResult == UpdateAllegationsUnit.TAskResultUpdateAllegation.uaAllNotes) {
			int RowIndex, LastIndex;
			VirtualGrid_ = GetNormalGrid();
			// Notes and PM flags are cleared together, which keeps the rule that a row marked for
			// the PM has a note.
			MvModelUnit.TColMd StrModel = VirtualGrid_.FindModel("col-note", false) as MvModelUnit.TColMd;
			MvModelUnit.TColMd BoolModel = VirtualGrid_.FindModel("add-to-pm", false) as MvModelUnit.TColMd;
			LastIndex = VirtualGrid_.RowCount() - 1;
			for(RowIndex = 0; RowIndex <= LastIndex; RowIndex++) {
				((StrModel.get_Value(RowIndex)) as MvModelUnit.TStrMd).Value = "";
				((BoolModel.get_Value(RowIndex)) as MvModelUnit.TBoolMd).Value = false;
			}
		}
		ChecklistMvEndless.SetFocus();
		ListTypeChanged();
	}		
	
	public void ChecklistMvEndlessExit(object Sender) {
	}		
	
	/// <summary>
	/// Switches to another checklist template after a confirmation dialog. The new template is
	/// loaded only when its file name is non-empty and differs from the one stored in
	/// multiplechecklistfilename, and the chosen index is then saved in the settings. Declining
	/// puts back the index saved on drop-down.
	/// </summary>
	public void ChooseNewOldMvComboBoxChange(object Sender) {
		string NewXclName;
		if(FCurrentIndex != (Sender as MvModelViewControlsUnit.TStrMvComboBox).ItemIndex) {
			if(AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(AuditBasicUnit.TAuditBasic.GetMsgText(1364), Elrevia.Vcl.TMsgDlgType.mtConfirmation, new Elrevia.Vcl.TMsgDlgBtn[]{Elrevia.Vcl.TMsgDlgBtn.mbYes, Elrevia.Vcl.TMsgDlgBtn.mbNo}, 0) == Elrevia.Vcl.Units.Controls.mrYes) {
				NewXclName = (ChooseNewOldMvComboBox.Items.get_Objects(ChooseNewOldMvComboBox.ItemIndex) as TMultCheckItem).FXclName;
				//if checklist name is changed, then update checklist
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(NewXclName, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareStr((GetNormalBaseMd().FindModel("multiplechecklistfilename", false) as MvModelUnit.TStrMd).Value, NewXclName) != 0) {
					UpdateCheckListView(NewXclName, true);
					CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("CheckListSetting", "typedropBox", ChooseNewOldMvComboBox.ItemIndex, false);
				}
			} else {
				(Sender as MvModelViewControlsUnit.TStrMvComboBox).ItemIndex = FCurrentIndex;
			}
		}
	}		
	
	/// <summary>
	/// Remembers the index before the user picks, for ChooseNewOldMvComboBoxChange.
	/// </summary>
	public void ChooseNewOldMvComboBoxDropDown(object Sender) {
		FCurrentIndex = (Sender as MvModelViewControlsUnit.TStrMvComboBox).ItemIndex;
	}
	/// <summary>
	/// Applies the color scheme and shows or hides the panels. The note panel appears only on a
	/// non-header form without a sub-model that is not small documentation, and the conclusion
	/// panel whenever there is no sub-model.
	/// </summary>
	internal void InitVisual() {
		MvEndlessControlUnit.TMvEndless ChecklistMvEndless_ = ChecklistMvEndless;
		ChecklistMvEndless_.Color = ColorStyleUnit.TColorStyle.GetMainEndlessColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChecklistMvEndless_.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChecklistMvEndless_.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChecklistMvEndless_.ColorEvenRow = ColorStyleUnit.TColorStyle.GetEndlessEvenRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChecklistMvEndless_.ColorOddRow = ColorStyleUnit.TColorStyle.GetEndlessOddRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChecklistMvEndless_.FixedColor = ColorStyleUnit.TColorStyle.GetEndlessFixedColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ChooseNewOldMvComboBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		NoteMvMemo.Color = ColorStyleUnit.TColorStyle.GetMemoColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ConclusionMvMemo.Color = ColorStyleUnit.TColorStyle.GetMemoColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ListPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ButtonPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
		ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, ChecklistMvEndless);

		Note_Panel.Visible = (!FIsHeader && Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") == 0 && !FSmallDocumentation) ? true : false;
		Conclusion_Panel.Visible = Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") == 0;

		// SetCbCaption gets the three note checkboxes and then the three conclusion checkboxes in
		// the same order; the third box of each group is shown only when
		// GetShowThirdCBAddToModified returns true.
		CompDataUnit.TCompData.SetCbCaption(Print_DescriptionNote_to_PM_MvCheckBox, AddToLetterNoteMvCheckBox, AddToModifiedNoteMvCheckBox);
		AddToModifiedNoteMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
		CompDataUnit.TCompData.SetCbCaption(Print_Description_to_PM_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
		AddToModifiedMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();

	}		
	
	/// <summary>
	/// Sums the endless row heights from row 0 through row Rows, adds 38 and clamps the sum to
	/// Min..Max. For example, a sum of 180 gives 218, which becomes 250 with Min 250 and Max 350,
	/// while a sum of 400 gives 350.
	/// </summary>
	internal int InitGridHeight(MvModelUnit.TGridMd aGridMd, int DefaultH, int Max, int Min) {
		int RowIndex, LastIndex;
		int ResultHeight = 0;
		int AddHeight = 38;
		
		LastIndex = ChecklistMvEndless.Rows;
		for(RowIndex = 0; RowIndex <= LastIndex; RowIndex++) {
			ResultHeight += ChecklistMvEndless.get_RowHeights(RowIndex);
		}
		ResultHeight += AddHeight;
		if(ResultHeight > Max)
			return Max;
		else if(ResultHeight < Min)
			return Min;
		return ResultHeight;
	}		
	
	/// <summary>
	/// Parent of the stored checklist: FBaseModel itself, or its child named FFormSubModelName.
	/// </summary>
	internal MvModelUnit.ModelNode GetNormalBaseMd() {
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") == 0)
			return FBaseModel;
		else
			return FBaseModel.FindModel(FFormSubModelName, false);
	}		
	
	/// <summary>
	/// Each of the three grids is the child named checklist of its holder; the template and virtual
	/// holders sit in the temporary model, the stored one in the form model.
	/// </summary>
	internal MvModelUnit.TGridMd GetTemplateGrid() {
		return FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd;
	}		
	
	internal MvModelUnit.TGridMd GetNormalGrid() {
		return GetNormalBaseMd().FindModel("checklist", false) as MvModelUnit.TGridMd;
	}		
	
	internal MvModelUnit.TGridMd GetVirtualGrid() {
		return FTmpVirtualMd.FindModel("checklist", false) as MvModelUnit.TGridMd;
	}		
	
	/// <summary>
	/// Creates a checklist grid with id, ver, menu, caption, answer, col-note and add-to-pm columns
	/// and adds it under ParentModel when one is given. The virtual kind gets two extra columns,
	/// template-caption after caption and is-only-template at the end, so only the virtual grid
	/// holds both captions of a row.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	internal static MvModelUnit.TGridMd EstablishGridModels(CheckListFrameHost Self, MvModelUnit.ModelNode ParentModel, TCheckListType CheckListType) {
		MvModelUnit.TGridMd Result;
		
		Result = new MvModelUnit.TGridMd("checklist", "");
		Result.AddModel(new MvModelUnit.TColMd("id", new MvModelUnit.TStrMd("", "")), true);
		Result.AddModel(new MvModelUnit.TColMd("ver", new MvModelUnit.TStrMd("", "")), true);
		Result.AddModel(new MvModelUnit.TColMd("menu", new MvModelUnit.TBoolMd("", false, true)), true);
		Result.AddModel(new MvModelUnit.TColMd("caption", new MvModelUnit.TStrMd("", "")), true);
		if(CheckListType == TCheckListType.cltVirtualMixedModel)
			Result.AddModel(new MvModelUnit.TColMd("template-caption", new MvModelUnit.TStrMd("", "")), true);
		Result.AddModel(new MvModelUnit.TColMd("answer", new MvModelUnit.TStrMd("", "")), true);
		Result.AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("", "")), true);
		Result.AddModel(new MvModelUnit.TColMd("add-to-pm", new MvModelUnit.TBoolMd("", false, true)), true);
		if(CheckListType == TCheckListType.cltVirtualMixedModel)
			Result.AddModel(new MvModelUnit.TColMd("is-only-template", new MvModelUnit.TBoolMd("", false, true)), true);
		if(ParentModel != null)
			ParentModel.AddModel(Result, true);
		return Result;
	}		
	
	/// <summary>
	/// Rebuilds the virtual grid as a merge of the stored and template grids, walking both in order
	/// with one index each. Equal ids give a row bound to both grids. Otherwise the side whose id
	/// also occurs in the other grid waits, and the other side's row is emitted alone. For example,
	/// stored ids A, X, B and template ids A, B, C give A (both), X (stored), B (both), C
	/// (template).
	/// </summary>
	internal void GenerateVirtualRowsFromTemplateAndNormalModel() {
		int NormalIndex;
		int TemplateIndex;
		MvModelUnit.TGridMd NormalGrid_;
		MvModelUnit.TGridMd TemplateGrid_;
		int VirtualRowsCount;
		string TmpNormalId, TmpTemplateId;
		MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
		NormalGrid_ = GetNormalGrid();
		TemplateGrid_ = GetTemplateGrid();
		NormalIndex = 0;
		TemplateIndex = 0;
		// The virtual grid is rebuilt from scratch each time; VirtualRowsCount is the index of the
		// row just added.
		VirtualGrid_.DeleteAllRows();
		VirtualRowsCount = -1;
		while((NormalIndex < NormalGrid_.RowCount()) || (TemplateIndex < TemplateGrid_.RowCount())) {
			VirtualRowsCount += 1;
			VirtualGrid_.AddRow();
			// Once one grid is used up, the rest of the other is emitted alone.
			if(NormalIndex >= NormalGrid_.RowCount()) {
				UpdateRowVirtualData(VirtualRowsCount, -1, TemplateIndex);
				TemplateIndex += 1;
			} else if(TemplateIndex >= TemplateGrid_.RowCount()) {
				UpdateRowVirtualData(VirtualRowsCount, NormalIndex, -1);
				NormalIndex += 1;
			} else {
				TmpNormalId = ((((NormalGrid_.GetModel(FNormalIdIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex)) as MvModelUnit.TStrMd).Value;
				TmpTemplateId = ((((TemplateGrid_.GetModel(FTemplateIdIndex)) as MvModelUnit.TColMd).get_Value(TemplateIndex)) as MvModelUnit.TStrMd).Value;
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpNormalId, TmpTemplateId) == 0) {
					UpdateRowVirtualData(VirtualRowsCount, NormalIndex, TemplateIndex);
					NormalIndex += 1;
					TemplateIndex += 1;
				} else if(GuidExistsInGrid(TmpNormalId, TemplateGrid_)) {
					UpdateRowVirtualData(VirtualRowsCount, -1, TemplateIndex);
					TemplateIndex += 1;
				} else if(GuidExistsInGrid(TmpTemplateId, NormalGrid_)) {
					UpdateRowVirtualData(VirtualRowsCount, NormalIndex, -1);
					NormalIndex += 1;
				} else {
					//not exists, so add 1 to normal index
					UpdateRowVirtualData(VirtualRowsCount, NormalIndex, -1);
					NormalIndex += 1;
				}
			}
		} 
		// All-questions layout. The two caption columns share the grid width minus a vertical
		// scrollbar, the answer and note columns get width 0, and only the template caption editor
		// stays enabled. For example, a width of 600 and a 17-pixel scrollbar give 583 / 2 - 2 =
		// 289 per column.
		int HalfWidth = (ChecklistMvEndless.Width - Elrevia.Vcl.Units.Windows.GetSystemMetrics(Elrevia.Vcl.Units.Windows.SM_CYVSCROLL)) / 2 - 2;
		ChecklistMvEndless.Columns.get_List(0).Width = HalfWidth;
		ChecklistMvEndless.Columns.get_List(1).Width = HalfWidth;
		ChecklistMvEndless.Columns.get_List(2).Width = 0;
		ChecklistMvEndless.Columns.get_List(3).Width = 0;
		ChecklistMvEndless.Columns.get_List(4).Width = 0;
		ChecklistMvEndless.Columns.get_List(5).Width = 0;
		ChecklistMvEndless.Columns.get_List(6).Width = 0;
		TemplateCaption_MvMemo.Enabled = true;
		YesMvCheckBox.Enabled = false;
		NoMvCheckBox.Enabled = false;
		NotApplicableMvCheckBox.Enabled = false;
		Note_MvMemo.Enabled = false;
		ToPmColMvCheckBox.Enabled = false;
	}		
	
	/// <summary>
	/// Selected-questions layout: one virtual row per stored row, bound at the same index with no
	/// template row, so is-only-template is true for none of them. Column 0 gets 300 pixels scaled
	/// by FScaleRatio (450 at 1.5), column 1 is hidden, and the answer, note and PM columns get
	/// their design widths scaled the same way.
	/// </summary>
	internal void GenerateVirtualRowsFromNormalModel() {
		int NormalIndex, NormalLastIndex;
		MvModelUnit.TGridMd NormalGrid_;
		MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
		NormalGrid_ = GetNormalGrid();
		VirtualGrid_.DeleteAllRows();
		NormalLastIndex = NormalGrid_.RowCount() - 1;
		for(NormalIndex = 0; NormalIndex <= NormalLastIndex; NormalIndex++) {
			VirtualGrid_.AddRow();
			UpdateRowVirtualData(NormalIndex, NormalIndex, -1);
		}
		ChecklistMvEndless.Columns.get_List(0).Width = (int)System.Math.Round(FScaleRatio * 300);
		ChecklistMvEndless.Columns.get_List(1).Width = 0;
		ChecklistMvEndless.Columns.get_List(2).Width = (int)System.Math.Round(FScaleRatio * FYesWidth);
		ChecklistMvEndless.Columns.get_List(3).Width = (int)System.Math.Round(FScaleRatio * FNoWidth);
		ChecklistMvEndless.Columns.get_List(4).Width = (int)System.Math.Round(FScaleRatio * FNaWidth);
		ChecklistMvEndless.Columns.get_List(5).Width = (int)System.Math.Round(FScaleRatio * FNoteWidth);
		ChecklistMvEndless.Columns.get_List(6).Width = (int)System.Math.Round(FScaleRatio * FToPmWidth);
		TemplateCaption_MvMemo.Enabled = false;
		YesMvCheckBox.Enabled = true;
		NoMvCheckBox.Enabled = true;
		NotApplicableMvCheckBox.Enabled = true;
		Note_MvMemo.Enabled = true;
		ToPmColMvCheckBox.Enabled = true;
		// Adjusts the grid width to the width of the note memo after the new column widths are
		// set.
		ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, ChecklistMvEndless, NoteMvMemo.Width, 0);
	}		
	
	/// <summary>
	/// Rebuilds the virtual grid for the checked radio button, then reconnects the grid and updates
	/// the buttons. With neither button checked, the virtual grid keeps its rows but is still
	/// refreshed.
	/// </summary>
	internal void ListTypeChanged() {
		if(ShowAllQuestionsRadioButton.Checked) {
			GenerateVirtualRowsFromTemplateAndNormalModel();
		} else if(ShowSelectedQuestionsRadioButton.Checked) {
			GenerateVirtualRowsFromNormalModel();
		}
		RefreshGrid();
		UpdateButtons();
	}		
	
	/// <summary>
	/// Reconnecting to the temporary view makes the control read the rebuilt virtual grid; moving
	/// Col to 1 and back leaves the cursor in column 0.
	/// </summary>
	internal void RefreshGrid() {
		ChecklistMvEndless.ReconnectToView(FTmpView);
		ChecklistMvEndless.Col = 1;
		ChecklistMvEndless.Col = 0;
	}		
	
	/// <summary>
	/// Header flag of the virtual row at this endless row; row 0 or below never counts as a header.
	/// </summary>
	internal bool IsMenu(int EndlessRow) {
		int Result;
		if((EndlessRow <= 0) || !MvUtilsUnit.TMvUtil.GetGridCellBoolValue(GetVirtualGrid(), "menu", EndlessRow))
			Result = 0;
		else
			Result = 1;
		return Result != 0;
	}		
	
	/// <summary>
	/// Linear scan of the id column for an equal value; an empty Guid matches any row whose id is
	/// empty.
	/// </summary>
	internal bool GuidExistsInGrid(string Guid, MvModelUnit.TGridMd GridMd) {
		int RowIndex;
		bool Result = false;
		int ModelIndex = GridMd.FindIndex("id");
		for(RowIndex = 0; RowIndex <= GridMd.RowCount() - 1; RowIndex++) {
			if(Elrevia.Vcl.Units.SysUtils.CompareStr((((GridMd.GetModel(ModelIndex)) as MvModelUnit.TColMd).get_Value(RowIndex) as MvModelUnit.TStrMd).Value, Guid) == 0) {
				Result = true;
				break;
			}
		} 
		return Result;
	}		
	
	/// <summary>
	/// Same scan as GuidExistsInGrid, but returns the 0-based grid index of the first match, or -1.
	/// </summary>
	internal int GuidRowIndexInGrid(string Guid, MvModelUnit.TGridMd GridMd) {
		int RowIndex;
		int Result = -1;
		int ModelIndex = GridMd.FindIndex("id");
		for(RowIndex = 0; RowIndex <= GridMd.RowCount() - 1; RowIndex++) {
			if(Elrevia.Vcl.Units.SysUtils.CompareStr((((GridMd.GetModel(ModelIndex)) as MvModelUnit.TColMd).get_Value(RowIndex) as MvModelUnit.TStrMd).Value, Guid) == 0) {
				Result = RowIndex;
				break;
			}
		} 
		return Result;
	}		
	
	/// <summary>
	/// Id of the virtual row shown at an endless row; row 0 or below gives an empty string.
	/// </summary>
	internal string VirtualGuidOnRow(int EndlessRow) {
		string Result = "";
		if(EndlessRow > 0) Result = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetVirtualGrid(), "id", EndlessRow);
		return Result;
	}		
	
	/// <summary>
	/// False only when the stored caption and the template caption are both non-empty and differ;
	/// if either side is empty, no difference is reported.
	/// </summary>
	internal bool NoTextOrSameText(int Row) {
		string Caption1 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetVirtualGrid(), "caption", Row);
		string Caption2 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GetVirtualGrid(), "template-caption", Row);
		int Result;
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(Caption1, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareStr(Caption2, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareStr(Caption1, Caption2) != 0)
			Result = 0;
		else
			Result = 1;
		return Result != 0;
	}		
	
	/// <summary>
	/// Walks the virtual grid upward from index LastRowIndex to 0 and returns the first id that is
	/// also in the stored grid. It returns empty when none is found or LastRowIndex is negative.
	/// VirtualGuidOnRow expects endless numbering, hence RowIndex + 1.
	/// </summary>
	internal string GetFirstGuidInVirtualGridThatExistInNormalGrid(int LastRowIndex) {
		int RowIndex;
		string Result = "";
		RowIndex = LastRowIndex;
		if(RowIndex >= 0) {
			do {
				string TmpGuidStr = VirtualGuidOnRow(RowIndex + 1);
				if(GuidExistsInGrid(TmpGuidStr, GetNormalGrid())) {
					Result = TmpGuidStr;
					break;
				}
				RowIndex -= 1;
			} while (RowIndex != -1);
		} 
		return Result;
	}		
	
	/// <summary>
	/// Reads each named column's position in the three grids. It must run after all three grids
	/// exist and before any merge or UpdateRowVirtualData call, since those use the positions. When
	/// the active storage language is NOR, a missing ver or add-to-pm column in the stored grid, or
	/// a missing add-to-pm in the template grid, gives position 1 instead of -1.
	/// </summary>
	internal void InitGridIndexes() {
		MvModelUnit.TGridMd VirtualGrid_;
		MvModelUnit.TGridMd NormalGrid_ = GetNormalGrid();
		MvModelUnit.TGridMd TemplateGrid = GetTemplateGrid();
		VirtualGrid_ = GetVirtualGrid();
		FNormalIdIndex = NormalGrid_.FindIndex("id");
		if(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR")) 
			if(NormalGrid_.FindIndex("ver") == -1)
				FNormalVerIndex = 1;
			else
				FNormalVerIndex = NormalGrid_.FindIndex("ver");
		else
			FNormalVerIndex = NormalGrid_.FindIndex("ver");
		FNormalIsMenuIndex = NormalGrid_.FindIndex("menu");
		FNormalCaptionIndex = NormalGrid_.FindIndex("caption");
		FNormalAnswerIndex = NormalGrid_.FindIndex("answer");
		FNormalCommentIndex = NormalGrid_.FindIndex("col-note");
		if(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR")) 
			if(NormalGrid_.FindIndex("add-to-pm") == -1)
				FNormalAddToPmIndex = 1;
			else
				FNormalAddToPmIndex = NormalGrid_.FindIndex("add-to-pm");
		else
			FNormalAddToPmIndex = NormalGrid_.FindIndex("add-to-pm");
		FTemplateIdIndex = TemplateGrid.FindIndex("id");
		FTemplateVerIndex = TemplateGrid.FindIndex("ver");
		FTemplateIsMenuIndex = TemplateGrid.FindIndex("menu");
		FTemplateCaptionIndex = TemplateGrid.FindIndex("caption");
		FTemplateAnswerIndex = TemplateGrid.FindIndex("answer");
		FTemplateCommentIndex = TemplateGrid.FindIndex("col-note");
		if(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR")) 
			if(TemplateGrid.FindIndex("add-to-pm") == -1)
				FTemplateAddToPmIndex = 1;
			else
				FTemplateAddToPmIndex = TemplateGrid.FindIndex("add-to-pm");
		else
			FTemplateAddToPmIndex = TemplateGrid.FindIndex("add-to-pm");
		FVirtualIdIndex = VirtualGrid_.FindIndex("id");
		FVirtualVerIndex = VirtualGrid_.FindIndex("ver");
		FVirtualIsMenuIndex = VirtualGrid_.FindIndex("menu");
		FVirtualCaptionIndex = VirtualGrid_.FindIndex("caption");
		FVirtualTemplateCaptionIndex = VirtualGrid_.FindIndex("template-caption");
		FVirtualAnswerIndex = VirtualGrid_.FindIndex("answer");
		FVirtualCommentIndex = VirtualGrid_.FindIndex("col-note");
		FVirtualAddToPmIndex = VirtualGrid_.FindIndex("add-to-pm");
		FVirtualIsOnlyTemplateIndex = VirtualGrid_.FindIndex("is-only-template");
	}		
	
	/// <summary>
	/// Binds one virtual row to a stored row, a template row or both; pass -1 for a missing side,
	/// and at least one index must be valid. Each virtual cell keeps its source cell in VirtualData
	/// and gets get and set handlers that forward to it, so edits in the grid land in the stored
	/// grid. Id, version and header flag fall back to the template when there is no stored row.
	/// Caption, answer, note and PM flag are left unbound then, so they read empty and ignore
	/// writes.
	/// </summary>
	internal void UpdateRowVirtualData(int VirtualIndex, int NormalIndex, int TemplateIndex) {
		MvModelUnit.TGridMd VirtualGrid_;
		MvModelUnit.TGridMd NormalGrid_ = GetNormalGrid();
		MvModelUnit.TStrMd IdStrModel;
		MvModelUnit.TGridMd TemplateGrid = GetTemplateGrid();
		MvModelUnit.TStrMd VerStrModel;
		VirtualGrid_ = GetVirtualGrid();
		// Cells of the virtual row are reached by the cached column positions, so InitGridIndexes
		// must already have run.
		IdStrModel = (((VirtualGrid_.GetModel(FVirtualIdIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd);
		if(NormalIndex >= 0)
			IdStrModel.VirtualData = ((NormalGrid_.GetModel(FNormalIdIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
		else
			IdStrModel.VirtualData = ((TemplateGrid.GetModel(FTemplateIdIndex)) as MvModelUnit.TColMd).get_Value(TemplateIndex);
		IdStrModel.OnVirtualGetData = GetIdCol;
		IdStrModel.OnVirtualSetData = SetIdCol;
		VerStrModel = (((VirtualGrid_.GetModel(FVirtualVerIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd);
		if(NormalIndex >= 0)
			VerStrModel.VirtualData = ((NormalGrid_.GetModel(FNormalVerIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
		else
			VerStrModel.VirtualData = ((TemplateGrid.GetModel(FTemplateVerIndex)) as MvModelUnit.TColMd).get_Value(TemplateIndex);
		VerStrModel.OnVirtualGetData = GetVersionCol;
		VerStrModel.OnVirtualSetData = SetVersionCol;
		{
			MvModelUnit.TBoolMd with_1 = ((VirtualGrid_.GetModel(FVirtualIsMenuIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TBoolMd;
			if(NormalIndex >= 0)
				with_1.VirtualData =  (( NormalGrid_.GetModel(FNormalIsMenuIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
			else
				with_1.VirtualData =  (( TemplateGrid.GetModel(FTemplateIsMenuIndex)) as MvModelUnit.TColMd).get_Value(TemplateIndex);
			with_1.OnVirtualGetData = GetIsMenuCol;
			with_1.OnVirtualSetData = SetIsMenuCol;
		}
		{
			MvModelUnit.TStrMd with_2 = ((VirtualGrid_.GetModel(FVirtualCaptionIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd;
			if(NormalIndex >= 0)
				with_2.VirtualData =  (( NormalGrid_.GetModel(FNormalCaptionIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
			else
				with_2.VirtualData = null;
			with_2.OnVirtualGetData = GetCaptionCol;
			with_2.OnVirtualSetData = SetCaptionCol;
		}
		{
			// The template caption is bound whenever a template row exists, regardless of the
			// stored row.
			MvModelUnit.TStrMd with_3 = ((VirtualGrid_.GetModel(FVirtualTemplateCaptionIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd;
			if(TemplateIndex >= 0)
				with_3.VirtualData =  (( TemplateGrid.GetModel(FTemplateCaptionIndex)) as MvModelUnit.TColMd).get_Value(TemplateIndex);
			else
				with_3.VirtualData = null;
			with_3.OnVirtualGetData = GetTemplateCaptionCol;
			with_3.OnVirtualSetData = SetTemplateCaptionCol;
		}
		{
			MvModelUnit.TStrMd with_4 = ((VirtualGrid_.GetModel(FVirtualAnswerIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd;
			if(NormalIndex >= 0)
				with_4.VirtualData =  (( NormalGrid_.GetModel(FNormalAnswerIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
			else
				with_4.VirtualData = null;
			with_4.OnVirtualGetData = GetAnswerCol;
			with_4.OnVirtualSetData = SetAnswerCol;
		}
		{
			MvModelUnit.TStrMd with_5 = ((VirtualGrid_.GetModel(FVirtualCommentIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TStrMd;
			if(NormalIndex >= 0)
				with_5.VirtualData =  (( NormalGrid_.GetModel(FNormalCommentIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
			else
				with_5.VirtualData = null;
			with_5.OnVirtualGetData = GetCommentCol;
			with_5.OnVirtualSetData = SetCommentCol;
		}
		{
			MvModelUnit.TBoolMd with_6 = ((VirtualGrid_.GetModel(FVirtualAddToPmIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TBoolMd;
			if(NormalIndex >= 0)
				with_6.VirtualData =  (( NormalGrid_.GetModel(FNormalAddToPmIndex)) as MvModelUnit.TColMd).get_Value(NormalIndex);
			else
				with_6.VirtualData = null;
			with_6.OnVirtualGetData = GetToPmCol;
			with_6.OnVirtualSetData = SetToPmCol;
		}
		(((VirtualGrid_.GetModel(FVirtualIsOnlyTemplateIndex)) as MvModelUnit.TColMd).get_Value(VirtualIndex) as MvModelUnit.TBoolMd).Value = NormalIndex == -1;
	}		
	
	/// <summary>
	/// The getters and setters below share one rule: forward to the bound cell, read empty text or
	/// false when the cell is unbound, and drop writes to an unbound cell.
	/// </summary>
	internal string GetIdCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	internal void SetIdCol(MvModelUnit.TStrMd Md, string Value) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TStrMd).Value = Value;
	}		
	
	internal string GetVersionCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	internal void SetVersionCol(MvModelUnit.TStrMd Md, string Value) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TStrMd).Value = Value;
	}		
	
	internal bool GetIsMenuCol(MvModelUnit.TBoolMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TBoolMd).Value;
		else
			return false;
	}		
	
	internal void SetIsMenuCol(MvModelUnit.TBoolMd Md, bool Value, Elrevia.Vcl.TCheckBoxState State) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TBoolMd).Value = Value;
	}		
	
	internal string GetCaptionCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	internal void SetCaptionCol(MvModelUnit.TStrMd Md, string Value) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TStrMd).Value = Value;
	}		
	
	internal string GetTemplateCaptionCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	/// <summary>
	/// Writes are dropped, so template captions cannot be changed through the grid.
	/// </summary>
	internal void SetTemplateCaptionCol(MvModelUnit.TStrMd Md, string Value) {
		//not posible to set the template value
	}		
	
	internal string GetAnswerCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	internal void SetAnswerCol(MvModelUnit.TStrMd Md, string Value) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TStrMd).Value = Value;
	}		
	
	internal string GetCommentCol(MvModelUnit.TStrMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TStrMd).Value;
		else
			return "";
	}		
	
	internal void SetCommentCol(MvModelUnit.TStrMd Md, string Value) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TStrMd).Value = Value;
	}		
	
	internal bool GetToPmCol(MvModelUnit.TBoolMd Md) {
		if((Md != null) && Md.VirtualData != null)
			return ((Md.VirtualData) as MvModelUnit.TBoolMd).Value;
		else
			return false;
	}		
	
	internal void SetToPmCol(MvModelUnit.TBoolMd Md, bool Value, Elrevia.Vcl.TCheckBoxState State) {
		if((Md != null) && Md.VirtualData != null)
			((Md.VirtualData) as MvModelUnit.TBoolMd).Value = Value;
	}		
	
	/// <summary>
	/// Recomputes the row buttons unless the frame is locked. Update-from-template is enabled only
	/// on a row present in the template, and delete only on a row present in the stored grid. The
	/// update-questions button appears only in the selected view, on the same line as the new-line
	/// button, and update-from-template only in the all view.
	/// </summary>
	internal void UpdateButtons() {
		if(!Locked()) {
			int EndlessRow;
			int NormalIndex = -1;
			int TemplateIndex = -1;
			EndlessRow = ChecklistMvEndless.Row;
			// Endless row 0 yields an empty id, so both indexes stay -1 unless some row has an
			// empty id.
			if(EndlessRow >= 0) {
				MvModelUnit.TGridMd NormalGrid_;
				string VirtualGuid = VirtualGuidOnRow(EndlessRow);
				NormalGrid_ = GetNormalGrid();
				MvModelUnit.TGridMd TemplateGrid_ = GetTemplateGrid();
				MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
				NormalIndex = GuidRowIndexInGrid(VirtualGuid, NormalGrid_);
				TemplateIndex = GuidRowIndexInGrid(VirtualGuid, TemplateGrid_);
			}
			UpdateQuestionsBitBtn.Top = NewLineLastButton.Top;
			UpdateQuestionsBitBtn.Visible = ShowSelectedQuestionsRadioButton.Checked ? true : false;
			UpdateFromTemplateButton.Enabled = ((EndlessRow < 0) || (TemplateIndex < 0)) ? false : true;
			UpdateFromTemplateButton.Visible = ShowAllQuestionsRadioButton.Checked ? true : false;
			DeleteLineButton.Enabled = ((EndlessRow < 0) || (NormalIndex < 0)) ? false : true;
		}
	}		
	
	/// <summary>
	/// Turns the clicked label's caption into a form id through jumplabel-list, finds that form in
	/// the navigation tree of the active storage unit and queues a command with the form's address.
	/// Nothing happens without a storage unit or a matching form.
	/// </summary>
	internal void JumpMvLinkLabelClick_Generated(object Sender) {
		string FormIdStr = GetJumpFormId(this, (Sender as MvModelViewControlsUnit.TMvLinkLabel).Caption);
		AuditStorageUnit.TAuditStorageUnit StorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
		if(StorageUnit != null) {
			MvNavigationTreeUnit.TMvFormItemMd FormItem = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm(StorageUnit.GetTreeModel(false), FormIdStr);
			if(FormItem != null)
				AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("ExecuteItemMdCommand", FormItem.GetAddress().GetAsString());
		}
	}		
	
	/// <summary>
	/// Creates one link label for each jumplabel-list entry with a non-empty caption and sizes the
	/// panel to 30 pixels per label plus 20, so 3 labels give 110. Returns true only when at least
	/// one label was created; Init uses that as the panel's visibility.
	/// </summary>
	internal bool CreateJumpLabels() {
		MvModelViewControlsUnit.TMvLinkLabel Label_;
		MvModelUnit.ModelNode TmpModel;
		int ModelIndex;
		bool Result = false;
		MvModelUnit.ModelNode LabelListModel = FBaseModel.GetModelWithAddress("jumplabel-list");
		if(LabelListModel != null) {
			int LabelCount = 0;
			int LastModelIndex;
			LastModelIndex = LabelListModel.ModelCount() - 1;
			for(ModelIndex = 0; ModelIndex <= LastModelIndex; ModelIndex++) {
				TmpModel = LabelListModel.GetModel(ModelIndex);
				string TmpJumpLabelCaption = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jumplabel-caption");
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpJumpLabelCaption, "") != 0) {
					Label_ = new MvModelViewControlsUnit.TMvLinkLabel(Jump_GridPanel);
					Label_.Parent = Jump_GridPanel;
					Label_.Caption = TmpJumpLabelCaption;
					Label_.Hint = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jumplabel-hint");
					Label_.OnClick = JumpMvLinkLabelClick_Generated;
					Label_.ActiveFont.Height = -11;
					Label_.ActiveFont.Color = (Elrevia.Vcl.TColor)0xFF0000;
					Label_.InActiveFont.Height = -11;
					Label_.InActiveFont.Color = (Elrevia.Vcl.TColor)0xFF0000;
					Label_.InActiveFont.Style = Elrevia.Vcl.TFontStyles.fsBold;
					Label_.ActiveFont.Style = Elrevia.Vcl.TFontStyles.fsBold | Elrevia.Vcl.TFontStyles.fsUnderline;
					// Top is set from the label count, but alLeft alignment inside the grid panel
					// decides the final position.
					Label_.Top = (LabelCount * 10) + 10;
					Label_.Left = 16;
					Label_.Align = Elrevia.Vcl.TAlign.alLeft;
					Jump_GridPanel.ControlCollection.AddControl(Label_, -1, -1);
					LabelCount += 1;
					Result = true;
				}
			} 
			JumpLink_Panel.Height = (LabelCount * 30) + 20;
		}
		return Result;
	}		
	
	/// <summary>
	/// Opens the label's hint text as the link target; an empty hint does nothing.
	/// </summary>
	internal void JumpHTTPMvLinkLabelClick_Generated(object Sender) {
		if(Elrevia.Vcl.Units.SysUtils.CompareStr((Sender as MvModelViewControlsUnit.TMvLinkLabel).Hint, "") != 0) AuditBasicUnit.TAuditBasic.HTMLBrowserLauncher((Sender as MvModelViewControlsUnit.TMvLinkLabel).Hint);
	}		
	
	/// <summary>
	/// Same steps as CreateJumpLabels for jump-http-label-list; each label's hint holds the text
	/// its click opens.
	/// </summary>
	internal bool CreateJumpHTTPLabels() {
		MvModelViewControlsUnit.TMvLinkLabel Label_;
		MvModelUnit.ModelNode TmpModel;
		int ModelIndex;
		bool Result = false;
		MvModelUnit.ModelNode LabelListModel = FBaseModel.GetModelWithAddress("jump-http-label-list");
		if(LabelListModel != null) {
			int LabelCount = 0;
			int LastModelIndex;
			LastModelIndex = LabelListModel.ModelCount() - 1;
			for(ModelIndex = 0; ModelIndex <= LastModelIndex; ModelIndex++) {
				TmpModel = LabelListModel.GetModel(ModelIndex);
				string TmpJumpLabelCaption = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jump-http-label-caption");
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpJumpLabelCaption, "") != 0) {
					Label_ = new MvModelViewControlsUnit.TMvLinkLabel(JumpHTTP_GridPanel);
					Label_.Parent = JumpHTTP_GridPanel;
					Label_.Caption = TmpJumpLabelCaption;
					Label_.Hint = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jump-http-label-hint");
					Label_.OnClick = JumpHTTPMvLinkLabelClick_Generated;
					Label_.ActiveFont.Height = -11;
					Label_.ActiveFont.Color = (Elrevia.Vcl.TColor)0xFF0000;
					Label_.InActiveFont.Height = -11;
					Label_.InActiveFont.Color = (Elrevia.Vcl.TColor)0xFF0000;
					Label_.InActiveFont.Style = Elrevia.Vcl.TFontStyles.fsBold;
					Label_.ActiveFont.Style = Elrevia.Vcl.TFontStyles.fsBold | Elrevia.Vcl.TFontStyles.fsUnderline;
					Label_.Top = (LabelCount * 10) + 10;
					Label_.Left = 16;
					Label_.Align = Elrevia.Vcl.TAlign.alLeft;
					JumpHTTP_GridPanel.ControlCollection.AddControl(Label_, -1, -1);
					LabelCount += 1;
					Result = true;
				}
			} 
			JumpHTTPLink_Panel.Height = (LabelCount * 30) + 20;
		}
		return Result;
	}		
	
	/// <summary>
	/// Fills the template chooser from multichecklist-list, each item carrying its caption,
	/// template file name and default flag. It then selects the item that matches the stored
	/// multiplechecklistfilename. Returns true when the list has any entry, and Init shows the
	/// chooser only then.
	/// </summary>
	internal bool CreateMultipleChecklist() {
		MvModelUnit.ModelNode TmpModel;
		TMultCheckItem TmpMultCheckItem = default;
		bool TmpItemSelected;
		int TmpSelectedIndex = default;
		int ModelIndex;
		string TmpItemCaption;
		string TmpOpenFileName;
		bool Result = false;
		MvModelUnit.ModelNode MultiCheckListModel = FBaseModel.GetModelWithAddress("multichecklist-list");
		if(MultiCheckListModel != null) {
			// The chooser is refilled from scratch, so calling this again does not duplicate
			// items.
			ChooseNewOldMvComboBox.Clear();
			int LastModelIndex;
			LastModelIndex = MultiCheckListModel.ModelCount() - 1;
			for(ModelIndex = 0; ModelIndex <= LastModelIndex; ModelIndex++) {
				TmpModel = MultiCheckListModel.GetModel(ModelIndex);
				TmpItemSelected = MvUtilsUnit.TMvUtil.GetBoolModelValue(TmpModel, "item-selected");
				if(TmpItemSelected) TmpSelectedIndex = ModelIndex;
				TmpItemCaption = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "item-caption");
				TmpOpenFileName = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "xcl-name");
				TmpMultCheckItem = new TMultCheckItem(TmpItemCaption, TmpOpenFileName, TmpItemSelected);
				ChooseNewOldMvComboBox.Items.AddObject(TmpMultCheckItem.Caption, TmpMultCheckItem);
			} 
			if(MultiCheckListModel.ModelCount() > 0) {
				// With no match, FindMultiComboboxIndex returns -1, which leaves no item selected.
				ChooseNewOldMvComboBox.ItemIndex = FindMultiComboboxIndex((FBaseModel.FindModel("multiplechecklistfilename", false) as MvModelUnit.TStrMd).Value);
				Result = true;
			}
		}
		return Result;
	}		
	
	/// <summary>
	/// Index of the item whose template name equals XclFileName ignoring case; when XclFileName is
	/// empty, the first item marked as default. Returns -1 if neither is found.
	/// </summary>
	internal int FindMultiComboboxIndex(string XclFileName) {
		int ModelIndex;
		int Result = -1;
		if(ChooseNewOldMvComboBox != null) {
			for(ModelIndex = 0; ModelIndex <= ChooseNewOldMvComboBox.Items.Count - 1; ModelIndex++) {
				//check if any item has the same XclName we search for
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(XclFileName, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase((ChooseNewOldMvComboBox.Items.get_Objects(ModelIndex) as TMultCheckItem).FXclName), Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(XclFileName)) == 0) {
					Result = ModelIndex;
					break;
				}
				//or check if the XclName we search for is empty and the item is default selected
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(XclFileName, "") == 0 && (ChooseNewOldMvComboBox.Items.get_Objects(ModelIndex) as TMultCheckItem).FDefaultSelected) {
					Result = ModelIndex;
					break;
				}
			} 
		}
		return Result;
	}		
	
	/// <summary>
	/// The frame counts as locked whenever NewLineLastButton is disabled; cell editing and button
	/// updates both check this.
	/// </summary>
	internal bool Locked() {
		return !(NewLineLastButton.Enabled);
	}		
	
	/// <summary>
	/// Copies data from older form models into the generic checklist model during conversion. Most
	/// text fields are copied only into empty destinations, conclusion fields are skipped when
	/// FromYearConvert is set, and grid notes are matched by trimmed caption. Init sets FFileName
	/// to the same form id just before the call, so FileName and FFileName agree.
	/// </summary>
	internal void ConvertOldCheckLists(string FileName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) {
		MvModelUnit.TStrMd SrcStrField;
		MvModelUnit.TStrMd DestStrField;
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FileName, "Incomming balance") == 0) {
			GenericCheckListDocumentUnit.TGenericCheckListModel GenModel = GenericCheckListDocumentUnit.TGenericCheckListModel.GetCheckListModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", "Incomming balance");
			MvIncommingBalanceUnit.TMvIncommingBalanceModel Model = MvIncommingBalanceUnit.TMvIncommingBalanceModel.GetIncommingModel(MvIncommingBalanceUnit.TMvIncommingBalanceModel.IncommingModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", "Incomming balance");
			if(Model != null) {
				SrcStrField = Model.GetModelWithAddress("descriptiontext-memo") as MvModelUnit.TStrMd;
				DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
				// Unlike the other copies, this note is written even when the destination already
				// has text.
				if(SrcStrField != null) DestStrField.Value = SrcStrField.Value;
				if(!AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert) {
					SrcStrField = Model.GetModelWithAddress("conclusion-memo") as MvModelUnit.TStrMd;
					DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
					if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
					SrcStrField = Model.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
					DestStrField = GenModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
					if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
				}
			}
		}
		// Only the note is taken over here, and only into an empty destination.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FileName, "AnalyseIndependent 9") == 0) {
			GenericCheckListDocumentUnit.TGenericCheckListModel GenModel = GenericCheckListDocumentUnit.TGenericCheckListModel.GetCheckListModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", "data-evaluation");
			MvDescriptionListUnit.TMvDescriptionListModel Model = MvDescriptionListUnit.TMvDescriptionListModel.GetDescriptionListModel(MvDescriptionListUnit.TMvDescriptionListModel.DescriptionListKind.Instance, FAppStorageUnit, "/root/years[1]/", "AnalyseIndependent 9");
			if(Model != null) {
				SrcStrField = Model.GetModelWithAddress("notetext-memo") as MvModelUnit.TStrMd;
				DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
				if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
			}
		}
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FileName, "") != 0) {
			// For data-evaluation, the conclusion is filled from FromOldEngagementLetter when that
			// text exists and the conclusion is still empty.
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(FileName, "data-evaluation") == 0) {
				GenericCheckListDocumentUnit.TGenericCheckListModel GenModel = GenericCheckListDocumentUnit.TGenericCheckListModel.GetCheckListModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
				DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(AuditBasicUnit.Units.AuditBasicUnit.FromOldEngagementLetter, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = AuditBasicUnit.Units.AuditBasicUnit.FromOldEngagementLetter;
			} else {
				GenericCheckListDocumentUnit.TGenericCheckListModel GenModel = GenericCheckListDocumentUnit.TGenericCheckListModel.GetCheckListModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
				// The form's item id selects the source model: seven listed ids read an assessment
				// model, two further ids a review-of-accounts model, the reviewing-audit-summery
				// form an evaluation model, and any other form a closing-audit model.
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{BDF32ABE-249C-4F91-9408-7025FE970B72}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{93CF30F4-960D-4C21-B60E-F4877AA9F4D6}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{D9C40206-619A-459A-97BF-635E64591352}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{6B9F2B13-078A-4BB2-B65A-D0CD7DA2F70B}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{FF23174C-3F32-4281-A72A-E76EC705FF5A}") == 0) {
					//handle the assessment forms
					DestStrField = null;
					MvAssessmentUnit.TMvAssessmentModel AssessmentModel;
					// The assesm-head form reads its source model under the name head, and its
					// source grid is named checklisten instead of checklist.
					if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "assesm-head") == 0)
						AssessmentModel = MvAssessmentUnit.TMvAssessmentModel.GetAssessmentModel(MvAssessmentUnit.TMvAssessmentModel.AssessmentKind.Instance, FAppStorageUnit, "/root/years[1]/", "head");
					else
						AssessmentModel = MvAssessmentUnit.TMvAssessmentModel.GetAssessmentModel(MvAssessmentUnit.TMvAssessmentModel.AssessmentKind.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
					if(AssessmentModel != null) {
						// The old description text fills the conclusion first; the old conclusion
						// then only reaches it if the description was missing or empty.
						SrcStrField = AssessmentModel.GetModelWithAddress("descriptiontext-memo") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						if(!AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert) {
							SrcStrField = AssessmentModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
							SrcStrField = AssessmentModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						}
						SrcStrField = AssessmentModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						MvModelUnit.TGridMd SrcGridField;
						MvModelUnit.TGridMd DestGridField;
						if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "assesm-head") == 0) {
							SrcGridField = AssessmentModel.GetModelWithAddress("checklisten") as MvModelUnit.TGridMd;
							DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						} else {
							SrcGridField = AssessmentModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
							DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						}
						// For every destination row, each source row with the same trimmed caption
						// offers its trimmed note. The note is copied only while the destination
						// note is still empty, so the first matching source row that has a note
						// wins.
						if(SrcGridField != null) {
							int DestLastIndex = DestGridField.RowCount() - 1;
							for(int MainIndex = 0; MainIndex <= DestLastIndex; MainIndex++) {
								int SrcLastIndex = SrcGridField.RowCount() - 1;
								for(int InnerIndex = 0; InnerIndex <= SrcLastIndex; InnerIndex++) {
									if(Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value), Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value)) == 0) {
										string SrcNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value);
										string DestNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value);
										if(Elrevia.Vcl.Units.SysUtils.CompareStr(DestNoteStr, "") == 0) (((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value = SrcNoteStr;
									}
								}
							}
						}
					}
				} else if(Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(GenModel.ItemMd.Id, "{B026C677-30F3-4C20-BF12-20F65BB69932}") == 0) {
					// Same copy steps as the assessment branch, using the review-of-accounts
					// model; accounts-head plays the role of assesm-head.
					DestStrField = null;
					MvReviewAccountsUnit.TMvReviewAccountsModel ReviewModel;
					if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "accounts-head") == 0)
						ReviewModel = MvReviewAccountsUnit.TMvReviewAccountsModel.GetReviewAccountsModel(MvReviewAccountsUnit.TMvReviewAccountsModel.ReviewAccountsKind.Instance, FAppStorageUnit, "/root/years[1]/", "head");
					else
						ReviewModel = MvReviewAccountsUnit.TMvReviewAccountsModel.GetReviewAccountsModel(MvReviewAccountsUnit.TMvReviewAccountsModel.ReviewAccountsKind.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
					if(ReviewModel != null) {
						SrcStrField = ReviewModel.GetModelWithAddress("descriptiontext-memo") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						if(!AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert) {
							SrcStrField = ReviewModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
							SrcStrField = ReviewModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						}
						SrcStrField = ReviewModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						MvModelUnit.TGridMd SrcGridField;
						MvModelUnit.TGridMd DestGridField;
						if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "accounts-head") == 0) {
							SrcGridField = ReviewModel.GetModelWithAddress("checklisten") as MvModelUnit.TGridMd;
							DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						} else {
							SrcGridField = ReviewModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
							DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						}
						if(SrcGridField != null) {
							int DestLastIndex = DestGridField.RowCount() - 1;
							for(int MainIndex = 0; MainIndex <= DestLastIndex; MainIndex++) {
								int SrcLastIndex = SrcGridField.RowCount() - 1;
								for(int InnerIndex = 0; InnerIndex <= SrcLastIndex; InnerIndex++) {
									if(Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value), Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value)) == 0) {
										string SrcNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value);
										string DestNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value);
										if(Elrevia.Vcl.Units.SysUtils.CompareStr(DestNoteStr, "") == 0) (((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value = SrcNoteStr;
									}
								}
							}
						}
					}
				} else if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "reviewing-audit-summery") == 0) {
					// The evaluation model gives no description or last-year text; only
					// conclusion, note and grid notes are taken over.
					MvEvaluationOfAchievedAuditCheckListUnit.TMvEvaluationOfAchievedAuditCheckListModel EvalModel = MvEvaluationOfAchievedAuditCheckListUnit.TMvEvaluationOfAchievedAuditCheckListModel.GetEvaluationOfAchievedAuditCheckListModel(MvEvaluationOfAchievedAuditCheckListUnit.TMvEvaluationOfAchievedAuditCheckListModel.AchievedAuditKind.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
					if(EvalModel != null) {
						if(!AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert) {
							SrcStrField = EvalModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						}
						SrcStrField = EvalModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						MvModelUnit.TGridMd SrcGridField = EvalModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						MvModelUnit.TGridMd DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						if(SrcGridField != null) {
							int DestLastIndex = DestGridField.RowCount() - 1;
							for(int MainIndex = 0; MainIndex <= DestLastIndex; MainIndex++) {
								int SrcLastIndex = SrcGridField.RowCount() - 1;
								for(int InnerIndex = 0; InnerIndex <= SrcLastIndex; InnerIndex++) {
									if(Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value), Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value)) == 0) {
										string SrcNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value);
										string DestNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value);
										if(Elrevia.Vcl.Units.SysUtils.CompareStr(DestNoteStr, "") == 0) (((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value = SrcNoteStr;
									}
								}
							}
						}
					}
				} else {
					//normal case
					MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel ClosingModel = MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel.GetClosingAuditCheckListModel(MvClosingAuditCheckListUnit.TMvClosingAuditCheckListModel.ClosingAuditKind.Instance, FAppStorageUnit, "/root/years[1]/", FFileName);
					if(ClosingModel != null) {
						SrcStrField = ClosingModel.GetModelWithAddress("descriptiontext-memo") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						if(!AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert) {
							SrcStrField = ClosingModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
							SrcStrField = ClosingModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							DestStrField = GenModel.GetModelWithAddress("conclusion-last-year") as MvModelUnit.TStrMd;
							if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						}
						SrcStrField = ClosingModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						DestStrField = GenModel.GetModelWithAddress("note") as MvModelUnit.TStrMd;
						if(SrcStrField != null && Elrevia.Vcl.Units.SysUtils.CompareStr(DestStrField.Value, "") == 0) DestStrField.Value = SrcStrField.Value;
						MvModelUnit.TGridMd SrcGridField = ClosingModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						MvModelUnit.TGridMd DestGridField = GenModel.GetModelWithAddress("checklist") as MvModelUnit.TGridMd;
						if(SrcGridField != null) {
							int DestLastIndex = DestGridField.RowCount() - 1;
							for(int MainIndex = 0; MainIndex <= DestLastIndex; MainIndex++) {
								int SrcLastIndex = SrcGridField.RowCount() - 1;
								for(int InnerIndex = 0; InnerIndex <= SrcLastIndex; InnerIndex++) {
									if(Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value), Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("caption", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value)) == 0) {
										string SrcNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((SrcGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(InnerIndex) as MvModelUnit.TStrMd).Value);
										string DestNoteStr = Elrevia.Vcl.Units.SysUtils.Trim((((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value);
										if(Elrevia.Vcl.Units.SysUtils.CompareStr(DestNoteStr, "") == 0) (((DestGridField.FindModel("col-note", false)) as MvModelUnit.TColMd).get_Value(MainIndex) as MvModelUnit.TStrMd).Value = SrcNoteStr;
									}
								}
							}
						}
					}
				}
			}
		}
	}		
	
	/// <summary>
	/// Replaces the checklist with another template file. All three grids are emptied and the new
	/// name is stored in multiplechecklistfilename. The default items and metadata are then loaded
	/// into the stored form model, every item is loaded into the template grid, and the view is
	/// rebuilt.
	/// </summary>
	internal void UpdateCheckListView(string NewFile, [DefaultParameterValueAttribute(false)] [OptionalAttribute] bool UpdateHelpText) {
		MvModelUnit.TGridMd VirtualGrid_ = GetVirtualGrid();
		VirtualGrid_.DeleteAllRows();
		VirtualGrid_ = GetNormalGrid();
		VirtualGrid_.DeleteAllRows();
		MvModelUnit.TGridMd TemplateGrid_ = GetTemplateGrid();
		TemplateGrid_.DeleteAllRows();
		TemplateGrid_ = GetNormalGrid();
		TemplateGrid_.DeleteAllRows();
		// The name is stored before loading, so the form reopens with the same template.
		FFileName = NewFile;
		(GetNormalBaseMd().FindModel("multiplechecklistfilename", false) as MvModelUnit.TStrMd).Value = FFileName;
		string HelpKeyWord_ = null;
		// The stored grid gets only the default items, while the template grid gets all items
		// (OnlyDefault false), so the all-questions view can offer the rest.
		LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, GetNormalBaseMd(), null, true, UpdateHelpText);
		LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd, false);
		ChecklistMvEndless.SetFocus();
		ListTypeChanged();
	}		
	
	/// <summary>
	/// Stores the new scale ratio, lets the base class scale, rebuilds the grid with scaled column
	/// widths, and keeps the part of ListPanel not used by the grid at its scaled height. For
	/// example, M 144 and D 96 give 1.5, a 100-pixel remainder becomes 150, and the grid gets the
	/// rest of ListPanel.
	/// </summary>
	protected internal override void ChangeScale(int M, int D) {
		// Measured before base scaling changes the heights.
		int OldBottomPanelHeight = ListPanel.Height - ChecklistMvEndless.Height;
		FScaleRatio = (double)M / D;
		base.ChangeScale(M, D);
		ListTypeChanged();
		ChecklistMvEndless.Height = (int)(ListPanel.Height - System.Math.Round(OldBottomPanelHeight * FScaleRatio));
		ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, ChecklistMvEndless, NoteMvMemo.Width, 0);
		// The update-questions button image is rescaled to the new size.
		ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, UpdateQuestionsBitBtn, true);
	}
	/// <summary>
	/// Creates the designer controls. When an owner is given, it becomes the parent and the frame
	/// is shown aligned to the top. The grids exist only after Init, so every grid getter depends
	/// on Init having run.
	/// </summary>
	public TGenericCheckListFrame(System.ComponentModel.Component aOwner) : base(aOwner) {
		CreateControls();
		FScaleRatio = 1;  //scaling with 100%
		FTmpManager = null;
		FTmpView = null;

		if(aOwner != null) {
			Parent = aOwner as Elrevia.Vcl.TWinControl;
			Visible = true;
			Align = Elrevia.Vcl.TAlign.alTop;
		}
	}		
	
	/// <summary>
	/// Frees the temporary model manager and view this frame owns, and the template chooser;
	/// Disposed_ makes a second call do nothing.
	/// </summary>
	public override void Destroy() {
		if(!Disposed_) {
			object TmpObject = FTmpManager;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TmpObject);
			FTmpManager = TmpObject as MvModelUnit.TModelManager;
			TmpObject = FTmpView;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TmpObject);
			FTmpView = TmpObject as MvViewUnit.TView;
			ChooseNewOldMvComboBox.Destroy();
			base.Destroy();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// Connects the frame to a form. It builds the temporary template and virtual grids, loads the
	/// whole template into the template grid, creates the jump link panels, connects the controls
	/// to the form's view and sizes the frame. During conversion it also copies data from older
	/// forms, passing FormId as the form name.
	/// </summary>
	public void Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvViewUnit.TView View, bool IsHeader, [DefaultParameterValueAttribute("")] [OptionalAttribute] string FormSubModelName, [DefaultParameterValueAttribute(false)] [OptionalAttribute] bool IsSmallDocumentation, [DefaultParameterValueAttribute("")] [OptionalAttribute] string FormId) {
		bool UseOldMethod = AppStorageUnit.StorageUnit.FileStorage.FileName == null ? true : false;
		FAppStorageUnit = AppStorageUnit;
		FFormSubModelName = FormSubModelName;
		FBaseModel = View.GetModel("");
		FView = View;
		FIsHeader = IsHeader;
		FSmallDocumentation = IsSmallDocumentation;
		//new real models
		FTmpManager = new MvModelUnit.TModelManager(null);
		FTmpView = new MvViewUnit.TView(null);
		FTmpView.ModelManager = FTmpManager;
		FTmpView.BaseAddress = "/tmp/virtual";
		// Forms created without the multiple-checklist fields get them here, so later lookups of
		// those names find a model.
		if(FBaseModel.FindModel("use-multiple-checklist", false) == null) {
			FBaseModel.AddModel(new MvModelUnit.TStrMd("typedropBox", ""), true);
			FBaseModel.AddModel(new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			FBaseModel.AddModel(new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
		}
		FTmpManager.Model = new MvModelUnit.TMd("tmp");
		FTmpTemplateMd = FTmpManager.Model.AddModel(new MvModelUnit.TMd("template"), true);
		FTmpVirtualMd = FTmpManager.Model.AddModel(new MvModelUnit.TMd("virtual"), true);
		EstablishGridModels(CheckListFrameHost.Instance, FTmpTemplateMd, TCheckListType.cltTemplateModel);
		EstablishGridModels(CheckListFrameHost.Instance, FTmpVirtualMd, TCheckListType.cltVirtualMixedModel);
		// Both temporary grids exist now, so the column positions can be read.
		InitGridIndexes();
		string HelpKeyWord_ = null;
		// The two IT-environment sub-models use a fixed template name; other forms use file-name.
		// Without a sub-model, multiplechecklistfilename overrides file-name when
		// use-multiple-checklist is set, and an empty name loads nothing.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") != 0) {
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "evaluation-checklist") == 0) {
				FFileName = "it-environment-evaluation";
				LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd, false);
			} else if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "observation-checklist") == 0) {
				FFileName = "it-environment-observation";
				LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd, false);
			}
			else {
				FFileName = (GetNormalBaseMd().FindModel("file-name", false) as MvModelUnit.TStrMd).Value;
				LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd, false);
			}
		} else {
			FFileName = (GetNormalBaseMd().FindModel("file-name", false) as MvModelUnit.TStrMd).Value;
			if((GetNormalBaseMd().FindModel("use-multiple-checklist", false) as MvModelUnit.TBoolMd).Value)
			 FFileName = (GetNormalBaseMd().FindModel("multiplechecklistfilename", false) as MvModelUnit.TStrMd).Value;
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFileName, "") != 0) LoadTemplateFile(CheckListFrameHost.Instance, $"{FFileName}.xcl", ref HelpKeyWord_, null, FTmpTemplateMd.FindModel("checklist", false) as MvModelUnit.TGridMd, false);
		}
		// Only a non-empty help keyword from the template replaces the frame's HelpKeyword.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(HelpKeyWord_, "") != 0) HelpKeyword = HelpKeyWord_;
		//fix jump-labels
		JumpHTTPLink_Panel.Visible = CreateJumpHTTPLabels();
		JumpLink_Panel.Visible = CreateJumpLabels();
		// With a sub-model, the note and conclusion controls address fields inside it, so their
		// addresses get the sub-model name as a prefix before they are connected.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FormSubModelName, "") != 0) {
			//change addresses
			NoteCaptionMvLabel.Address = FormSubModelName + "/" + NoteCaptionMvLabel.Address;
			NoteMvMemo.Address = FormSubModelName + "/" + NoteMvMemo.Address;
			ConclusionCaptionMvLabel.Address = FormSubModelName + "/" + ConclusionCaptionMvLabel.Address;
			ConclusionMvMemo.Address = FormSubModelName + "/" + ConclusionMvMemo.Address;
			Print_Description_to_PM_MvCheckBox.Address = FormSubModelName + "/" + Print_Description_to_PM_MvCheckBox.Address;
		}
		InitVisual();
		//init connection
		ChooseNewOldMvComboBox.ReconnectToView(FView);
		// Only the grid is connected to the temporary view; the other controls edit the form's own
		// model.
		ChecklistMvEndless.ReconnectToView(FTmpView);
		ConclusionMvMemo.ReconnectToView(FView);
		NoteMvMemo.ReconnectToView(FView);
		ConclusionCaptionMvLabel.ReconnectToView(FView);
		NoteCaptionMvLabel.ReconnectToView(FView);
		Print_DescriptionNote_to_PM_MvCheckBox.ReconnectToView(FView);
		AddToLetterNoteMvCheckBox.ReconnectToView(FView);
		AddToModifiedNoteMvCheckBox.ReconnectToView(FView);
		Print_Description_to_PM_MvCheckBox.ReconnectToView(FView);
		AddToLetterMvCheckBox.ReconnectToView(FView);
		AddToModifiedMvCheckBox.ReconnectToView(FView);
		// Design widths are read before any ListTypeChanged call, because the selected-questions
		// layout scales them.
		FNormalCaptionWidth = ChecklistMvEndless.Columns.get_List(0).Width;
		FTemplateCaptionWidth = ChecklistMvEndless.Columns.get_List(1).Width;
		FYesWidth = ChecklistMvEndless.Columns.get_List(2).Width;
		FNoWidth = ChecklistMvEndless.Columns.get_List(3).Width;
		FNaWidth = ChecklistMvEndless.Columns.get_List(4).Width;
		FNoteWidth = ChecklistMvEndless.Columns.get_List(5).Width;
		FToPmWidth = ChecklistMvEndless.Columns.get_List(6).Width;
		ControlUtilsUnit.TCtrlUtils.UpdateEndlessControlWidth(ControlUtilsUnit.TCtrlUtils.CtrlUtilsFactory.Endless2, ChecklistMvEndless, NoteMvMemo.Width, 0);
		// At 96 DPI or below the grid is built here; ChangeScale also rebuilds it whenever the
		// frame is scaled.
		if(Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch <= 96) ListTypeChanged();
		// Without a sub-model, the height is the non-grid part of ListPanel plus the grid height
		// clamped to 250..350 plus each visible extra panel; with a sub-model it is a fixed 223.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") == 0) Height = (ListPanel.Height - ChecklistMvEndless.Height) + InitGridHeight(GetVirtualGrid(), 40, 350, 250) + Elrevia.Vcl.Units.Math.IfThen(Note_Panel.Visible, Note_Panel.Height, 0) + Elrevia.Vcl.Units.Math.IfThen(Conclusion_Panel.Visible, Conclusion_Panel.Height, 0) + Elrevia.Vcl.Units.Math.IfThen(JumpLink_Panel.Visible, JumpLink_Panel.Height, 0) + Elrevia.Vcl.Units.Math.IfThen(JumpHTTPLink_Panel.Visible, JumpHTTPLink_Panel.Height, 0);
		else
			Height = 223;
		// Whether a chooser list exists is written back to use-multiple-checklist in the form.
		ChooseNewOldMvComboBox.Visible = CreateMultipleChecklist();
		(FBaseModel.FindModel("use-multiple-checklist", false) as MvModelUnit.TBoolMd).Value = ChooseNewOldMvComboBox.Visible;
		if(AuditBasicUnit.Units.AuditBasicUnit.FromConvert || AuditBasicUnit.Units.AuditBasicUnit.FromMall) {
			FFileName = FormId;
			ConvertOldCheckLists(FFileName, FAppStorageUnit);
		}
		// The conclusion hint is shown only when file-name is data-evaluation, on a form without a
		// sub-model or with the data-evaluation sub-model.
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "data-evaluation") == 0 || Elrevia.Vcl.Units.SysUtils.CompareStr(FFormSubModelName, "") == 0) if(Elrevia.Vcl.Units.SysUtils.CompareStr((GetNormalBaseMd().FindModel("file-name", false) as MvModelUnit.TStrMd).Value, "data-evaluation") == 0) {
			ConclusionMvMemo.ShowHint = true;
			ConclusionMvMemo.Hint = "Sendes til Overordnet revisionsstrategi, sendes Totalkonklusion";
		} else {
			ConclusionMvMemo.ShowHint = false;
		}
	}		
	
	/// <summary>
	/// Loads a template XML file into a grid and, when FormMd is given, its metadata into the form
	/// model: id, help text, help keyword, note and conclusion captions, column layout and jump
	/// label lists. The grid is GridMdInput, or FormMd's checklist when GridMdInput is null. Rows
	/// are appended from the list items; with OnlyDefault, items whose default is f are skipped.
	/// Nothing happens when the file name cannot be resolved or no stream is returned.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static void LoadTemplateFile(CheckListFrameHost Self, [InAttribute] string TemplateName, ref string HelpKeyWord, MvModelUnit.ModelNode FormMd, MvModelUnit.TGridMd GridMdInput, [DefaultParameterValueAttribute(true)] [OptionalAttribute] bool OnlyDefault, [DefaultParameterValueAttribute(false)] [OptionalAttribute] bool UpdateHelpText) {
		FormModelHolder FormHolder;
		string DocumentFileName = null;
		FormHolder.FormMd = FormMd;
		// Reset first, so a missing file or missing metadata gives an empty keyword.
		HelpKeyWord = "";
		MvModelUnit.TGridMd GridMd;
		if(GridMdInput == null)
			GridMd = FormHolder.FormMd.FindModel("checklist", false) as MvModelUnit.TGridMd;
		else
			GridMd = GridMdInput;
		// The template name is resolved to a document file name first; an empty result ends the
		// load.
		DocumentFileName = AuditBasicUnit.TCustomerExtensions.GetFileName(AuditBasicUnit.TCustomerExtensions.CustomerExtensionsFactory.Instance, TemplateName);
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(DocumentFileName, "") != 0) {
			Elrevia.Vcl.TStream DataStream;
			DataStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(DocumentFileName);
			if(DataStream != null) {
				
				try {
					
					Elrevia.Vcl.IXMLNode NavigationTreeNode_, RowNode;
					Elrevia.Vcl.IXMLDocument XMLDoc = new Elrevia.Vcl.TXMLDocument(null);
					XMLDoc.SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
					XMLDoc.SetActive(true);
					// Whitespace inside text nodes is preserved on parsing.
					XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
					(XMLDoc.GetDOMDocument() as Elrevia.Vcl.IDOMParseOptions).preserveWhiteSpace = true;
					XMLDoc.LoadFromStream(DataStream, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
					if(XMLDoc.GetDocumentElement() != null) {
						MvModelUnit.ModelNode TmpModel;
						string TmpDescription;
						if(FormHolder.FormMd != null) {
							NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
							TmpModel = FormHolder.FormMd.FindModel("id", false);
							if(TmpModel != null) (TmpModel as MvModelUnit.TStrMd).Value = GetNodeText(NavigationTreeNode_, "id");
							// UpdateHelpText replaces the form's help text through SetHelpText;
							// otherwise it goes through InsertHelptext_MemoMd.
							if(UpdateHelpText)
								TopPanelFrameUnit.TTopPanel_Frame.SetHelpText(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, FormHolder.FormMd, GetNodeText(NavigationTreeNode_, "help-text"));
							else
								TopPanelFrameUnit.TTopPanel_Frame.InsertHelptext_MemoMd(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, FormHolder.FormMd, GetNodeText(NavigationTreeNode_, "help-text"));
							HelpKeyWord = GetNodeText(NavigationTreeNode_, "help-keyword");
							TmpModel = FormHolder.FormMd.FindModel("note-caption", false);
							if(TmpModel != null) (TmpModel as MvModelUnit.TStrMd).Value = GetNodeText(NavigationTreeNode_, "note-caption");
							TmpModel = FormHolder.FormMd.FindModel("conclusion-caption", false);
							if(TmpModel != null) (TmpModel as MvModelUnit.TStrMd).Value = GetNodeText(NavigationTreeNode_, "conclusion-caption");
							TmpModel = FormHolder.FormMd.FindModel("columns", false);
							if(TmpModel != null) {
								TmpDescription = GetNodeText(NavigationTreeNode_, "columns");
								// Any other columns value, including a missing one, becomes
								// YesNoNa.
								if(Elrevia.Vcl.Units.SysUtils.SameText(TmpDescription, "YesNo")) 
									(TmpModel as MvModelUnit.TStrMd).Value = "YesNo";
								else if(Elrevia.Vcl.Units.SysUtils.SameText(TmpDescription, "YesNoNa")) 
									(TmpModel as MvModelUnit.TStrMd).Value = "YesNoNa";
								else if(Elrevia.Vcl.Units.SysUtils.SameText(TmpDescription, "CheckedNa")) 
									(TmpModel as MvModelUnit.TStrMd).Value = "CheckedNa";
								else
									(TmpModel as MvModelUnit.TStrMd).Value = "YesNoNa";
							}
						}
						if(FormHolder.FormMd != null) {
							// Each jump label list is added only once; a form that already has one
							// keeps it.
							if(FormHolder.FormMd.GetModelWithAddress("jump-http-label-list") == null) {
								NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("jump-http-label-list", "");
								if(NavigationTreeNode_ != null) CreateJumpHTTPLabel(ref FormHolder, NavigationTreeNode_);
							}
						}
						if(FormHolder.FormMd != null) {
							if(FormHolder.FormMd.GetModelWithAddress("jumplabel-list") == null) {
								NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("jumplabel-list", "");
								if(NavigationTreeNode_ != null) CreateJumpLabel(ref FormHolder, NavigationTreeNode_);
							}
						}
						int IdIndex = GridMd.FindIndex("id");
						int VerIndex = GridMd.FindIndex("ver");
						int IsMenuIndex = GridMd.FindIndex("menu");
						int CaptionIndex = GridMd.FindIndex("caption");
						int AnswerIndex = GridMd.FindIndex("answer");
						int NoteIndex = GridMd.FindIndex("col-note");
						int AddToPmIndex = GridMd.FindIndex("add-to-pm");
						// Row values are written at a counter that starts at 0, so the grid must
						// be empty on entry; callers in this class either create it new or empty
						// it first.
						int VirtualRowIndex = 0;
						NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("list", "");
						RowNode = NavigationTreeNode_.GetChildNodes().First();
						if(RowNode != null) do {
							// An item with default f is skipped only when OnlyDefault is true; an
							// item without a default node is always loaded.
							if(Elrevia.Vcl.Units.SysUtils.CompareStr(RowNode.GetLocalName(), "item") == 0 && (Elrevia.Vcl.Units.SysUtils.SameText(GetNodeText(RowNode, "default"), "f") && OnlyDefault) == false) {
								//load
								GridMd.AddRow();
								string TmpIdStr = GetNodeText(RowNode, "id");
								((GridMd.GetModel(IdIndex) as MvModelUnit.TColMd).get_Value(VirtualRowIndex) as MvModelUnit.TStrMd).Value = TmpIdStr;
								// The ver column is optional in the target grid; menu is true only
								// for the text t.
								if(VerIndex != -1) ((GridMd.GetModel(VerIndex) as MvModelUnit.TColMd).get_Value(VirtualRowIndex) as MvModelUnit.TStrMd).Value = GetNodeText(RowNode, "ver");
								((GridMd.GetModel(IsMenuIndex) as MvModelUnit.TColMd).get_Value(VirtualRowIndex) as MvModelUnit.TBoolMd).Value = (Elrevia.Vcl.Units.SysUtils.CompareStr(GetNodeText(RowNode, "menu"), "t") == 0) ? true : false;
								((GridMd.GetModel(CaptionIndex) as MvModelUnit.TColMd).get_Value(VirtualRowIndex) as MvModelUnit.TStrMd).Value = GetNodeText(RowNode, "caption");
								// A question without an id cannot be matched between grids, so a
								// dialog names its caption; the row is still loaded.
								if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpIdStr, "") == 0) {
									AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("This question has no unique GUID. Make a mark on this Caption: " + ((GridMd.GetModel(CaptionIndex) as MvModelUnit.TColMd).get_Value(VirtualRowIndex) as MvModelUnit.TStrMd).Value, Elrevia.Vcl.TMsgDlgType.mtConfirmation, new Elrevia.Vcl.TMsgDlgBtn[]{Elrevia.Vcl.TMsgDlgBtn.mbYes}, 0);
								}
								VirtualRowIndex += 1;
							}
							RowNode = RowNode.NextSibling();
						} while (RowNode != null);
					}
				} finally {DataStream.Free();}
			}
		}
	}		
	
	/// <summary>
	/// Reads a multiple-checklist file from the application folder and records each checklist-item
	/// under a new multichecklist-list model. For a selected item, its template name is returned
	/// and stored, with use-multiple-checklist set; if several are selected, the last one wins.
	/// Returns empty when the file does not exist.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static string LoadMultChecklistFile(CheckListFrameHost Self, [InAttribute] string FileName, MvModelUnit.ModelNode FormMd) {
		MvModelUnit.ModelNode ListModel;
		MvModelUnit.ModelNode TmpItem;
		bool TmpSelected;
		string Result = "";
		string TmpFullPathFile = GetTemplateFullPathFile(FileName);
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpFullPathFile, "") != 0) {
			Elrevia.Vcl.IXMLNode NavigationTreeNode_, TmpNode;
			Elrevia.Vcl.IXMLDocument XMLDoc = new Elrevia.Vcl.TXMLDocument(null);
			XMLDoc.SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
			XMLDoc.SetActive(true);
			XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
			(XMLDoc.GetDOMDocument() as Elrevia.Vcl.IDOMParseOptions).preserveWhiteSpace = true;
			XMLDoc.LoadFromFile(TmpFullPathFile);
			if(XMLDoc.GetDocumentElement() != null) {
				ListModel = FormMd.AddModel(new MvModelUnit.TMd("multichecklist-list"), true);
				NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("multichecklist-list", "");
				TmpNode = NavigationTreeNode_.GetChildNodes().First();
				if(TmpNode != null) do {
					if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpNode.GetLocalName(), "checklist-item") == 0) {
						TmpItem = ListModel.AddModel(new MvModelUnit.TMd("checklist-item"), true);
						// Only the text t counts as selected.
						TmpSelected = (Elrevia.Vcl.Units.SysUtils.CompareStr(ItemAttribute(TmpNode, "item-selected"), "t") == 0) ? true : false;
						TmpItem.AddModel(new MvModelUnit.TBoolMd("item-selected", (Elrevia.Vcl.Units.SysUtils.CompareStr(ItemAttribute(TmpNode, "item-selected"), "t") == 0) ? true : false, true), true);
						TmpItem.AddModel(new MvModelUnit.TStrMd("item-caption", ItemAttribute(TmpNode, "item-caption")), true);
						TmpItem.AddModel(new MvModelUnit.TStrMd("xcl-name", ItemAttribute(TmpNode, "xcl-name")), true);
						if(TmpSelected) {
							Result = ItemAttribute(TmpNode, "xcl-name");
							(FormMd.FindModel("multiplechecklistfilename", false) as MvModelUnit.TStrMd).Value = Result;
							(FormMd.FindModel("use-multiple-checklist", false) as MvModelUnit.TBoolMd).Value = true;
						}
					}
					TmpNode = TmpNode.NextSibling();
				} while (TmpNode != null);
			}
		}
		return Result;
	}		
	
	/// <summary>
	/// Returns the help-text of a template file's metadata, or empty when the file cannot be
	/// resolved or no stream is returned.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static string ReloadHelpTextFromFile(CheckListFrameHost Self, [InAttribute] string TemplateName) {
		Elrevia.Vcl.TStream DataStream;
		string DocumentFileName;
		string Result = "";
		DocumentFileName = AuditBasicUnit.TCustomerExtensions.GetFileName(AuditBasicUnit.TCustomerExtensions.CustomerExtensionsFactory.Instance, TemplateName);
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(DocumentFileName, "") != 0) {
			DataStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(DocumentFileName);
			if(DataStream != null) {
				
				try {
					
					Elrevia.Vcl.IXMLNode NavigationTreeNode_;
					Elrevia.Vcl.IXMLDocument XMLDoc = new Elrevia.Vcl.TXMLDocument(null);
					XMLDoc.SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
					XMLDoc.SetActive(true);
					XMLDoc.SetParseOptions(XMLDoc.GetParseOptions() | Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
					(XMLDoc.GetDOMDocument() as Elrevia.Vcl.IDOMParseOptions).preserveWhiteSpace = true;
					XMLDoc.LoadFromStream(DataStream, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
					if(XMLDoc.GetDocumentElement() != null) {
						NavigationTreeNode_ = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
						Result = NavigationTreeNode_.GetChildNodes().FindNode("help-text").GetText();
					}
				} finally {DataStream.Free();}
			}
		}
		return Result;
	}		
	
	/// <summary>
	/// Adds the fields a new checklist form needs, including the stored grid, then fills the grid
	/// with the template's default items. When &lt;name&gt;-multi.xml names a selected checklist,
	/// that template is loaded instead, while file-name keeps the name passed in. UseOnlyGrid
	/// leaves out the note, conclusion and flag fields.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static void EstablishModels(CheckListFrameHost Self, MvModelUnit.ModelNode aModel, string XclFileName, [DefaultParameterValueAttribute(false)] [OptionalAttribute] bool UseOnlyGrid) {
		aModel.AddModel(new MvModelUnit.TStrMd("file-name", XclFileName), true);
		aModel.AddModel(new MvModelUnit.TStrMd("columns", "YesNoNa"), true);
		MvModelUnit.TGridMd gridmd = EstablishGridModels(Self, aModel, TCheckListType.cltNormalModel);
		aModel.AddModel(new MvModelUnit.TStrMd("type", "Old"), true);
		aModel.AddModel(new MvModelUnit.TStrMd("typedropBox", ""), true);
		aModel.AddModel(new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
		aModel.AddModel(new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
		if(UseOnlyGrid == false) {
			aModel.AddModel(new MvModelUnit.TStrMd("type", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("id", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("note-caption", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("note", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("conclusion-caption", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("conclusion", ""), true);
			aModel.AddModel(new MvModelUnit.TStrMd("conclusion-last-year", ""), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-note", false, true), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-note", false, true), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-modified-note", false, true), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-letter-conclusion", false, true), true);
			aModel.AddModel(new MvModelUnit.TBoolMd("add-to-modified-conclusion", false, true), true);
		}
		// For example, XclFileName audit looks for audit-multi.xml next to the program.
		string ChooseClFileName = LoadMultChecklistFile(Self, string.Concat(XclFileName, "-multi.xml"), aModel);
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(ChooseClFileName, "") != 0) XclFileName = ChooseClFileName;
		string HelpKeyWord_ = null;
		LoadTemplateFile(Self, $"{XclFileName}.xcl", ref HelpKeyWord_, aModel, null, true, false);
	}		
	
	/// <summary>
	/// True when the note or the conclusion contains more than whitespace; a missing field counts
	/// as empty.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static bool HasData(CheckListFrameHost Self, MvModelUnit.ModelNode GenericCheckListModel) {
		MvModelUnit.ModelNode TmpModel;
		bool Result = false;
		TmpModel = GenericCheckListModel.GetModelWithAddress("note");
		if(!Result && (TmpModel == null || Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((TmpModel as MvModelUnit.TStrMd).Value), "") == 0)) 
			Result = false;
		else
			Result = true;
		TmpModel = GenericCheckListModel.GetModelWithAddress("conclusion");
		if(!Result && (TmpModel == null || Elrevia.Vcl.Units.SysUtils.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim((TmpModel as MvModelUnit.TStrMd).Value), "") == 0)) 
			Result = false;
		else
			Result = true;
		return Result;
	}		
	
	/// <summary>
	/// Adds the checklist rows and then the note and conclusion sections to a report page. Each
	/// section needs its caption field and uses the three checkbox fields named after it.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static void AddOwnReportData(CheckListFrameHost Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, MvModelUnit.ModelNode BaseModel, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage) {
		MvModelUnit.TStrMd LongNameMd;
		MvModelUnit.TGridMd GridMd = BaseModel.FindModel("checklist", false) as MvModelUnit.TGridMd;
		// Column names are passed by name, so the report reads the stored grid's answer, caption,
		// col-note and add-to-pm columns.
		ReportPage.AddNoteChecklist(GridMd, "answer", "caption", "col-note", "add-to-pm", ReportOptions.Status, ReportOptions.IncludePostsWithoutStatus2);
		//notes
		LongNameMd = BaseModel.FindModel("note-caption", false) as MvModelUnit.TStrMd;
		if(LongNameMd != null) ReportPage.AddNoteCb3(LongNameMd.Value, BaseModel, "note", new string[]{"add-to-pm-note", "add-to-letter-note", "add-to-modified-note"}, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
		//conclusion
		LongNameMd = BaseModel.FindModel("conclusion-caption", false) as MvModelUnit.TStrMd;
		if(LongNameMd != null) ReportPage.AddNoteCb3(LongNameMd.Value, BaseModel, "conclusion", new string[]{"add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion"}, ReTypes.TReportIncludeNCOption.ncConclusion, ReportOptions.Options);
	}		
	
	/// <summary>
	/// Runs only when the to-PM status is requested. Each row marked add-to-pm with a non-empty
	/// trimmed note becomes a comment under its caption, followed by the conclusion with its
	/// add-to-pm-conclusion flag.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static void GenerateReport(CheckListFrameHost Self, MvNavigationTreeUnit.TItemMd TreeMd, MvModelUnit.ModelNode BaseModel, AuditReportGeneratorUnit.TReportGeneratorSettings Settings, AuditReportGeneratorUnit.TReportGeneratorData Result) {
		MvModelUnit.TGridMd GridMd = BaseModel.FindModel("checklist", false) as MvModelUnit.TGridMd;
		int RowIndex;
		string Caption;
		string ListItemValue;
		//check note
		if((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0) {
			int LastRowIndex;
			LastRowIndex = GridMd.RowCount() - 1;
			for(RowIndex = 0; RowIndex <= LastRowIndex; RowIndex++) {
				if(((GridMd.FindModel("add-to-pm", false) as MvModelUnit.TColMd).get_Value(RowIndex) as MvModelUnit.TBoolMd).Value) {
					Caption = Elrevia.Vcl.Units.SysUtils.Trim(((GridMd.FindModel("caption", false) as MvModelUnit.TColMd).get_Value(RowIndex) as MvModelUnit.TStrMd).Value);
					ListItemValue = Elrevia.Vcl.Units.SysUtils.Trim(((GridMd.FindModel("col-note", false) as MvModelUnit.TColMd).get_Value(RowIndex) as MvModelUnit.TStrMd).Value);
					if(Elrevia.Vcl.Units.SysUtils.CompareStr(ListItemValue, "") != 0) Result.AddComment(Caption, ListItemValue);
				}
			} 
			//check conclusion
			MvModelUnit.TStrMd StrMd = BaseModel.FindModel("conclusion-caption", false) as MvModelUnit.TStrMd;
			if(StrMd != null) Result.AddComment(StrMd.Value, BaseModel, "conclusion", "add-to-pm-conclusion", ((Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0) ? true : false);
		}
	}		
	
	/// <summary>
	/// Finds this form's checklist model by FBaseModel.Id under /root/years[1]/ and appends the
	/// text at aAddress to the memo through AddTextToMemoText. Empty or missing text leaves the
	/// memo unchanged.
	/// </summary>
	public void GetLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress) {
		string TmpStr;
		MvModelUnit.ModelNode AuditCheckListModel = GenericCheckListDocumentUnit.TGenericCheckListModel.GetCheckListModel(GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.Instance, FAppStorageUnit, "/root/years[1]/", FBaseModel.Id);
		if(AuditCheckListModel != null) {
			AuditCheckListModel = AuditCheckListModel.GetModelWithAddress(aAddress);
			if(AuditCheckListModel != null) TmpStr = (AuditCheckListModel as MvModelUnit.TStrMd).Value; else TmpStr = "";
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(TmpStr, "") != 0) {
				// Focus moves to the memo before its text changes.
				aMemo.SetFocus();
				aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, TmpStr);
			}
		}
	}

	/// <summary>
	/// An empty version counts as 0; any other text is converted with StrToInt.
	/// </summary>
	private static int VersionToInt(string VerStr) {
		if(Elrevia.Vcl.Units.SysUtils.CompareStr(VerStr, "") == 0)
			return 0;
		else
			return Elrevia.Vcl.Units.SysUtils.StrToInt(VerStr);
	}

	/// <summary>
	/// Form id of the first jumplabel-list entry with this caption, or null when none matches.
	/// </summary>
	private static string GetJumpFormId([InAttribute] TGenericCheckListFrame Self, string aJumpLabelCaption) {
		MvModelUnit.ModelNode TmpModel;
		int ModelIndex, LastModelIndex;
		string Result = null;
		MvModelUnit.ModelNode LabelListModel = Self.FBaseModel.GetModelWithAddress("jumplabel-list");
		LastModelIndex = LabelListModel.ModelCount() - 1;
		for(ModelIndex = 0; ModelIndex <= LastModelIndex; ModelIndex++) {
			TmpModel = LabelListModel.GetModel(ModelIndex);
			if(Elrevia.Vcl.Units.SysUtils.CompareStr(MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jumplabel-caption"), aJumpLabelCaption) == 0) {
				Result = MvUtilsUnit.TMvUtil.GetStrModelValue(TmpModel, "jumplabel-formid");
				break;
			}
		}
		return Result;
	}

	/// <summary>
	/// Text of the named child node after FilterCrLf, or empty when the parent or the child is
	/// missing; same steps as GetNodeText.
	/// </summary>
	private static string ItemAttribute(Elrevia.Vcl.IXMLNode ParentNode, [InAttribute] string NodeName) {
		string Result = "";
		if(ParentNode != null) {
			Elrevia.Vcl.IXMLNode ChildNode = ParentNode.GetChildNodes().FindNode(NodeName, "");
			if(ChildNode != null) Result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, ChildNode.GetText());
		}
		return Result;
	}

	/// <summary>
	/// Only the file name part is kept and looked up in the program's folder; the result is empty
	/// when no such file exists.
	/// </summary>
	private static string GetTemplateFullPathFile([InAttribute] string FilePath) {
		string Result;
		string FileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath);
		Result = string.Concat(Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName), FileName);
		if(!Elrevia.Vcl.Units.SysUtils.FileExists(Result)) Result = "";
		return Result;
	}

	private static string GetNodeText(Elrevia.Vcl.IXMLNode ParentNode, [InAttribute] string NodeName) {
		string Result = "";
		if(ParentNode != null) {
			Elrevia.Vcl.IXMLNode ChildNode = ParentNode.GetChildNodes().FindNode(NodeName, "");
			if(ChildNode != null) Result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, ChildNode.GetText());
		}
		return Result;
	}

	/// <summary>
	/// Adds a jumplabel-list model to the form with one entry per jumplabel child node, holding its
	/// caption, form id and hint; other child nodes are skipped.
	/// </summary>
	private static MvModelUnit.ModelNode CreateJumpLabel(ref FormModelHolder FormHolder, Elrevia.Vcl.IXMLNode Node) {
		MvModelUnit.ModelNode LabelModel;
		MvModelUnit.ModelNode Result = null;
		if(Node != null) {
			Result = FormHolder.FormMd.AddModel(new MvModelUnit.TMd("jumplabel-list"), true);
			Elrevia.Vcl.IXMLNode LabelNode = Node.GetChildNodes().First();
			if(LabelNode != null) do {
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(LabelNode.GetLocalName(), "jumplabel") == 0) {
					LabelModel = Result.AddModel(new MvModelUnit.TMd("jumplabel"), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jumplabel-caption", GetNodeText(LabelNode, "jumplabel-caption")), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jumplabel-formid", GetNodeText(LabelNode, "jumplabel-formid")), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jumplabel-hint", GetNodeText(LabelNode, "jumplabel-hint")), true);
				}
				LabelNode = LabelNode.NextSibling();
			} while (LabelNode != null);
		}
		return Result;
	}

	/// <summary>
	/// Same steps as CreateJumpLabel for jump-http-label nodes, holding caption, link id and hint.
	/// </summary>
	private static MvModelUnit.ModelNode CreateJumpHTTPLabel(ref FormModelHolder FormHolder, Elrevia.Vcl.IXMLNode Node) {
		MvModelUnit.ModelNode LabelModel;
		MvModelUnit.ModelNode Result = null;
		if(Node != null) {
			Result = FormHolder.FormMd.AddModel(new MvModelUnit.TMd("jump-http-label-list"), true);
			Elrevia.Vcl.IXMLNode LabelNode = Node.GetChildNodes().First();
			if(LabelNode != null) do {
				if(Elrevia.Vcl.Units.SysUtils.CompareStr(LabelNode.GetLocalName(), "jump-http-label") == 0) {
					LabelModel = Result.AddModel(new MvModelUnit.TMd("jump-http-label"), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jump-http-label-caption", GetNodeText(LabelNode, "jump-http-label-caption")), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jump-http-label-linkid", GetNodeText(LabelNode, "jump-http-label-linkid")), true);
					LabelModel.AddModel(new MvModelUnit.TStrMd("jump-http-label-hint", GetNodeText(LabelNode, "jump-http-label-hint")), true);
				}
				LabelNode = LabelNode.NextSibling();
			} while (LabelNode != null);
		}
		return Result;
	}
}
}
