/*
 * Shows a modal dialog that lists files from a callback in a settings object, lets the user
 * filter, search and select one or more of them, and returns the chosen path or paths. ShowDlg
 * creates the form and calls Init, which wires in the settings, sets column and control visibility
 * from a file-type mask, fills the year and month combos and loads the list. It then shows the
 * form and reads the selection before freeing it. UpdateList fetches FFileList through
 * OnGetFileInfoList on a full update, or reuses it otherwise, and runs each entry through the
 * optional OnFillList callbacks. Each list item's Data points at its entry in FFileList. The
 * action handlers forward to FSettings callbacks, and their Update handlers enable an action only
 * when its callback is assigned.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace FileSelectionDlgUnit
{
    /// <summary>
    /// A dialog to select files from a list.
    /// </summary>
	[Elrevia.Delphi.TUnitName("FileSelectionDlgUnit")]
	public partial class TFileSelectionForm : TForm
	{
		#region Published stuff
		public TButton PrintButton;
		public TButton CloseButton;
		public TListView ListView;
		public TButton OpenButton;
		public TButton DeleteFileButton;
		public TButton ConvertAllButton;
		public TButton EmailButton;
		public TButton VPAnalysReportButton;
		public TBevel ButtonSectionSeparationBevel;
		public TActionList ActionList;
		public TAction ClearAction;
		public TAction OpenAction;
		public TAction DeleteAction;
		public TAction ChangeDescriptionAction;
		public TAction ConvertAllAction;
		public TAction EmailAction;
		public TAction AnalysisReportAction;
		public TAction OpenSingleFormAction;
		public TAction PrintAction;
		public TLabel SearchTextLabel;
		public TEdit SearchTextEdit;
		public TSpeedButton FindSpeedButton;
		public TStatusBar ResizeSymbolStatusBar;
		public TPanel ResizeSymbolPanel;
		public TPanel ResizeSymbolPanel2;
		public TGroupBox YearGroupBox;
		public TRadioButton PresentYearRadioButton;
		public TRadioButton PreviousYearRadioButton;
		public TCheckBox OnlyShowFilesWithAHCheckBox;
		public TPanel FileContentPanel;
		public TLabel VisualVersionHeaderLabel;
		public TPanel ExtraPanel;
		public TOutline FileContentOutline;
		public TEdit OnlyShowFilesWithFormXXEdit;
		public TLabel OnlyShowFilesWithFormXXLabel;
		public TLabel OnlyShowFilesWithAdminIdLabel;
		public TEdit OnlyShowFilesWithAdminIdEdit;
		public TLabel NumberOfFilesLabel;
		public TLabel TypeOfFileLabel;
		public TComboBox FileExtentionComboBox;
		public TComboBox FinancialYearEndYearComboBox;
		public TComboBox FinancialYearEndDateComboBox;
		public TLabel FinancialYearEndYearLabel;
		public TLabel FinancialYearEndDateLabel;
		public TButton OpenSingleButton;
		public TLabel VisualVersionLabel;
		public TCheckBox K3CheckBox;
		public TButton ChangePathButton;
		public TAction ChangePathAction;
		public TLabel Label1;
		public TLabel Label2;
		public TRadioGroup FilterRadioGroup;
		public TEdit SSNFilterEdit;
		public TLabel Label3;
		public TButton OpenSingleFormButton;
		public TAction OpenSingleFormDlgAction;
		#endregion

		internal const byte poDate = 0;
		internal const byte poDescription = 1;
		internal const byte poFullPath = 2;

		#region Private stuff
		/// <summary>
		/// Caller-supplied settings and callbacks; the form reads and writes them (LocalPath, Ssn)
		/// but never frees them.
		/// </summary>
		internal TFileSelectionSettings FSettings;
		/// <summary>
		/// Owned by the form: freed in FormDestroy and replaced on every full UpdateList. List item
		/// Data fields point into it, so it must outlive the items.
		/// </summary>
		internal CyveviaFileInfoListUnit.TCyveviaFileInfoList FFileList;
		/// <summary>
		/// Created in Init and filled by OpenActionExecute with a copy of a single selection; an
		/// empty AbsoluteFilePath means nothing was chosen.
		/// </summary>
		internal CyveviaFileInfoListUnit.TCyveviaFileInfo FCyveviaFileInfo;
		/// <summary>
		/// References into FFileList for a multi-selection, left null until OpenActionExecute takes
		/// the multi branch.
		/// </summary>
		internal CyveviaFileInfoListUnit.TCyveviaFileInfo[] FCyveviaFileInfoAr;
		/// <summary>
		/// When set, searching queries the source through OnGetFileInfoList with the search text
		/// and filter, instead of scanning items already loaded.
		/// </summary>
		internal bool FDirectSearch;
		internal bool FMultiSelect;
		/// <summary>
		/// Filled by GetSystemFilterInfo only in direct-search mode; it chooses both the filter
		/// labels and the index mapping between dialog and Tiger filters.
		/// </summary>
		internal WordBool FIsVersionWithOffice;
		internal string FAdminGuid;

		/// <summary>
		/// Looks up a localized resource string of this unit by its key.
		/// </summary>
		private static string GetFileSelectionDlgStr(string aKey)
		{
			return Elrevia.Delphi.Units.System.LoadResString(typeof(Units.FileSelectionDlgUnit), aKey);
		}

		public void FormClose(Object Sender, ref Elrevia.Vcl.TCloseAction Action)
		{

		}

		public void FormDestroy(Object Sender)
		{
			FCyveviaFileInfo.Free();
			if (FFileList != null)
				FFileList.Free();
		}

		public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift)
		{
			// Enter (key 13) is routed by focus: the search edit runs a search, the two filter
			// edits reapply filters to the loaded list without refetching, and any other control
			// confirms the selection.
			if (Key == 13)
			{
				if (object.Equals(ActiveControl, SearchTextEdit))
					FindSpeedButtonClick(Sender);
				else if (object.Equals(ActiveControl, OnlyShowFilesWithFormXXEdit) || object.Equals(ActiveControl, OnlyShowFilesWithAdminIdEdit))
					UpdateList(false);
				else
					OpenActionExecute(Sender);
			}
		}

		public void ConvertAllActionExecute(Object Sender)
		{
			if (FSettings.OnConvertAll != null)
			{
				FSettings.OnConvertAll();
				// Full reload, so converted files are fetched from the source again.
				UpdateList();
			}
		}

		public void ConvertAllActionUpdate(Object Sender)
		{
			ConvertAllAction.Enabled = FSettings.OnConvertAll != null;
		}

		/// <summary>
		/// With one item selected, a copy goes into FCyveviaFileInfo. Otherwise the selected objects
		/// are collected in list order into FCyveviaFileInfoAr. Either way the dialog closes with mrOk.
		/// </summary>
		public void OpenActionExecute(Object Sender)
		{
			if (ListView.SelCount == 1)
			{
				// If the item has no Data, the copy keeps its previous, initially empty path, and
				// GetCyveviaFileInfo later returns null.
				if (ListView.Selected != null && ListView.Selected.Data != null)
					FCyveviaFileInfo.Assign(ListView.Selected.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo);
			}
			else
			{
				// Also reached with nothing selected: the array then has length 0,
				// GetCyveviaFileList returns an empty string, and ShowDlg returns "" rather than
				// null.
				int iSelCount = ListView.SelCount;

				int i = 0;
				FCyveviaFileInfoAr = new CyveviaFileInfoListUnit.TCyveviaFileInfo[iSelCount];

				int lLast = ListView.Items.Count - 1;

				for (int iItem = 0; iItem <= lLast; iItem++)
				{
					if (ListView.Items[iItem].Selected)
					{
						// These are references to objects owned by FFileList and not copies. They
						// are read by GetCyveviaFileList before the form is freed.
						FCyveviaFileInfoAr[i] = ListView.Items[iItem].Data as CyveviaFileInfoListUnit.TCyveviaFileInfo;
						i++;
					}
				}
			}

			ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
		}

		public void SearchTextEditChange(Object Sender)
		{
			// In direct-search mode the button stays enabled even with empty text, since clicking
			// it just reloads the list from the source.
			FindSpeedButton.Enabled = SearchTextEdit.Text != "" || FDirectSearch;
		}

		public void FindSpeedButtonClick(Object Sender)
		{
			if (FDirectSearch)
			{
				// Direct mode hands the text to the source through a full UpdateList.
				UpdateList();
			}
			else
			{
				bool lFound = false;
				int lStartItemIndex;

				// Incremental search starts just after the current selection, e.g. selection at
				// index 3 starts the scan at 4, so repeated clicks step through matches.
				if (ListView.Selected != null)
					lStartItemIndex = ListView.Selected.Index + 1;
				else
					lStartItemIndex = 0;

				for (int i = lStartItemIndex; !lFound && i < ListView.Items.Count; i++)
				{
					TListItem lListItem = ListView.Items[i];
					if (StrUtils.AnsiContainsText(lListItem.Caption + "\u0001" + lListItem.SubItems.get_Strings(1),
						SearchTextEdit.Text))
					{
						lFound = true;
						ListView.ItemIndex = i;
						ListView.ItemFocused = ListView.Items[i];
						ListView.Items[i].MakeVisible(false);
						ListView.Items[i].Selected = true;

						ListView.SetFocus();
					}
				}

				if (!lFound)
				{
					// The recursive retry below sets ItemIndex to 0, so a second miss lands in the
					// else branch and the recursion stops after one restart.
					if (ListView.ItemIndex > 0)
					{
						if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(2204, GetFileSelectionDlgStr("FileSelectionDlgUnit:rsSearchTextNotFoundStartFromTop"),
							CYVEVIAMessagesUnit.TAskMsgBtn.abYes) == CYVEVIAMessagesUnit.TAskMsgResult.arYes)
						{
							ListView.ItemIndex = 0;
							FindSpeedButtonClick(Sender);
						}
					}
					else
					{
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.ekInformation, 2205,
						  GetFileSelectionDlgStr("FileSelectionDlgUnit:rsSearchTextNotFound"), "", "");
						if (ListView.Items.Count > 0)
							ListView.ItemIndex = 0;
					}
				}
			}
		}

		public void OpenSingleFormActionExecute(Object Sender)
		{
			if (FSettings.OnOpenSingleForm != null && ListView.Selected != null)
			{
				if (ListView.Selected.Data != null)
				{
					CyveviaFileInfoListUnit.TCyveviaFileInfo lCyveviaFileInfo = ListView.Selected.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo;
					// Passes the text of the outline node currently selected and the version shown
					// in VisualVersionLabel; both were filled by ListViewSelectItem for this item.
					FSettings.OnOpenSingleForm(lCyveviaFileInfo.AbsoluteFilePath, FileContentOutline.get_Items(FileContentOutline.SelectedItem).Text, VisualVersionLabel.Caption);
				}
			}
		}

		public void OpenSingleFormActionUpdate(Object Sender)
		{
			OpenSingleFormAction.Enabled = FSettings.OnOpenSingleForm != null;
		}

		public void AnalysisReportActionExecute(Object Sender)
		{
			TStringList lFileNames = new TStringList();
			try
			{
				// Collects the bare file names (captions, not full paths) of every listed item,
				// selected or not.
				for (int i = 0; i <= ListView.Items.Count - 1; i++)
					lFileNames.Add(ListView.Items[i].Caption);

				if (FSettings.OnAnalysisReport != null)
				{
					FSettings.OnAnalysisReport(lFileNames);
					UpdateList();
				}
			}
			finally
			{
				lFileNames.Free();
			}
		}

		public void AnalysisReportActionUpdate(Object Sender)
		{
			// Needs both the callback and an enabling predicate that returns true; a missing
			// predicate disables the action.
			AnalysisReportAction.Enabled = FSettings.OnAnalysisReport != null && FSettings.OnAnalysisReportEnabled != null && FSettings.OnAnalysisReportEnabled();
		}

		public void EmailActionExecute(Object Sender)
		{
			// Relies on EmailActionUpdate, which enables the action only when exactly one item is
			// selected.
			if (FSettings.OnEmailAction != null)
				FSettings.OnEmailAction((ListView.Selected.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo).AbsoluteFilePath);
		}

		public void EmailActionUpdate(Object Sender)
		{
			this.EmailAction.Enabled = this.EmailAction.Visible && this.ListView.SelCount == 1;
		}

		public void OnlyShowFilesWithAdminIdEditExit(Object Sender)
		{
			UpdateList(false);
		}

		public void PrintActionExecute(Object Sender)
		{
			// Hands over the list view itself; PrintActionUpdate keeps this disabled without a
			// callback or with an empty list.
			FSettings.OnPrint(ListView);
		}

		public void PrintActionUpdate(Object Sender)
		{
			PrintAction.Enabled = FSettings.OnPrint != null && ListView.Items.Count > 0;
		}

		public void OnlyShowFilesWithFormXXEditExit(Object Sender)
		{
			UpdateList(false);
		}

		public void OnlyShowFilesWithAHCheckBoxClick(Object Sender)
		{
			UpdateList(false);
		}

		public void FinancialYearEndYearComboBoxChange(Object Sender)
		{
			// Refetches only when OnFillList3 is absent; with it, year and month filtering is done
			// locally on the loaded list, so a light update is enough.
			UpdateList(!(FSettings.OnFillList3 != null));
		}

		public void FinancialYearEndDateComboBoxChange(Object Sender)
		{
			UpdateList(!(FSettings.OnFillList3 != null));
		}

		public void PresentYearRadioButtonClick(Object Sender)
		{
			UpdateList(!(FSettings.OnFillList3 != null));
		}

		public void PreviousYearRadioButtonClick(Object Sender)
		{
			UpdateList(!(FSettings.OnFillList3 != null));
		}

		public void FileExtentionComboBoxChange(Object Sender)
		{
			UpdateList();
		}

		public void ListViewDblClick(Object Sender)
		{
			this.OpenAction.Execute();
		}

		public void ListViewSelectItem(Object Sender, TListItem Item, bool Selected)
		{
			// The outline and version label are filled only when a content callback is set;
			// deselecting clears both so they never show a stale file.
			if (FSettings.FOnFileContentOutline != null)
			{
				if (Selected)
				{
					string iVisualVersion = null;
					bool iIsTaxReport = false;
					CyveviaFileInfoListUnit.TCyveviaFileInfo lCyveviaFileInfo = Item.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo;
					// The callback fills FileContentOutline and returns the version through
					// iVisualVersion.
					FSettings.FOnFileContentOutline(lCyveviaFileInfo.AbsoluteFilePath, lCyveviaFileInfo.Description,
												  FileContentOutline, ref iVisualVersion, ref iIsTaxReport);
					VisualVersionLabel.Caption = iVisualVersion;
				}
				else
				{
					VisualVersionLabel.Caption = SysUtils.EmptyStr;
					FileContentOutline.Clear();
				}
			}
		}

		public void FileContentOutlineDblClick(Object Sender)
		{
			OpenSingleFormActionExecute(Sender);
		}

		public void K3CheckBoxClick(Object Sender)
		{
			UpdateList(false);
		}

		public void FileSelectedInList(Object Sender)
		{
			// Shared Update handler for several actions that need at least one selected item;
			// Sender must be a TAction.
			TAction lAction = (TAction)Sender;

			lAction.Enabled = lAction.Visible && ListView.SelCount >= 1;
		}

		public void DeleteActionExecute(Object Sender)
		{
			// Acts on ListView.Selected only, the first selected item, even when several are
			// selected.
			CyveviaFileInfoListUnit.TCyveviaFileInfo lCyveviaFileInfo = ListView.Selected.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo;
			if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(0,
				SysUtils.Format(GetFileSelectionDlgStr("FileSelectionDlgUnit:rsDoYouWantToDelete"), new object[] { lCyveviaFileInfo.AbsoluteFilePath }), CYVEVIAMessagesUnit.TAskMsgBtn.abYes) == CYVEVIAMessagesUnit.TAskMsgResult.arYes)
			{
				// The file is removed from disk and the list fully reloaded, so FFileList and the
				// items are rebuilt without it.
				SysUtils.DeleteFile(lCyveviaFileInfo.AbsoluteFilePath);
				UpdateList();
			}
		}

		public void ChangePathActionExecute(Object Sender)
		{
			string lPath = FSettings.LocalPath;
			// LocalPath is the source folder when no bureau is used; the list reloads only if the
			// path dialog is confirmed.
			if (EditPathDlgUnit.TChangePathForm.Execute(ref lPath, this, false, null))
			{
				FSettings.LocalPath = lPath;
				UpdateList();
			}
		}

		public void FilterRadioGroupClick(Object Sender)
		{
			UpdateList();
		}

		public void SearchTextEditClick(Object Sender)
		{
			if (FDirectSearch)
			{
				// Clears the grey italic placeholder that Init puts into the search box, so the
				// user starts typing into an empty field.
				if (SearchTextEdit.Text == GetFileSelectionDlgStr("FileSelectionDlgUnit:rsStateSearchCriteria"))
				{
					SearchTextEdit.Text = "";
					SearchTextEdit.Font.Color = Graphics.clWindowText;
					SearchTextEdit.Font.Style = default(TFontStyles);
				}
			}
		}

		public void FormShow(Object Sender)
		{
			if (FDirectSearch)
			{
				FilterRadioGroup.SetFocus();
			}
			// Multi-selection is applied when the form is shown, from the value that Init copied
			// from the settings.
			ListView.MultiSelect = FMultiSelect;
		}

		public void SSNFilterEditExit(Object Sender)
		{
			// Written back to the settings because UpdateList reads Ssn from FSettings when
			// building the query.
			FSettings.Ssn = SSNFilterEdit.Text;
			UpdateList();
		}

		public void OpenSingleFormDlgActionExecute(Object Sender)
		{
			CyveviaFileInfoListUnit.TCyveviaFileInfo lCyveviaFileInfo = ListView.Selected.Data as CyveviaFileInfoListUnit.TCyveviaFileInfo;
			// Closes the dialog with mrOk only when the callback reports success; FCyveviaFileInfo
			// is not touched here.
			if (FSettings.OnOpenSingleFormDlg(lCyveviaFileInfo.AbsoluteFilePath))
				this.ModalResult = (TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
		}

		public void OpenSingleFormDlgActionUpdate(Object Sender)
		{
			OpenSingleFormDlgAction.Enabled = FSettings.OnOpenSingleFormDlg != null && ListView.SelCount == 1;
		}

		#region Internal methods

		/// <summary>
		/// Converts a radio index to the Tiger filter value. With office, 0 and 2 swap and 1 is
		/// kept; without office, 0 becomes 2 and 1 becomes 0. Example without office: dialog index
		/// 1 yields 0.
		/// </summary>
		internal int MapDlgFilterToTigerFilter(int aIndex)
		{
			if ((bool)FIsVersionWithOffice)
				switch (aIndex)
				{
					case 0: return 2;

					case 2: return 0;
				}
			else
				switch (aIndex)
				{
					case 0: return 2;

					case 1: return 0;
				}

			return aIndex;
		}

		/// <summary>
		/// Reverse mapping, where -1 also selects index 0. Init calls it with 2, which returns 0 in
		/// both modes, so the first radio item starts selected.
		/// </summary>
		internal int MapTigerFiltertoDlgFilter(int aIndex)
		{
			if ((bool)FIsVersionWithOffice)
				switch (aIndex)
				{
					case -1: return 0;

					case 0: return 2;

					case 2: return 0;
				}
			else
				switch (aIndex)
				{
					case -1: return 0;

					case 0: return 1;

					case 2: return 0;
				}

			return aIndex;
		}

		internal CyveviaFileInfoListUnit.TCyveviaFileInfo GetCyveviaFileInfo()
		{
			CyveviaFileInfoListUnit.TCyveviaFileInfo lCyveviaFileInfo;
			// Returns a fresh copy that the caller owns and must free, or null when no single file
			// was chosen.
			if (FCyveviaFileInfo != null && FCyveviaFileInfo.AbsoluteFilePath != "")
			{
				lCyveviaFileInfo = new CyveviaFileInfoListUnit.TCyveviaFileInfo();
				lCyveviaFileInfo.Assign(this.FCyveviaFileInfo);
			}
			else
				lCyveviaFileInfo = null;

			return lCyveviaFileInfo;
		}

		internal string GetCyveviaFileList()
		{
			// A null array counts as length 0, so the loop is skipped and "" is returned.
			int lLast = (this.FCyveviaFileInfoAr != null ? this.FCyveviaFileInfoAr.Length : 0) - 1;

			string lResult = "";
			// Joins paths with ';', e.g. two selections a and b give "a;b". The array points into
			// FFileList, so this must run before the form is freed.
			for (int i = 0; i <= lLast; i++)
			{
				if (i == 0)
					lResult = this.FCyveviaFileInfoAr[i].AbsoluteFilePath;
				else
					lResult = lResult + ";" + this.FCyveviaFileInfoAr[i].AbsoluteFilePath;
			}

			return lResult;
		}

		/// <summary> 
		/// Returns a bitvector with the corresponding bits set for the different settings.
		/// </summary>
		internal int GetMask()
		{
			int lResult = 0;

			// One bit per file type. ClosingOfBooks and TransactionAnalysis share bit 2, and any
			// other type yields 0.
			switch (FSettings.FFileType)
			{
				case TFileType.ftAudit: lResult += 8; break;
				case TFileType.ftClosingOfBooks: lResult += 2; break;
				case TFileType.ftCompanyGroup: lResult += 32; break;
				case TFileType.ftDocument: lResult += 16; break;
				case TFileType.ftTax: lResult += 4; break;
				case TFileType.ftTransactionAnalysis: lResult += 2; break;
			}

			return lResult;
		}

		internal string ConvertSearchText(string aText)
		{
			if (aText == GetFileSelectionDlgStr("FileSelectionDlgUnit:rsStateSearchCriteria"))
				return "";
			else
				return aText;
		}

		// Sets the available fields for the selected
		internal void SetAvailableFields()
		{
			 int iMask = GetMask();

			int lLast = ListView.Columns.Count - 1;
			for (int i = 0; i <= lLast; i++)
			{
				// A column stays visible only if its Tag has every mask bit. Example: mask 4 (tax)
				// keeps Tag 6 (6 & 4 = 4) and collapses Tag 8. A mask of 0 keeps every column.
				if ((ListView.get_Column(i).Tag & iMask) != iMask)
				{
					ListView.get_Column(i).Width = 0;
					ListView.get_Column(i).MaxWidth = 1;
				}
			}

			// Column 5 holds the path subitem, which UpdateList leaves blank in bureau mode, so it
			// is collapsed; column 7, the client number, gets a fixed width.
			if (FSettings.IsBureauUsed)
			{
				ListView.get_Column(5).Width = 0;
				ListView.get_Column(5).MaxWidth = 1;
				ListView.get_Column(7).Width = 70;
			}

			// Each filter control is passed with the mask, in turn, to SetHistoricalGUIPropertyUI.
			SetHistoricalGUIPropertyUI(this, ref iMask, OnlyShowFilesWithAdminIdLabel);
			SetHistoricalGUIPropertyUI(this, ref iMask, OnlyShowFilesWithAdminIdEdit);
			SetHistoricalGUIPropertyUI(this, ref iMask, OnlyShowFilesWithFormXXLabel);
			SetHistoricalGUIPropertyUI(this, ref iMask, OnlyShowFilesWithFormXXEdit);
			SetHistoricalGUIPropertyUI(this, ref iMask, OnlyShowFilesWithAHCheckBox);
			SetHistoricalGUIPropertyUI(this, ref iMask, YearGroupBox);
			SetHistoricalGUIPropertyUI(this, ref iMask, PresentYearRadioButton);
			SetHistoricalGUIPropertyUI(this, ref iMask, PreviousYearRadioButton);
			SetHistoricalGUIPropertyUI(this, ref iMask, FinancialYearEndYearLabel);
			SetHistoricalGUIPropertyUI(this, ref iMask, FinancialYearEndDateLabel);
			SetHistoricalGUIPropertyUI(this, ref iMask, FinancialYearEndYearComboBox);
			SetHistoricalGUIPropertyUI(this, ref iMask, FinancialYearEndDateComboBox);
			SetHistoricalGUIPropertyUI(this, ref iMask, K3CheckBox);
			SetHistoricalGUIPropertyUI(this, ref iMask, FilterRadioGroup);

			// Shown whenever any extension exists, but enabled only when there is a choice of more
			// than one.
			FileExtentionComboBox.Visible = FileExtentionComboBox.Items.Count > 0;
			FileExtentionComboBox.Enabled = FileExtentionComboBox.Items.Count > 1;
			TypeOfFileLabel.Visible = FileExtentionComboBox.Items.Count > 0;
			TypeOfFileLabel.Enabled = FileExtentionComboBox.Items.Count > 0;

            // These filter controls stay visible only if their OnFillList callback is assigned and
            // they were still visible after the calls above.
            OnlyShowFilesWithFormXXLabel.Visible = FSettings.OnFillList1 != null && OnlyShowFilesWithFormXXLabel.Visible;
            OnlyShowFilesWithFormXXEdit.Visible = FSettings.OnFillList1 != null && OnlyShowFilesWithFormXXEdit.Visible;

            OnlyShowFilesWithAdminIdEdit.Visible = FSettings.OnFillList1 != null && OnlyShowFilesWithAdminIdEdit.Visible;
            OnlyShowFilesWithAdminIdLabel.Visible = FSettings.OnFillList1 != null && OnlyShowFilesWithAdminIdLabel.Visible;
            OnlyShowFilesWithAHCheckBox.Visible = FSettings.OnFillList2 != null && OnlyShowFilesWithAHCheckBox.Visible;
        }

		// Sets a number of constant things
		internal void SetContentInFields()
		{
			FinancialYearEndYearComboBox.Items.Add(GetFileSelectionDlgStr("FileSelectionDlgUnit:rsAllYears"));
			// Index 0 is "all years"; indices 1 to 11 are the current year down to ten years back.
			// UpdateList reverses this as CurrentYear - (index - 1).
			for (int i = 0; i < 11; i++)
			{
				ushort y = (ushort)(SysUtils.CurrentYear() - i);
				string ys = SysUtils.IntToStr(y);
				FinancialYearEndYearComboBox.Items.Add(ys);
			}

			// FiscalYearEndMonth holds year * 100 + month. With year part Y - 2, where Y is the
			// current year, the index is 3, which is the entry for Y - 2; a zero year selects "all
			// years".
			var FYEY = (ushort)(FSettings.FiscalYearEndMonth / 100);
			if (FYEY == 0)
				FinancialYearEndYearComboBox.ItemIndex = 0;
			else
				FinancialYearEndYearComboBox.ItemIndex = Elrevia.Vcl.Units.Math.Min(SysUtils.CurrentYear() - FYEY + 1, FinancialYearEndYearComboBox.Items.Count);

			FinancialYearEndDateComboBox.Items.Add(GetFileSelectionDlgStr("FileSelectionDlgUnit:rsAllMonths"));
			// Index 0 is "all months"; indices 1 to 12 are month names with the first letter
			// upper-cased, so an index equals its month number.
			for (int i = 1; i < 13; i++)
				FinancialYearEndDateComboBox.Items.Add(SysUtils.UpperCase(SysUtils.LongMonthNames[i - 1].Substring(0, 1), TLocaleOptions.loUserLocale) + SysUtils.LongMonthNames[i - 1].Substring(1));

			FinancialYearEndDateComboBox.ItemIndex = FSettings.FiscalYearEndMonth;

			// The month part selects its own index directly, e.g. a value ending in 06 selects the
			// sixth month; 0 selects "all months".
			var FYEM = (ushort)(FSettings.FiscalYearEndMonth % 100);
			if (FYEM == 0)
				FinancialYearEndDateComboBox.ItemIndex = 0;
			else
				FinancialYearEndDateComboBox.ItemIndex = Elrevia.Vcl.Units.Math.Min(FYEM, FinancialYearEndDateComboBox.Items.Count);
		}

		internal void Init(TFileSelectionSettings aSettings)
		{
			FSettings = aSettings;
			FFileList = new CyveviaFileInfoListUnit.TCyveviaFileInfoList();
			FCyveviaFileInfo = new CyveviaFileInfoListUnit.TCyveviaFileInfo();
			FCyveviaFileInfoAr = null;

			// Direct search needs bureau mode, the settings flag, and the functionality state
			// reported by the Tiger connection.
			FDirectSearch = FSettings.IsBureauUsed && FSettings.FDirectSearch && (bool)tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetFunctionalityState("ShowNewByraForteckning");

			FMultiSelect = FSettings.MultiSelect;

			FAdminGuid = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetAdministratorGuid(tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName);

			if (FSettings.OkButtonStr != "")
				this.OpenAction.Caption = FSettings.OkButtonStr;

			// The extension combo must be filled before SetAvailableFields, which sets its
			// visibility from the item count.
			FileExtentionComboBox.Items.CommaText = FSettings.FileExtensions.CommaText;
			FileExtentionComboBox.ItemIndex = FSettings.FileExtensionIndex;
			SSNFilterEdit.Text = FSettings.Ssn;

			SetAvailableActions();
			SetAvailableFields();
			SetContentInFields();

			RearrangeComponents();

			// Taken after RearrangeComponents, so the laid-out width becomes the smallest allowed
			// width.
			Constraints.MinWidth = (TConstraintSize)this.Width;

			if (FSettings.OnPrint == null)
			{
				PrintButton.Visible = false;
				// Moves Close into the place of the hidden Print button.
				CloseButton.Left = PrintButton.Left;
			}

			if (FDirectSearch)
			{
				int infoValue;
				tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetSystemFilterInfo(FAdminGuid, out infoValue, out FIsVersionWithOffice);

				if ((bool)FIsVersionWithOffice)
				{
					FilterRadioGroup.Items.CommaText = GetFileSelectionDlgStr("FileSelectionDlgUnit:rsFilterRadioGroupWithOffice");
				}
				else
				{
					FilterRadioGroup.Items.CommaText = GetFileSelectionDlgStr("FileSelectionDlgUnit:rsFilterRadioGroupNoOffice");
				}

				// One column per item puts all filter choices on a single row.
				FilterRadioGroup.Columns = FilterRadioGroup.Items.Count;
				FilterRadioGroup.ItemIndex = MapTigerFiltertoDlgFilter(2);

				FindSpeedButton.Enabled = true;
			}

			UpdateList();
			// The placeholder is set after the first load. Later, ConvertSearchText turns it back
			// into an empty search string before it reaches the query.
			if (FDirectSearch)
			{
				SearchTextEdit.Text = GetFileSelectionDlgStr("FileSelectionDlgUnit:rsStateSearchCriteria");
				SearchTextEdit.Font.Color = Graphics.clGray;
				SearchTextEdit.Font.Style = TFontStyles.fsItalic;
			}
		}

		internal void UpdateList(bool FullUpdate = true)
				{
					CyveviaFileInfoListUnit.TCyveviaFileInfo fi;
					TListItem li;
					bool lShowFile;
					int iLocalYear, iLocalMonth, iUtvecklingsAr;
					// Query arguments; all of them are set by PutValues before use.
					CyveviaFileInfoListUnit.TCyveviaFileInfoQueryArgs lArgs = default(CyveviaFileInfoListUnit.TCyveviaFileInfoQueryArgs);

                    ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(Elrevia.Vcl.Units.Controls.crHourGlass);
					// Items are cleared before the list they point into can be freed below.
					ListView.Clear();
					try
                    {
                        // The year radio buttons take priority over the combos; the period then
                        // has month 0, e.g. previous year Y - 1 gives (Y - 1) * 100.
                        if (PresentYearRadioButton.Visible)
						{
							// Show files from current year or from previous one

							if (FSettings.FTaxIncomeYear > 0)
								iUtvecklingsAr = FSettings.FTaxIncomeYear;
							else
								iUtvecklingsAr = SysUtils.CurrentYear();

							if (PresentYearRadioButton.Checked)
								iLocalYear = iUtvecklingsAr;
							else
								iLocalYear = iUtvecklingsAr - 1;

							iLocalMonth = 0;

							iUtvecklingsAr = iLocalYear * 100;
						}
						else
						{
							// Show only files with a certain financial year

							if (FinancialYearEndYearComboBox.ItemIndex == 0) // 'All years'
								iLocalYear = 0;
							else
								iLocalYear = SysUtils.CurrentYear() - (FinancialYearEndYearComboBox.ItemIndex - 1);

							// Combo indices map straight to month numbers, so the period is year *
							// 100 + month, and "all years" gives year 0.
							iLocalMonth = FinancialYearEndDateComboBox.ItemIndex;

							iUtvecklingsAr = iLocalYear * 100 + iLocalMonth;
						}

						// With OnFillList3, a full fetch uses the settings' fiscal period, while
						// the chosen year and month are applied later per file by that callback.
						if (FullUpdate && FSettings.OnFillList3 != null)
							iUtvecklingsAr = FSettings.FiscalYearEndMonth;

						// A light update (FullUpdate false) keeps the current FFileList and only
						// reapplies the filter callbacks below.
						if (FullUpdate)
						{
							if (FFileList != null)
								FFileList.Free();
							FFileList = null;

							if (FDirectSearch)
							{
								if (FSettings.OnGetFileInfoList != null)
								{
									// Direct search sends the search text, the mapped filter and
									// the administrator GUID, with an empty path.
									lArgs.PutValues(FSettings.FileExtensions.get_Strings(FileExtentionComboBox.ItemIndex), FSettings.Ssn, "", iUtvecklingsAr, ConvertSearchText(SearchTextEdit.Text), MapDlgFilterToTigerFilter(FilterRadioGroup.ItemIndex), FAdminGuid);
									FFileList = FSettings.OnGetFileInfoList(lArgs);
								}
							}
							else
							{
								string iPath;
								// The source path is the settings GUID in bureau mode, otherwise
								// the local folder; no search text or filter is sent.
								if (FSettings.IsBureauUsed)
									iPath = FSettings.Guid;
								else
									iPath = FSettings.LocalPath;

								if (FSettings.OnGetFileInfoList != null)
								{
									lArgs.PutValues(FSettings.FileExtensions.get_Strings(FileExtentionComboBox.ItemIndex), FSettings.Ssn, iPath, iUtvecklingsAr, "", 0, "");
									FFileList = FSettings.OnGetFileInfoList(lArgs);
								}
							}
						}

                        // Stays null when no OnGetFileInfoList callback exists, and the count then
                        // shows 0.
                        if (FFileList != null)
                        {
                            for (int i = 0; i < FFileList.Count; i++)
                            {
                                 fi = FFileList.get_Items(i);
                                lShowFile = true;

                                // Each assigned callback overwrites lShowFile, so when several are
                                // set, the last one in the order 1 to 4 decides.
                                if (FSettings.OnFillList1 != null)
                                    lShowFile = FSettings.OnFillList1(fi.AbsoluteFilePath, OnlyShowFilesWithFormXXEdit.Text, OnlyShowFilesWithAdminIdEdit.Text);
                                if (FSettings.OnFillList2 != null)
                                    lShowFile = FSettings.OnFillList2(fi.AbsoluteFilePath, PreviousYearRadioButton.Checked, OnlyShowFilesWithAHCheckBox.Checked);
                                if (FSettings.OnFillList3 != null)
                                    lShowFile = FSettings.OnFillList3(fi.AbsoluteFilePath, iLocalYear, iLocalMonth);
                                if (FSettings.OnFillList4 != null)
                                    lShowFile = FSettings.OnFillList4(fi.AbsoluteFilePath, K3CheckBox.Checked);

                                if (lShowFile)
                                {
                                    // The subitem order (date, description, fiscal year, SSN,
                                    // path, creator, client number) is what column indices 5 and 7
                                    // and the search on SubItems[1] rely on.
                                    li = ListView.Items.Add();
                                    li.Caption = SysUtils.ExtractFileName(fi.AbsoluteFilePath);
                                    li.SubItems.Add(fi.LastChangedDateStr);
                                    li.SubItems.Add(fi.Description);
                                    li.SubItems.Add(fi.FiscalYearId);
                                    li.SubItems.Add(fi.ClientSsn);
                                    if (FSettings.IsBureauUsed)
                                        li.SubItems.Add("");
                                    else
                                        li.SubItems.Add(SysUtils.ExtractFilePath(fi.AbsoluteFilePath));
                                    li.SubItems.Add(fi.CreatedBy);
                                    li.SubItems.Add(fi.ClientNumber);
                                    // Keeps a reference to the entry in FFileList, which
                                    // OpenActionExecute and the action handlers read back.
                                    li.Data = fi;
                                }
                            }

                            NumberOfFilesLabel.Caption = GetFileSelectionDlgStr("FileSelectionDlgUnit:rsNumberOfFiles") + ": " + SysUtils.IntToStr(ListView.Items.Count);
                        }
                        else
                            NumberOfFilesLabel.Caption = GetFileSelectionDlgStr("FileSelectionDlgUnit:rsNumberOfFiles") + ": 0";
                    }
					finally
					{
						// Pops the hourglass pushed above, even when a callback throws.
						ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor();
					}
				}

		#endregion

		[Elrevia.Delphi.TMethod(4u)]
		public static string ShowDlg(TFileSelectionForm.MetaTFileSelectionForm Self, TFileSelectionSettings Settings)
		{
			string _ShowDlg_result;
			CyveviaFileInfoListUnit.TCyveviaFileInfo FileSelection;

			// Convenience overload: only the path string is kept, and the single-selection copy is
			// freed here.
			_ShowDlg_result = ShowDlg(Self, Settings, out FileSelection);
			if (FileSelection != null)
			{
				FileSelection.Free();
			}
			return _ShowDlg_result;
		}

		[Elrevia.Delphi.TMethod(4u)]
		public static string ShowDlg(TFileSelectionForm.MetaTFileSelectionForm Self, TFileSelectionSettings Settings, out CyveviaFileInfoListUnit.TCyveviaFileInfo FileSelection)
		{
			FileSelection = null;

			// Bureau mode needs a successful login first; on failure nothing is shown and null is
			// returned.
			if (Settings.IsBureauUsed && !tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login())
			{
				FileSelection = null;
				return null;
			}

			TFileSelectionForm dlg = new TFileSelectionForm(null);
			try
			{
				dlg.Init(Settings);
				if (dlg.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk)
				{
					// A single selection returns its path and hands the copy to the caller.
					// Otherwise the joined multi-selection paths are returned. Both are read
					// before dlg.Free, which frees FFileList.
					FileSelection = dlg.GetCyveviaFileInfo();
					if (FileSelection != null)
						return FileSelection.AbsoluteFilePath;
					else
						return dlg.GetCyveviaFileList();
				}
			}
			finally
			{
				dlg.Free();
			}

			// Reached when the dialog closes with anything but mrOk.
			return null;
		}

		public TFileSelectionForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

        [Elrevia.Delphi.TIdentifier("CreateNew")]
		public TFileSelectionForm(System.ComponentModel.Component AOwner, int Dummy = 0, [System.Runtime.InteropServices.In] TCustomForm.__n0be0df517a220723ab663310 ADummy = default(TCustomForm.__n0be0df517a220723ab663310)) : base(AOwner, Dummy, ADummy)
		{
		}
        #endregion
    }
}
