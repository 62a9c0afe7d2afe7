/*
 * Loads a delimited text file into a virtual list view and lets the user map each column to an
 * account number, an account name or one of the yearly amount kinds. It then imports accounts and
 * closing balances through the accounts manager. LoadFromFile parses FData with the chosen or
 * detected field separator, drops blank and short rows, rebuilds the columns and auto-maps the
 * first ones. SetImportColumnKind validates a column, collects warnings and enables the import
 * button. ImportButtonClick makes sure enough financial years exist, then queues progress-dialog
 * processes that zero balances, upsert accounts, write balances per year and run balance fixes for
 * unchosen years. The skip-rows, separator and OEM controls all reload, with FIsLoadingFile and
 * FSkipFirstUpDownUpdating guarding against nested reloads.
 */
namespace NoTextImportFormUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("NoTextImportFormUnit")]
	public partial class TNoTextImportForm : Elrevia.Vcl.TForm
	{
		public Elrevia.Vcl.TOpenDialog OpenDialog;
		public Elrevia.Vcl.TPanel EmbeddedHelpPanel;
		public Elrevia.Vcl.TLabel EmbeddedHelpLabel;
		public Elrevia.Vcl.TBevel EmbeddedHelpBevel;
		public Elrevia.Vcl.TLabel EmbeddedHelpHeaderLabel;
		public Elrevia.Vcl.TPanel EmbeddedHelpImagePanel;
		public Elrevia.Vcl.TImage EmbeddedHelpImage;
		public Elrevia.Vcl.TLabel Label6;
		public Elrevia.Vcl.TPanel Panel2;
		public Elrevia.Vcl.TButton ImportButton;
		public Elrevia.Vcl.TButton CancelButton;
		public Elrevia.Vcl.TBevel Bevel1;
		public Elrevia.Vcl.TPanel Panel1;
		public Elrevia.Vcl.TListView ListView;
		public Elrevia.Vcl.TPanel Panel5;
		public Elrevia.Vcl.TLabel Label10;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TSpeedButton OpenButton;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TEdit FileNameEdit;
		public Elrevia.Vcl.TCheckBox OemCheckBox;
		public Elrevia.Vcl.TComboBox FieldSeparatorComboBox;
		public Elrevia.Vcl.TLabel OtherFieldSeparatorLabel;
		public Elrevia.Vcl.TImageList AdjustLineHeightImageList;
		public Elrevia.Vcl.TEdit OtherFieldSeparatorEdit;
		public Elrevia.Vcl.TButton AccountGroupingButton;
		public Elrevia.Vcl.TSpeedButton ShowWarningsButton;
		public Elrevia.Vcl.TRadioButton KommaRadioButton;
		public Elrevia.Vcl.TRadioButton PunktumRadioButton;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TPopupMenu ImportColumnMenu;
		public Elrevia.Vcl.TPanel SkipFirstPanel;
		public Elrevia.Vcl.TEdit SkipFirstEdit;
		public Elrevia.Vcl.TUpDown SkipFirstUpDown;
		/// <summary>
		/// Parsed file content, one line per row, split into fields by its Separator; rows are
		/// removed here by skipping, trimming and short-row filtering, so row indexes refer to the
		/// filtered data, not to file lines.
		/// </summary>
		internal SeparatedStringList.TSeparatedStringList FData;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;
		/// <summary>
		/// Set in ImportButtonClick to the most recent financial years; the year indexes from
		/// ImportColumnYearIndex are looked up in this list.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IFinancialYearList FFinancialYears;
		internal AccountsManagerInterfaceUnit.IAccountQuery FAccountQuery;
		internal AccountsManagerInterfaceUnit.IAccountList FAccountList;
		/// <summary>
		/// The query's financial-year id serves as a cache key: FBalanceList is refetched only when
		/// the year being processed differs, and ImportAccountsFinished sets it to -1 to force a
		/// refetch.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IBalanceQuery FBalanceQuery;
		internal AccountsManagerInterfaceUnit.IBalanceList FBalanceList;
		/// <summary>
		/// Journal-entry info captured before the import runs and written back afterwards, only
		/// when at least one year column is chosen.
		/// </summary>
		internal Elrevia.Vcl.TList FJournalInfoList;
		/// <summary>
		/// Lines removed for having two or fewer fields; listed by ShowWarningsButtonClick.
		/// </summary>
		internal Elrevia.Vcl.TStringList FDeletedRows;
		/// <summary>
		/// Per-line validation messages added by SetImportColumnKind; cleared on each reload.
		/// </summary>
		internal Elrevia.Vcl.TStringList FWarningMessages;
		/// <summary>
		/// Zero-stripped account ids seen more than once in the account-number column.
		/// </summary>
		internal Elrevia.Vcl.TStringList FDuplicateAccounts;
		/// <summary>
		/// True while LoadFromFile rebuilds the grid; SetImportColumnKind then skips per-column
		/// AutoFit and SkipFirstUpDownChangingEx skips reloading.
		/// </summary>
		internal bool FIsLoadingFile;
		/// <summary>
		/// Set by OpenButtonClick so the "there are warnings" notice is shown at most once per
		/// opened file; LoadFromFile clears it after showing.
		/// </summary>
		internal bool FShowWarningMsgDlg;
		/// <summary>
		/// Decimal mark assumed in the file; TryStrToCurr turns its last occurrence into the locale
		/// separator. Kept in step with the two radio buttons by RadioButtonClick.
		/// </summary>
		internal char FDecimalSeparatorInFile;
		internal ProgressDialog.TProgressDialog FProgressDialog;
		internal int FNumOfBalanceAccounts;
		/// <summary>
		/// Re-entrancy counter: nonzero while SkipFirstUpDownChangingEx writes the edit, so
		/// SkipFirstEditChange does not push the value back into the up-down.
		/// </summary>
		internal int FSkipFirstUpDownUpdating;
		public void AccountGroupingButtonClick(object Sender)
		{
			
		}
		
		/// <summary>
		/// A custom separator is applied only once something non-blank is typed; a blank value is
		/// handled on exit instead.
		/// </summary>
		public void OtherFieldSeparatorEditChange(object Sender)
		{
			if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(this.OtherFieldSeparatorEdit.Text)))
			{
				// Reloads without separator detection, which would otherwise overwrite the combo
				// box choice.
				this.LoadFromFile(false, true);
			};
		}
		
		public void OpenButtonClick(object Sender)
		{
			// Starts browsing in the current file's folder, or in the path from RePaths.GetSIEPath
			// when no file has been chosen yet.
			if (!string.IsNullOrEmpty(this.FileNameEdit.Text))
			{
				this.OpenDialog.InitialDir = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(this.FileNameEdit.Text);
			}
			else
			{
				this.OpenDialog.InitialDir = RePaths.Units.RePaths.GetSIEPath(true);
			}
			this.OpenDialog.FileName = this.FileNameEdit.Text;
			if (this.OpenDialog.Execute())
			{
				this.FShowWarningMsgDlg = true;
				// Set before the up-down position is reset so a change handler will not start its
				// own reload before LoadFromFile runs.
				this.FIsLoadingFile = true;
				this.SkipFirstUpDown.Position = 0;
				this.FileNameEdit.Text = this.OpenDialog.FileName;
				// A freshly opened file gets both separator detection and automatic dropping of
				// short rows.
				this.LoadFromFile(true, true);
			};
		}
		
		public void ImportButtonClick(object Sender)
		{
			Elrevia.Vcl.TStringList mFinancialYearDistance = null;
			// The account-number column is required; the exception stops the import before any
			// data is touched.
			if (false == this.IsColumnChoosen(TImportColumnKind.icAccountNo))
			{
				throw new ETextImportException(@"Kolonne for kontonr må angis!");
			}
			TImportColumnKind kind;
			ProgressDialog.TProcess process;
			int i;
			int yearIndex;
			int firstChosenYearIndex;
			int col;
			int NumOfChosenFinancialYears;
			int Answer;
			string Caption;
			
			NumOfChosenFinancialYears = 0;
			firstChosenYearIndex = 0;
			i = 0;
			// Walks from the oldest amount kind down to the current year. i gets (int)kind - 2
			// from the first, oldest, chosen column and is used as the number of financial years
			// that must exist. Unchosen years met after the first chosen one are collected in
			// mFinancialYearDistance for a later balance-fix step.
			for (kind = TImportColumnKind.icAmountPreviousYear9; kind != TImportColumnKind.icAccountName; kind--)
			{
				yearIndex = NoTextImportFormUnit.Units.NoTextImportFormUnit.ImportColumnYearIndex[(int)kind];
				if (this.IsColumnChoosen(kind))
				{
					if (0 == i)
					{
						i = (int)kind - 2;
					}
					if (0 == firstChosenYearIndex)
					{
						firstChosenYearIndex = yearIndex;
					}
					++NumOfChosenFinancialYears;
				}
				else
				{
					if (firstChosenYearIndex > 0)
					{
						if (null == mFinancialYearDistance)
						{
							mFinancialYearDistance = new Elrevia.Vcl.TStringList();
						}
						mFinancialYearDistance.Add(Elrevia.Vcl.Units.SysUtils.IntToStr(yearIndex));
					}
				}
			}
			try
			{
				// Loops until the storage unit has at least i financial years. Each pass opens the
				// financial-year dialog with a caption that says whether years must be created or
				// added and how many are missing, written via IntToWord. Cancelling the dialog, or
				// choosing Cancel on the follow-up warning, abandons the import.
				while (i > ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count)
				{
					Caption = @"Du må " + Elrevia.Vcl.Units.StrUtils.IfThen(0 == ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count, @"opprette ", @"legge til ") + IntToWord(i - ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count) + @" regnskapsperiode" + Elrevia.Vcl.Units.StrUtils.IfThen(i > 1, @"r.", @".");
					if (false == UpdateFinancialYearFormUnit.TUpdateFinancialYearForm.ShowDlg(((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears, false, false, Caption))
					{
						return ;
					}
					else
					{
						if (i > ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count)
						{
							if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Units.StrUtils.IfThen(i > 1, @"For få perioder er blevet registreret. Du må registere %s regnskabsperioder.", @"For få perioder er blevet registreret. Du må registere %s regnskabsperiode."), new object[] {IntToWord(i)}), Elrevia.Vcl.TMsgDlgType.mtWarning, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbOK, Elrevia.Vcl.TMsgDlgBtn.mbCancel}, 0) == Elrevia.Vcl.Units.Controls.mrCancel)
							{
								return ;
							}
						}
					}
				}
			}
			finally
			{
				// Runs even when the import is abandoned: reapplying each column's kind refreshes
				// the year captions from GetColumnText, which depend on the financial years that
				// may just have been added, and revalidates the columns.
				for (col = 0; col < this.ListView.Columns.Count; ++col)
				{
					this.SetImportColumnKind((TImportColumn)this.ListView.Columns[col], ((TImportColumn)this.ListView.Columns[col]).Kind);
				}
			}
			// Takes the last max(i, existing count) years so every chosen column's year index
			// resolves in FFinancialYears.
			this.FFinancialYears = this.FAccountsManager.GetLastXFinancialYearList(Elrevia.Vcl.Units.Math.Max(i, ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count));
			// Asks for overwrite confirmation only once: the loop breaks at the first chosen year
			// that already has balances. Either a No or a Cancel answer aborts the import.
			for (kind = TImportColumnKind.icAmountThisYear; kind <= TImportColumnKind.icAmountPreviousYear9; ++kind)
			{
				if (this.IsColumnChoosen(kind))
				{
					yearIndex = NoTextImportFormUnit.Units.NoTextImportFormUnit.ImportColumnYearIndex[(int)kind];
					if (this.FAccountsManager.AnyBalancesExist(this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId()))
					{
						Answer = AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Elrevia.Vcl.Units.StrUtils.IfThen(NumOfChosenFinancialYears == 1, @"Regnskabsåret eksisterer i forvejen. Ønsker du overskrive saldobalance for den valgte periode?", @"Regnskabsåret eksisterer i forvejen. Ønsker du overskrive saldobalance for de valgte perioder?"), Elrevia.Vcl.TMsgDlgType.mtConfirmation, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbYes, Elrevia.Vcl.TMsgDlgBtn.mbCancel}, 0);
						if (Answer == Elrevia.Vcl.Units.Controls.mrNo || Answer == Elrevia.Vcl.Units.Controls.mrCancel)
						{
							return ;
						}
						break;
					}
				}
			}
			// For each chosen year, queues a process that walks every account in FAccountList and
			// sets its closing balance for that year to zero. Values absent from the file
			// therefore do not survive from an earlier import.
			if (this.FAccountList.GetCount() > 0)
			{
				for (kind = TImportColumnKind.icAmountPreviousYear9; kind != TImportColumnKind.icAccountName; --kind)
				{
					if (this.IsColumnChoosen(kind))
					{
						yearIndex = NoTextImportFormUnit.Units.NoTextImportFormUnit.ImportColumnYearIndex[(int)kind];
						process = this.FProgressDialog.Processes.Add(TImportProcess.ImportProcessRef.Instance);
						(process).Count = this.FAccountList.GetCount();
						(process).Text = @"Nullstiller saldobalanse for " + Elrevia.Vcl.Units.SysUtils.FormatDateTime(@"yyyy", this.FFinancialYears.GetFinancialYear(yearIndex).GetStartDate()) + @"...";
						(process).OnProgress = this.ResetBalancesProgress;
						((TImportProcess)(process)).Kind = kind;
						((TImportProcess)(process)).YearIndex = yearIndex;
					};
				};
			}
			// Account creation runs over every data row. Its finish handler refreshes FAccountList
			// and invalidates the cached balance list so the balance steps queued below can see
			// new accounts.
			process = this.FProgressDialog.Processes.Add();
			(process).Count = this.FData.Count;
			(process).Text = @"Importerer kontoer...";
			(process).OnProgress = this.ImportAccountsProgress;
			(process).OnFinished = this.ImportAccountsFinished;
			// Queues one balance-import process per chosen year, oldest first. For an unchosen
			// year recorded in mFinancialYearDistance, it queues a single-step TBalanceFixProcess
			// instead, which gathers balances via GetBalancesToRestore and applies
			// RestoreSomeBalancesFix to that year's id.
			kind = TImportColumnKind.icAmountPreviousYear9;
			do 
			{
				yearIndex = NoTextImportFormUnit.Units.NoTextImportFormUnit.ImportColumnYearIndex[(int)kind];
				if (this.IsColumnChoosen(kind))
				{
					process = this.FProgressDialog.Processes.Add(TImportProcess.ImportProcessRef.Instance);
					(process).Count = this.FData.Count;
					(process).Text = @"Importerer saldobalanse for " + Elrevia.Vcl.Units.SysUtils.FormatDateTime(@"yyyy", this.FFinancialYears.GetFinancialYear(yearIndex).GetStartDate()) + @"...";
					(process).OnProgress = this.ImportBalancesProgress;
					((TImportProcess)(process)).Kind = kind;
					((TImportProcess)(process)).YearIndex = yearIndex;
				}
				else
				{
					if (null != mFinancialYearDistance)
					{
						if (mFinancialYearDistance.IndexOf(Elrevia.Vcl.Units.SysUtils.IntToStr(yearIndex)) > - 1)
						{
							process = this.FProgressDialog.Processes.Add(TBalanceFixProcess.BalanceFixProcessRef.Instance);
							(process).Count = 1;
							((TBalanceFixProcess)(process)).GetBalancesToRestore(this.FAccountsManager, this.FAccountList);
							(process).Text = @"...";
							(process).OnProgress = ((TBalanceFixProcess)(process)).RestoreSomeBalancesFix;
							((TBalanceFixProcess)(process)).YearUniqueId = this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId();
						}
					}
				}
				--kind;
			}
			while (kind != TImportColumnKind.icAccountName);
			// Observers stay stopped for the whole run and are restarted in the outer finally,
			// even if a process throws.
			this.FAccountsManager.StopObservers();
			try
			{
				if (NumOfChosenFinancialYears > 0)
				{
					this.FJournalInfoList = PreserveBKJournalInfoUnit.TPreserveInfo.GetCurrentJournalEntryInfo(PreserveBKJournalInfoUnit.TPreserveInfo.PreserveInfoRef.Instance, this.FAccountsManager, this.FAccountsManager.AddJournalEntryOriginIfNotExistsGetUniqueId(@"Re", @"Example Audit"), true, false);
				}
				try
				{
					this.FProgressDialog.Text = @"Klargjør for import...";
					// Import metadata (date, source type, file name) is recorded and the form
					// closes with mrOk only when the progress dialog reports success.
					if (this.FProgressDialog.Execute())
					{
						SetInputDate(this);
						SetInputType(this, @"Tekstimport");
						SetInputFile(this, Elrevia.Vcl.Units.SysUtils.ExtractFileName(this.FileNameEdit.Text));
						this.ModalResult = (Elrevia.Vcl.TModalResult)Elrevia.Vcl.Units.Controls.mrOk;
					}
				}
				finally
				{
					if (NumOfChosenFinancialYears > 0)
					{
						// Restores the journal-entry info captured before the run, whether the
						// processes succeeded or not.
						PreserveBKJournalInfoUnit.TPreserveInfo.SetCurrentJournalEntryInfo(PreserveBKJournalInfoUnit.TPreserveInfo.PreserveInfoRef.Instance, this.FAccountsManager, this.FJournalInfoList);
					}
				}
			}
			finally
			{
				if (null != mFinancialYearDistance)
				{
					mFinancialYearDistance.Free();
				}
				this.FAccountsManager.StartObservers();
			}
		}
		
		public void HelpButtonClick(object Sender)
		{
			
		}
		
		public void FieldSeparatorComboBoxChange(object Sender)
		{
			// Index 4 is the custom-separator entry; GetFieldSeparator takes that separator from
			// OtherFieldSeparatorEdit.
			this.OtherFieldSeparatorLabel.Visible = this.FieldSeparatorComboBox.ItemIndex == 4;
			this.OtherFieldSeparatorEdit.Visible = this.OtherFieldSeparatorLabel.Visible;
			if (this.FieldSeparatorComboBox.ItemIndex == 4)
			{
				// No reload yet: the custom edit triggers the reload once it holds text.
				this.OtherFieldSeparatorEdit.SetFocus();
			}
			else
			{
				this.LoadFromFile(false, true);
			};
		}
		
		public void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
		{
			// Key code 112 is F1; help is triggered only when no modifier key is held.
			if (Key == 112 && Shift == default(Elrevia.Vcl.TShiftState))
			this.HelpButtonClick(Sender) ;
		}
		
		public void OemCheckBoxClick(object Sender)
		{
			this.LoadFromFile(false, true);
		}
		
		public void OtherFieldSeparatorEditExit(object Sender)
		{
			// Leaving the custom edit blank falls back to index 0, which GetFieldSeparator maps to
			// a semicolon, and reloads through the combo box handler.
			if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(this.OtherFieldSeparatorEdit.Text)))
			{
				this.FieldSeparatorComboBox.ItemIndex = 0;
				this.FieldSeparatorComboBoxChange(null);
			}
		}
		
		public void FormDestroy(object Sender)
		{
			this.FData.Free();
			this.FDeletedRows.Free();
			this.FWarningMessages.Free();
			this.FDuplicateAccounts.Free();
		}
		
		/// <summary>
		/// OnData handler of the virtual list view: builds the display text of one row on demand
		/// from FData. GetCellText returns blank for missing fields, because rows may have fewer
		/// fields than there are columns.
		/// </summary>
		public void ListViewData(object Sender, Elrevia.Vcl.TListItem Item)
		{
			int i;
			TImportColumn column;
			int row;
			string text;
			Elrevia.Delphi.Currency value;
			
			row = Item.Index;
			for (i = 0; i < this.ListView.Columns.Count; ++i)
			{
				column = (TImportColumn)this.ListView.Columns[i];
				if (column.Kind == TImportColumnKind.icAccountNo)
				{
					// Account numbers are shown with leading zeros removed, matching the id that
					// ImportAccountsProgress stores.
					text = this.RemoveLeadingZeros(GetCellText(this, row, i));
				}
				else
				{
					if (column.Kind >= TImportColumnKind.icAmountThisYear)
					{
						// Amount columns are parsed with the current decimal setting and shown in
						// number format. Unparseable text is displayed as zero here, while
						// GetDataAsCurrency rejects it during validation and import.
						if (this.TryStrToCurr(GetCellText(this, row, i), out value))
						{
							text = Elrevia.Vcl.Units.SysUtils.Format(@"%n", new object[] {value});
						}
						else
						{
							text = Elrevia.Vcl.Units.SysUtils.Format(@"%n", new object[] {0.0});
						}
					}
					else
					{
						text = Elrevia.Vcl.Units.SysUtils.Trim(GetCellText(this, row, i));
					}
				}
				if (0 == i)
				{
					Item.Caption = text;
				}
				else
				{
					// SubItems must already hold i entries before index i - 1 can be assigned. For
					// column 3, for example, the caption takes column 0 and subitems 0 to 2 are
					// filled.
					while (Item.SubItems.Count < i)
					Item.SubItems.Add(@"");
					Item.SubItems[i - 1] = text;
				}
			}
		}
		
		public void IgnoreEmptyValuesCheckBoxClick(object Sender)
		{
			this.LoadFromFile(false, true);
		}
		
		public void FormCreate(object Sender)
		{
			
		}
		
		/// <summary>
		/// Rebuilds the column-kind popup for the clicked header, with one checked entry for the
		/// column's current kind. The menu is placed under that header: the list view's screen
		/// origin, plus the widths of all columns to its left, plus the header control's height.
		/// </summary>
		public void ListViewColumnClick(object Sender, Elrevia.Vcl.TListColumn Column)
		{
			TImportColumnMenuItem item;
			TImportColumnKind kind;
			Elrevia.Vcl.TPoint p;
			int i;
			Elrevia.Vcl.TRect R;
			
			this.ImportColumnMenu.Items.Clear();
			for (kind = TImportColumnKind.icNoImport; kind <= TImportColumnKind.icAmountPreviousYear9; ++kind)
			{
				item = new TImportColumnMenuItem(this.ImportColumnMenu);
				item.Caption = this.GetColumnText(kind);
				item.Column = (TImportColumn)Column;
				item.Kind = kind;
				item.Checked = ((TImportColumn)Column).Kind == kind;
				item.OnClick = this.ImportColumnMenuItemClick;
				this.ImportColumnMenu.Items.Add(item);
			}
			p = this.ListView.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, 0));
			for (i = 0; i < Column.Index; ++i)
			{
				p.X = p.X + this.ListView.Columns[i].Width;
			}
			Elrevia.Vcl.Units.Windows.GetWindowRect(Elrevia.Vcl.Units.CommCtrl.ListView_GetHeader(this.ListView.Handle), out R);
			p.Y = p.Y + (R.Bottom - R.Top);
			this.ImportColumnMenu.Popup(p.X, p.Y);
		}
		
		public void ShowWarningsButtonClick(object Sender)
		{
			string messages = "";
			int i;
			
			// Collects every warning source into one text: line messages first, then duplicate
			// accounts, then rows dropped for having too few columns.
			for (i = 0; i < this.FWarningMessages.Count; ++i)
			{
				messages = messages + this.FWarningMessages[i] + "\r\n";
			}
			if (this.FDuplicateAccounts.Count > 0)
			{
				if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, @"NOR"))
				{
					messages = messages + "\r\n" + @"Følgende kontoer finnes flere ganger i filen, og siste verdi vil overskrive første hvis importen gjennomføres:" + "\r\n";
				}
				else
				{
					messages = messages + "\r\n" + @"Følgende kontoer finnes flere ganger i filen, og siste verdi vil overskrive første hvis importen gjennomføres:" + "\r\n";
				}
				for (i = 0; i < this.FDuplicateAccounts.Count; ++i)
				{
					messages = messages + this.FDuplicateAccounts[i] + "\r\n";
				}
			}
			if (this.FDeletedRows.Count > 0)
			if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, @"NOR"))
			{
				messages = messages + "\r\n" + @"Følgende linjer ble utelatt fordi de hadde færre enn 3 kolonner: " + "\r\n";
			}
			else
			{
				messages = messages + "\r\n" + @"Følgende række blev udeladt fordi de havde færre end 3 kolonner: " + "\r\n";
			}
			for (i = 0; i < this.FDeletedRows.Count; ++i)
			{
				messages = messages + this.FDeletedRows[i] + "\r\n";
			}
			AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(messages, Elrevia.Vcl.TMsgDlgType.mtWarning, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbOK}, 0);
		}
		
		public void FormShow(object Sender)
		{
			this.Width = 550;
		}
		
		public void ListViewSelectItem(object Sender, Elrevia.Vcl.TListItem Item, bool Selected)
		{
			if (null != Item)
			{
				this.ListView.Hint = @"Linje nummer: " + Elrevia.Vcl.Units.SysUtils.IntToStr(Item.Index + 1);
			}
		}
		
		/// <summary>
		/// Shared by both radio buttons. Invalidating the list makes the virtual items redraw their
		/// amounts through ListViewData with the new decimal mark.
		/// </summary>
		public void RadioButtonClick(object Sender)
		{
			if (this.KommaRadioButton.Checked)
			{
				this.FDecimalSeparatorInFile = ',';
			}
			else
			{
				this.FDecimalSeparatorInFile = '.';
			}
			this.ListView.Invalidate();
		}
		
		public void SkipFirstEditKeyPress(object Sender, ref char Key)
		{
			switch (Key)
			{
				
				case '\b' :
					
					;
					break;
				
				default:
					
					// Only backspace and the digits 0 to 9 (codes 48 to 57) get through; any other
					// key is cleared to '\0'.
					if (Key < 48 || Key >= 58)
					{
						Key = '\0';
					}
					break;
			}
		}
		
		public void SkipFirstEditExit(object Sender)
		{
			// Non-numeric text becomes 0. The edit is then rewritten from the up-down position so
			// both controls show the same value.
			this.SkipFirstUpDown.Position = ((short)(Elrevia.Vcl.Units.SysUtils.StrToIntDef(this.SkipFirstEdit.Text, 0)));
			this.SkipFirstEdit.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(this.SkipFirstUpDown.Position);
		}
		
		public void SkipFirstEditChange(object Sender)
		{
			// Skipped while SkipFirstUpDownChangingEx is writing the edit; otherwise an empty edit
			// means 0 and unparseable text also becomes 0.
			if (0 == this.FSkipFirstUpDownUpdating)
			if (string.IsNullOrEmpty(this.SkipFirstEdit.Text))
			{
				this.SkipFirstUpDown.Position = 0;
			}
			else
			{
				this.SkipFirstUpDown.Position = ((short)(Elrevia.Vcl.Units.SysUtils.StrToIntDef(this.SkipFirstEdit.Text, 0)));
			};
		}
		
		/// <summary>
		/// Writes a non-negative new value into the edit and reloads without auto-skipping short
		/// rows. The counter guard stops the edit's change handler from echoing the value back.
		/// Negative values leave the edit and data unchanged.
		/// </summary>
		public void SkipFirstUpDownChangingEx(object Sender, ref bool AllowChange, short NewValue, Elrevia.Vcl.TUpDownDirection Direction)
		{
			++this.FSkipFirstUpDownUpdating;
			try
			{
				if (NewValue >= 0)
				{
					this.SkipFirstEdit.Text = Elrevia.Vcl.Units.SysUtils.IntToStr(NewValue);
					if (false == this.FIsLoadingFile)
					{
						this.LoadFromFile(false, false);
					}
				}
			}
			finally
			{
				--this.FSkipFirstUpDownUpdating;
			}
		}
		
		public void SkipFirstEditKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift)
		{
			// Up (38) and Down (40) arrow keys step the up-down by one, and the key is consumed.
			if (Key == 38)
			{
				this.SkipFirstUpDown.Position = (short)(this.SkipFirstUpDown.Position + 1);
				Key = 0;
			}
			if (Key == 40)
			{
				this.SkipFirstUpDown.Position = (short)(this.SkipFirstUpDown.Position - 1);
				Key = 0;
			}
		}
		
		/// <summary>
		/// Classifies by the first character only: '3' to '9' give atIncomeOrYear; any other
		/// character, or an empty id, gives atBalance. For example, "3000" is income and "1920" is
		/// a balance account.
		/// </summary>
		internal AccountsManagerInterfaceUnit.TAccountType GetAccountType(string AccountId)
		{
			AccountsManagerInterfaceUnit.TAccountType Result = AccountsManagerInterfaceUnit.TAccountType.atBalance;
			char Digit;
			
			if ((AccountId != null ? AccountId.Length : 0) > 0)
			{
				Digit = AccountId[0];
				if (Digit >= '3' && Digit <= '9')
				{
					Result = AccountsManagerInterfaceUnit.TAccountType.atIncomeOrYear;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the first list column mapped to Kind, or -1. Several helpers treat -1 as "kind
		/// not chosen".
		/// </summary>
		internal int GetColumnIndex(TImportColumnKind Kind)
		{
			int i;
			
			for (i = 0; i < this.ListView.Columns.Count; ++i)
			{
				if (((TImportColumn)this.ListView.Columns[i]).Kind == Kind)
				{
					return i;
				}
			}
			return -1;
		}
		
		internal string GetColumnText(TImportColumnKind Kind)
		{
			string Result = "";
			int i;
			int Year;
			int SelectedYear;
			CYVEVIADateUnit.TCyveviaDate Today;
			
			switch (Kind)
			{
				
				case TImportColumnKind.icNoImport :
					
					;
					Result = @"(Ikke importer)";
					break;
				
				case TImportColumnKind.icAccountNo :
					
					;
					Result = @"Kontonr";
					break;
				
				case TImportColumnKind.icAccountName :
					
					;
					Result = @"Kontonavn";
					break;
			}
			// Amount kinds are labelled with a year: SelectedYear is the offset from the current
			// year. The label takes the end year of financial year 0 minus that offset, or today's
			// year when the end year is 1899 or earlier. It is reduced by one more when the period
			// ends in January to March, so offset 2 with a March year-end in year Y gives Y - 3.
			if (Kind >= TImportColumnKind.icAmountThisYear)
			{
				SelectedYear = (int)Kind - (int)TImportColumnKind.icAmountThisYear;
				if (((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.Count > 0)
				{
					Year = Elrevia.Vcl.Units.DateUtils.YearOf(((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.get_FinancialYears(0).GetEndDate()) - SelectedYear;
					Today = new CYVEVIADateUnit.TCyveviaDate();
					Today.CurrentDate();
					if (Year <= 1899)
					{
						Year = Today.Year - SelectedYear;
					}
					i = Elrevia.Vcl.Units.DateUtils.MonthOf(((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).FinancialYears.get_FinancialYears(0).GetEndDate());
					if (i >= 1 && i < 4)
					{
						-- Year;
					}
					Result = Elrevia.Vcl.Units.SysUtils.IntToStr(Year);
				}
				else
				{
					// Without any financial years, the labels fall back to the relative period
					// texts.
					if (Kind == TImportColumnKind.icAmountThisYear)
					{
						Result = @"Inneværende periode";
					}
					else
					{
						Result = @"Periode -" + Elrevia.Vcl.Units.SysUtils.IntToStr(SelectedYear);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns 0 for kinds that are not amounts and for blank cells. Throws
		/// ETextImportException when the kind has no column or the text does not parse, with a
		/// message that points at a possible header line when Row is 0. Row + 1 gives the 1-based
		/// line of the filtered data.
		/// </summary>
		internal Elrevia.Delphi.Currency GetDataAsCurrency(int Row, TImportColumnKind Kind)
		{
			Elrevia.Delphi.Currency Result;
			int ColIndex;
			string S;
			
			Result = (Elrevia.Delphi.Currency)0;
			if (Kind >= TImportColumnKind.icAmountThisYear)
			{
				ColIndex = this.GetColumnIndex(Kind);
				if (ColIndex >= 0)
				{
					S = this.FData.get_Strings(Row, ColIndex);
					if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(S)))
					{
						Result = (Elrevia.Delphi.Currency)0;
					}
					else
					{
						if (false == this.TryStrToCurr(S, out Result))
						{
							if (Row == 0)
							{
								throw new ETextImportException(Elrevia.Vcl.Units.SysUtils.Format(@"Verdien '%s' på første linje er ikke et gyldig tall. Hvis dette er en overskriftslinje, så husk å juster for det.", new object[] {this.FData.get_Strings(Row, ColIndex)}));
							}
							throw new ETextImportException(Elrevia.Vcl.Units.SysUtils.Format(@"Verdien '%s' på linje %d er ikke et gyldig tall.", new object[] {this.FData.get_Strings(Row, ColIndex), Row + 1}));
						}
					}
				}
				else
				{
					throw new ETextImportException(Elrevia.Vcl.Units.SysUtils.Format(@"Kolonne ikke funnet (%s)", new object[] {this.GetColumnText(Kind)}));
				}
			}
			return Result;
		}
		
		internal string GetDataAsString(int Row, TImportColumnKind Kind)
		{
			string Result = "";
			int ColIndex;
			
			Result = @"";
			ColIndex = this.GetColumnIndex(Kind);
			if (ColIndex >= 0)
			{
				Result = this.FData.get_Strings(Row, ColIndex);
			}
			return Result;
		}
		
		/// <summary>
		/// Maps combo box indexes to separators: 0 and anything unexpected give ';', 1 gives ',', 2
		/// gives ':', 3 gives tab, and 4 gives the first character of the custom edit, or tab when
		/// it is empty. DetectFieldSeparatorInFile relies on this same order.
		/// </summary>
		internal char GetFieldSeparator()
		{
			char Result = '\0';
			
			switch (this.FieldSeparatorComboBox.ItemIndex)
			{
				
				case 1 :
					
					;
					Result = ',';
					break;
				
				case 2 :
					
					;
					Result = ':';
					break;
				
				case 3 :
					
					;
					Result = '\t';
					break;
				
				case 4 :
					
					;
					Result = Elrevia.Vcl.Units.StrUtils.IfThen(!string.IsNullOrEmpty(this.OtherFieldSeparatorEdit.Text), this.OtherFieldSeparatorEdit.Text, "\t")[0];
					break;
				
				default:
					
					Result = ';';
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Runs after the account step. Refetching FAccountList includes accounts created during
		/// the import, and the -1 year id forces the next balance step to reload its balance list.
		/// </summary>
		internal void ImportAccountsFinished(object Sender)
		{
			this.FAccountList = this.FAccountsManager.GetAccountList(this.FAccountQuery);
			this.FBalanceQuery.SetFinancialYearUniqueId(-1);
		}
		
		/// <summary>
		/// Handles one data row. Rows whose zero-stripped id fails AccountIdIsValid are skipped,
		/// missing accounts are created, and an account is written only when its name or derived
		/// type differs from the file.
		/// </summary>
		internal void ImportAccountsProgress(object Sender, int Index, ref bool Continue)
		{
			string AccountId;
			string AccountName;
			AccountsManagerInterfaceUnit.TAccountType AccountType;
			AccountsManagerInterfaceUnit.IAccount Account;
			
			AccountId = this.RemoveLeadingZeros(this.GetDataAsString(Index, TImportColumnKind.icAccountNo));
			if (this.FAccountsManager.AccountIdIsValid(AccountId))
			{
				AccountName = this.GetDataAsString(Index, TImportColumnKind.icAccountName);
				AccountType = this.GetAccountType(AccountId);
				Account = this.FAccountsManager.GetAccount(AccountId);
				if (null == Account)
				{
					Account = this.FAccountsManager.NewAccount();
					Account.AccountId = AccountId;
				}
				if ((AccountName ?? "") != (Account.GetAccountName() ?? "") || AccountType != Account.GetAccountType())
				{
					Account.SetAccountName(AccountName);
					Account.SetAccountType(AccountType);
					this.FAccountsManager.AddOrModifyAccount(Account);
				}
			}
		}
		
		/// <summary>
		/// Index counts over FAccountList, not data rows. The balance list is refetched only when
		/// the process's year differs from the cached query year, so consecutive calls for one year
		/// reuse it. Accounts without a balance in that year are left alone.
		/// </summary>
		internal void ResetBalancesProgress(object Sender, int Index, ref bool Continue)
		{
			int yearIndex;
			AccountsManagerInterfaceUnit.IAccount account;
			TImportColumnKind kind;
			AccountsManagerInterfaceUnit.IBalance balance;
			
			account = this.FAccountList.GetAccount(Index);
			kind = ((TImportProcess)(Sender)).Kind;
			yearIndex = ((TImportProcess)(Sender)).YearIndex;
			if (this.FBalanceQuery.GetFinancialYearUniqueId() != this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId())
			{
				this.FBalanceQuery.SetFinancialYearUniqueId(this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId());
				this.FBalanceList = this.FAccountsManager.GetBalanceList(this.FBalanceQuery);
			}
			balance = this.FBalanceList.GetFinancialYearBalance(account.GetUniqueId(), this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId());
			if (null != balance)
			{
				balance.SetClosing((Elrevia.Delphi.Currency)0);
				this.FAccountsManager.AddOrModifyBalance(balance);
			}
		}
		
		/// <summary>
		/// Only accounts that already exist get a balance; an unparseable amount throws from
		/// GetDataAsCurrency and stops the run. A missing balance record for the year is not
		/// created here.
		/// </summary>
		internal void ImportBalancesProgress(object Sender, int Index, ref bool Continue)
		{
			string AccountId;
			int yearIndex;
			AccountsManagerInterfaceUnit.IAccount account;
			TImportColumnKind kind;
			AccountsManagerInterfaceUnit.IBalance balance;
			
			AccountId = this.RemoveLeadingZeros(this.GetDataAsString(Index, TImportColumnKind.icAccountNo));
			if (this.FAccountsManager.AccountIdIsValid(AccountId))
			{
				kind = ((TImportProcess)(Sender)).Kind;
				yearIndex = ((TImportProcess)(Sender)).YearIndex;
				account = this.FAccountsManager.GetAccount(AccountId);
				if (null != account)
				{
					Elrevia.Delphi.Currency Value = this.GetDataAsCurrency(Index, kind);
					if (this.FBalanceQuery.GetFinancialYearUniqueId() != this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId())
					{
						this.FBalanceQuery.SetFinancialYearUniqueId(this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId());
						this.FBalanceList = this.FAccountsManager.GetBalanceList(this.FBalanceQuery);
					}
					balance = this.FBalanceList.GetFinancialYearBalance(account.GetUniqueId(), this.FFinancialYears.GetFinancialYear(yearIndex).GetUniqueId());
					if (null != balance)
					{
						balance.SetClosing(Value);
						this.FAccountsManager.AddOrModifyBalance(balance);
					}
				}
			}
		}
		
		internal void ImportColumnMenuItemClick(object Sender)
		{
			TImportColumnMenuItem MenuItem;
			
			MenuItem = ((TImportColumnMenuItem)(Sender));
			this.SetImportColumnKind(MenuItem.Column, MenuItem.Kind);
		}
		
		internal bool IsColumnChoosen(TImportColumnKind Kind)
		{
			return this.GetColumnIndex(Kind) >= 0;
		}
		
		/// <summary>
		/// True as soon as any of the current-year or previous-year 1 to 9 amount kinds has a
		/// column.
		/// </summary>
		internal bool IsAtLeastOneYearColumnChoosen()
		{
			int ChosenYearColumnsCount;
			
			if (this.GetColumnIndex(TImportColumnKind.icAmountThisYear) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear1) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear2) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear3) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear4) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear5) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear6) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear7) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear8) < 0 && this.GetColumnIndex(TImportColumnKind.icAmountPreviousYear9) < 0)
			{
				ChosenYearColumnsCount = 0;
			}
			else
			{
				ChosenYearColumnsCount = 1;
			}
			return ChosenYearColumnsCount != 0;
		}
		
		/// <summary>
		/// Rebuilds FData and the grid from the file named in FileNameEdit. DetectSeparator reruns
		/// separator detection; AutoSkipRows drops rows with two or fewer fields anywhere in the
		/// file, not only after the fifth row. Each return inside the try still runs the finally
		/// block, which clears FIsLoadingFile and ends the list view updates.
		/// </summary>
		internal void LoadFromFile(bool DetectSeparator, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AutoSkipRows)
		{
			this.FIsLoadingFile = true;
			int i;
			int row;
			TImportColumn c;
			TImportColumnKind kind;
			int FieldCount = 0;
			string text;
			int MaxCols;
			
			if (Elrevia.Vcl.Units.SysUtils.FileExists(this.FileNameEdit.Text))
			{
				this.FDeletedRows.Clear();
				this.FWarningMessages.Clear();
				this.FDuplicateAccounts.Clear();
				this.ListView.Items.BeginUpdate();
				this.ListView.Columns.BeginUpdate();
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(Elrevia.Vcl.Units.Controls.crHourGlass);
				try
				{
					this.FData.LoadFromFile(this.FileNameEdit.Text);
					// Drops the number of leading lines given in the skip edit, capped at the line
					// count.
					for (row = Elrevia.Vcl.Units.Math.Min(Elrevia.Vcl.Units.SysUtils.StrToIntDef(this.SkipFirstEdit.Text, 0), this.FData.Count); row > 0; --row)
					{
						this.FData.Delete(0);
					}
					this.ListView.Items.Count = this.FData.Count;
					MaxCols = 0;
					if (this.FData.Count > 0)
					{
						if (DetectSeparator)
						{
							DetectFieldSeparatorInFile(this);
						}
						if (!string.IsNullOrEmpty(this.GetFieldSeparator().ToString()))
						{
							this.FData.Separator = this.GetFieldSeparator().ToString();
							MaxCols = 0;
							row = 0;
							// Each line is trimmed first. Blank lines are always removed; a line
							// with two or fewer fields is removed and logged when allowed. The row
							// index advances only when a row is kept, because Delete shifts the
							// later rows up.
							while (row < this.FData.Count)
							{
								this.FData.set_Lines(row, TrimLine(this.FData.get_Lines(row)));
								text = this.FData.get_Lines(row);
								if (!string.IsNullOrEmpty(text))
								{
									FieldCount = this.FData[row];
									if (FieldCount > 2)
									{
										MaxCols = Elrevia.Vcl.Units.Math.Max(MaxCols, FieldCount);
									}
									else
									{
										if (AutoSkipRows || row > 4)
										{
											this.FData.Delete(row);
											this.FDeletedRows.Add(text);
											if (0 == row)
											this.SkipFirstUpDown.Position = ((short)(this.SkipFirstUpDown.Position + 1));
											continue;
										}
									}
									++row;
								}
								else
								{
									this.FData.Delete(row);
								}
							}
						}
						// FieldCount holds the count of the last non-blank row examined. A value
						// of 1 means no separator split that row, so the file is rejected, the
						// form is reset and an error is shown.
						if (FieldCount == 1)
						{
							this.FileNameEdit.Text = @"";
							this.SkipFirstUpDown.Position = 0;
							this.FieldSeparatorComboBox.ItemIndex = 0;
							this.ShowWarningsButton.Visible = false;
							AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(@"Import filen har forkert format, der findes ingen gyldig feltseparator." + "\r" + "\n" + "" + "\r" + "\n" + @"Importfilen må genereres på ny fra regnskapssystemet, og der må angives en gyldig feltseparator, for eksempel semikolon.", Elrevia.Vcl.TMsgDlgType.mtError, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbOK}, 0);
							return ;
						}
						// Recreates MaxCols unmapped columns, then gives each kind from
						// icAccountNo up to but not including icAmountPreviousYear1 to the first
						// unmapped column that accepts it. A column whose validation throws is
						// reverted by SetImportColumnKind, and the exception is swallowed here so
						// the next column is tried.
						this.ListView.Columns.Clear();
						for (i = 0; i < MaxCols; ++i)
						{
							this.SetImportColumnKind(new TImportColumn(this.ListView.Columns), TImportColumnKind.icNoImport);
						}
						for (kind = TImportColumnKind.icAccountNo; kind != TImportColumnKind.icAmountPreviousYear1; ++kind)
						{
							for (i = 0; i < this.ListView.Columns.Count; ++i)
							{
								c = (TImportColumn)this.ListView.Columns[i];
								if (c.Kind == TImportColumnKind.icNoImport)
								{
									try
									{
										this.SetImportColumnKind(c, kind);
										break;
									}
									catch
									{
									}
								}
							}
						}
						this.ShowWarningsButton.Visible = this.FDeletedRows.Count > 0 || this.FWarningMessages.Count > 0 || this.FDuplicateAccounts.Count > 0;
						// The warnings notice pops up only on the first load after
						// OpenButtonClick; later reloads only toggle the button.
						if (this.ShowWarningsButton.Visible && this.FShowWarningMsgDlg)
						{
							this.FShowWarningMsgDlg = false;
							AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(@"Der findes advarsler. Tryk på knappen med det røde udråbstegn for at se disse.", Elrevia.Vcl.TMsgDlgType.mtWarning, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbOK}, 0);
						}
					}
					else
					{
						AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(@"Filen du prøver at importerer er tom og kan derfor ikke importeres.", Elrevia.Vcl.TMsgDlgType.mtError, new Elrevia.Vcl.TMsgDlgBtn[] {Elrevia.Vcl.TMsgDlgBtn.mbOK}, 0);
						return ;
					}
					DetectDecimalSeparator(this);
				}
				finally
				{
					this.FIsLoadingFile = false;
					// Syncs FDecimalSeparatorInFile with the radio button that
					// DetectDecimalSeparator chose, once a load produced multi-field rows.
					if (FieldCount > 1)
					this.RadioButtonClick(null);
					for (i = 0; i < this.ListView.Columns.Count; ++i)
					{
						((TImportColumn)this.ListView.Columns[i]).AutoFit();
					}
					this.ListView.Columns.EndUpdate();
					this.ListView.Items.EndUpdate();
					ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
				}
			}
		}
		
		/// <summary>
		/// Trims, then strips every leading '0'; for example "0042" gives "42", and "000" gives an
		/// empty string.
		/// </summary>
		internal string RemoveLeadingZeros([System.Runtime.InteropServices.In] string S)
		{
			string Result = "";
			
			Result = Elrevia.Vcl.Units.SysUtils.Trim(S);
			while ((Result != null ? Result.Length : 0) > 0 && Result[0] == '0')
			Result = Result.Substring(1);
			return Result;
		}
		
		/// <summary>
		/// Assigns Kind to Column and validates that column's data against it. Account-number and
		/// account-name checks add to FWarningMessages, and amount columns must parse in every row.
		/// On any exception the column reverts to unmapped and the exception is rethrown to the
		/// caller. Finally the import button is enabled only when data exists and the
		/// account-number, account-name and at least one year column are mapped.
		/// </summary>
		internal void SetImportColumnKind(TImportColumn Column, TImportColumnKind Kind)
		{
			int i;
			int ColIndex;
			string S;
			Elrevia.Vcl.TStringList sl = null;
			string AccountId;
			string AccountName;
			
			try
			{
				Column.Caption = this.GetColumnText(Kind);
				Column.Kind = Kind;
				Column.Alignment = Elrevia.Vcl.TAlignment.taLeftJustify;
				ColIndex = Column.Index;
				if (Column.Kind == TImportColumnKind.icAccountNo)
				{
					try
					{
						sl = new Elrevia.Vcl.TStringList();
						for (i = 0; i < this.FData.Count; ++i)
						{
							S = this.FData.get_Lines(i);
							if (!string.IsNullOrEmpty(S))
							{
								AccountId = this.RemoveLeadingZeros(this.FData.get_Strings(i, ColIndex));
								// Validity and length are checked on the raw cell text, while
								// duplicates are matched on the zero-stripped id, so "0100" and
								// "100" count as the same account.
								if (false == this.FAccountsManager.AccountIdIsValid(this.FData.get_Strings(i, ColIndex)) || !this.FAccountsManager.AccountIdHasValidLength(this.FData.get_Strings(i, ColIndex)))
								{
									if (i == 0)
									{
										this.FWarningMessages.Append(@"Linje 0:" + "\r\n" + "Værdien \"" + this.FData.get_Strings(i, ColIndex) + "\"" + @" på første række er ikke et gyldigt kontonr." + "\r" + "\n" + @"" + "\r" + "\n" + @"Hvis dette er en overskriftslinje, skal der justeres for antal linjer som skal ignoreres." + "\r" + "\n" + @"" + "\r" + "\n" + @"Dette gøres med funktionen """ + "Overspring x øverste rækker." + "\r\n");
									}
									else
									{
										this.FWarningMessages.Append(@"Linje " + Elrevia.Vcl.Units.SysUtils.IntToStr(i + 1) + @":" + Elrevia.Vcl.Units.StrUtils.IfThen(i > 9, "\t", "\t\t") + @"Værdien " + "\"" + this.FData.get_Strings(i, ColIndex) + "\"" + @" er ikke et gyldig kontonr. Den vil derfor ikke importeres.");
									}
								}
								else
								{
									if (sl.IndexOf(AccountId) == - 1)
									{
										sl.Add(AccountId);
									}
									else
									{
										this.FDuplicateAccounts.Add(AccountId);
									}
								}
							}
						}
					}
					finally
					{
						sl.Free();
					}
				}
				else
				{
					if (Column.Kind == TImportColumnKind.icAccountName)
					{
						for (i = 0; i < this.FData.Count; ++i)
						{
							S = this.FData.get_Lines(i);
							if (!string.IsNullOrEmpty(S))
							{
								AccountName = this.RemoveLeadingZeros(this.FData.get_Strings(i, ColIndex));
								if (string.IsNullOrEmpty(AccountName))
								{
									this.FWarningMessages.Append(@"Linje " + Elrevia.Vcl.Units.SysUtils.IntToStr(i + 1) + @":" + Elrevia.Vcl.Units.StrUtils.IfThen(i > 9, "\t", "\t\t") + @"Kontonavn er blank, og linjen vil derfor ikke importeres.");
								}
							}
						}
					}
					else
					{
						if (Column.Kind >= TImportColumnKind.icAmountThisYear)
						{
							// Parses every row only for its exception: the first unparseable
							// amount aborts the mapping through the catch below.
							for (i = 0; i < this.FData.Count; ++i)
							{
								this.GetDataAsCurrency(i, Kind);
							}
							Column.Alignment = Elrevia.Vcl.TAlignment.taRightJustify;
						}
					}
				}
				if (false == this.FIsLoadingFile)
				Column.AutoFit();
				this.ListView.Invalidate();
				this.ImportButton.Enabled = this.FData.Count > 0 && false != this.IsColumnChoosen(TImportColumnKind.icAccountNo) && false != this.IsColumnChoosen(TImportColumnKind.icAccountName) && false != this.IsAtLeastOneYearColumnChoosen();
			}
			catch
			{
				Column.Kind = TImportColumnKind.icNoImport;
				Column.Caption = this.GetColumnText(TImportColumnKind.icNoImport);
				throw;
			}
		}
		
		/// <summary>
		/// Parses an amount written with FDecimalSeparatorInFile. An empty input counts as success
		/// with value 0. "(x)" and a trailing minus both become a leading minus. The rightmost
		/// decimal mark not in the first or last position becomes '$', every character other than a
		/// digit, '$' or '-' is dropped, and '$' becomes the locale separator. For example, with
		/// ',' as the mark, "1.234,50" becomes "1234$50", then 1234.50.
		/// </summary>
		internal bool TryStrToCurr([System.Runtime.InteropServices.In] string S, out Elrevia.Delphi.Currency Value)
		{
			bool Result = false;
			string Buffer;
			int i;
			char C;
			
			Result = true;
			Value = (Elrevia.Delphi.Currency)0;
			if (!string.IsNullOrEmpty(S))
			{
				Buffer = Elrevia.Vcl.Units.SysUtils.Trim(S);
				if (Elrevia.Vcl.Units.StrUtils.LeftStr(Buffer, 1) == @"(" && Elrevia.Vcl.Units.StrUtils.RightStr(Buffer, 1) == @")")
				{
					Buffer = @"-" + Buffer.Substring(1, Buffer.Length - 2);
				}
				if (Elrevia.Vcl.Units.StrUtils.RightStr(Buffer, 1) == @"-")
				{
					Buffer = @"-" + Buffer.Substring(0, Buffer.Length - 1);
				}
				for (i = (Buffer != null ? Buffer.Length : 0) - 1; i >= 2; --i)
				{
					if (Buffer[i - 1] == this.FDecimalSeparatorInFile)
					{
						Buffer = Buffer.Substring(0, i - 1) + "$" + Buffer.Substring(i);
						break;
					}
				}
				for (i = (Buffer != null ? Buffer.Length : 0); i >= 1; --i)
				{
					C = Buffer[i - 1];
					if (C != '$' && C != '-' && (C < '0' || C > '9'))
					{
						Buffer = Buffer.Remove(i - 1, 1);
					}
				}
				Buffer = Elrevia.Vcl.Units.SysUtils.StringReplace(Buffer, @"$", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, new Elrevia.Vcl.TReplaceFlags());
				Result = Elrevia.Vcl.Units.SysUtils.TryStrToCurr(Buffer, out Value);
			}
			return Result;
		}
		
		/// <summary>
		/// Requires AppStorageUnit to be a TAuditStorageUnit. The account and balance queries, the
		/// account list and the lists freed in FormDestroy are all created here; the progress
		/// dialog is owned by the form and offers no cancel.
		/// </summary>
		public TNoTextImportForm(System.ComponentModel.Component AOwner, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : 
				base(AOwner)
		{
			this.FAppStorageUnit = AppStorageUnit;
			AuditStorageUnit.TAuditStorageUnit AuditStorage;
			
			AuditStorage = ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit));
			this.FData = new SeparatedStringList.TSeparatedStringList();
			this.FData.QuoteChar = '\"';
			this.FAccountsManager = AuditStorage.AccountsManager;
			this.FAccountQuery = this.FAccountsManager.NewAccountQuery();
			this.FAccountList = this.FAccountsManager.GetAccountList(this.FAccountQuery);
			this.FBalanceQuery = this.FAccountsManager.NewBalanceQuery();
			this.FProgressDialog = new ProgressDialog.TProgressDialog(this);
			this.FProgressDialog.Caption = @"Importerer saldobalanse";
			this.FProgressDialog.ShowCancel = false;
			this.FDeletedRows = new Elrevia.Vcl.TStringList();
			this.FWarningMessages = new Elrevia.Vcl.TStringList();
			this.FDuplicateAccounts = new Elrevia.Vcl.TStringList();
			this.SkipFirstPanel.ControlStyle |= Elrevia.Vcl.TControlStyle.csNeedsBorderPaint;
		}
		
		/// <summary>
		/// The file dialog opens before the form is shown. The result is true only when the import
		/// finished and set mrOk, and the form is freed in every case.
		/// </summary>
		public static bool ShowDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			bool Result = false;
			TNoTextImportForm NoTextImportForm;
			
			NoTextImportForm = new TNoTextImportForm(Elrevia.Vcl.Units.Forms.Application.MainForm, AppStorageUnit);
			try
			{
				NoTextImportForm.OpenButtonClick(null);
				Result = Elrevia.Vcl.Units.Controls.mrOk == NoTextImportForm.ShowModal();
			}
			finally
			{
				NoTextImportForm.Free();
			}
			return Result;
		}
		
		/// <summary>
		/// Returns an empty string when Row is past the data or the row has fewer fields than Col,
		/// since short rows exist next to wider ones.
		/// </summary>
		private static string GetCellText(TNoTextImportForm Self, int Row, int Col)
		{
			string Result = "";
			
			Result = "";
			if (Row < Self.FData.Count && Col < Self.FData[Row])
			Result = Self.FData.get_Strings(Row, Col);
			return Result;
		}
		
		/// <summary>
		/// Counts tab, comma, semicolon and colon characters in the first line that contains any of
		/// them, then selects the most frequent one; on a tie the one counted first wins. For
		/// "1000;Bank;1.234,50", two semicolons beat one comma, giving index 0. The array order
		/// matches GetFieldSeparator's combo indexes.
		/// </summary>
		private static void DetectFieldSeparatorInFile(TNoTextImportForm Self)
		{
			int i;
			int j;
			Elrevia.Vcl.TStringList SeparatorCountStrings;
			string Line;
			string Separator;
			int MostFrequentSeparatorCount;
			int SeparatorIndex;
			
			SeparatorCountStrings = new Elrevia.Vcl.TStringList();
			try
			{
				for (i = 0; i < Self.FData.Count; ++i)
				{
					Line = Self.FData.get_Lines(i);
					for (j = 1; j <= (Line != null ? Line.Length : 0); ++j)
					{
						switch (Line[j - 1])
						{
							
							case '\t' :
								
							case ',' :
								
							case ';' :
								
							case ':' :
								
								Separator = Line[j - 1].ToString();
								SeparatorCountStrings.set_Values(Separator, Elrevia.Vcl.Units.SysUtils.IntToStr(Elrevia.Vcl.Units.SysUtils.StrToIntDef(SeparatorCountStrings.get_Values(Separator), 0) + 1));
								break;
						}
					}
					if (SeparatorCountStrings.Count > 0)
					break;
				}
				MostFrequentSeparatorCount = 0;
				SeparatorIndex = -1;
				for (i = 0; i < SeparatorCountStrings.Count; ++i)
				{
					if (MostFrequentSeparatorCount < Elrevia.Vcl.Units.SysUtils.StrToInt(SeparatorCountStrings.get_ValueFromIndex(i)))
					{
						MostFrequentSeparatorCount = Elrevia.Vcl.Units.SysUtils.StrToInt(SeparatorCountStrings.get_ValueFromIndex(i));
						SeparatorIndex = i;
					}
				}
				if (SeparatorIndex >= 0)
				{
					Self.FieldSeparatorComboBox.ItemIndex = Elrevia.Vcl.Units.StrUtils.IndexText(SeparatorCountStrings.get_Names(SeparatorIndex), new string[] {@";", @",", @":", "\t"});
				}
			}
			finally
			{
				SeparatorCountStrings.Free();
			}
		}
		
		private static void DetectDecimalSeparator(TNoTextImportForm Self)
		{
			int i;
			bool AmountFound;
			string Amount = "";
			
			// With comma as field separator, amounts are assumed to use a period. Otherwise the
			// current-year column is scanned for the first value containing '.' or ','. A period
			// without a comma selects period, and every other case, including no such value,
			// selects comma.
			if (Self.FData.Separator == @",")
			{
				Self.PunktumRadioButton.Checked = true;
			}
			else
			{
				i = 0;
				AmountFound = false;
				while (false == AmountFound && i < Self.FData.Count)
				{
					Amount = Self.FData.get_Strings(i, Self.GetColumnIndex(TImportColumnKind.icAmountThisYear));
					if (Elrevia.Vcl.Units.SysUtils.AnsiPos(@".", Amount) > 0 || Elrevia.Vcl.Units.SysUtils.AnsiPos(@",", Amount) > 0)
					{
						AmountFound = true;
					}
					++i;
				}
				if (Elrevia.Vcl.Units.SysUtils.AnsiPos(@".", Amount) > 0 && Elrevia.Vcl.Units.SysUtils.AnsiPos(@",", Amount) == 0)
				{
					Self.PunktumRadioButton.Checked = true;
				}
				else
				{
					Self.KommaRadioButton.Checked = true;
				}
			}
		}
		
		private static string TrimLine([System.Runtime.InteropServices.In] string S)
		{
			string Result = "";
			
			Result = Elrevia.Vcl.Units.SysUtils.Trim(S);
			return Result;
		}
		
		private static void SetInputDate(TNoTextImportForm Self)
		{
			CYVEVIADateUnit.TCyveviaDate Date;
			
			Date = new CYVEVIADateUnit.TCyveviaDate();
			Date.CurrentDate();
			CompDataUnit.TCompData.SetFileImport_DateOfFileImport(Self.FAppStorageUnit, Date.DelphiDateFactor);
		}
		
		private static void SetInputType(TNoTextImportForm Self, string Input)
		{
			CompDataUnit.TCompData.SetFileImport_ApplicationName(Self.FAppStorageUnit, Input);
		}
		
		private static void SetInputFile(TNoTextImportForm Self, string InputName)
		{
			CompDataUnit.TCompData.SetFileImport_FileName(Self.FAppStorageUnit, InputName);
		}
		
		/// <summary>
		/// Values 1 to 9 are turned into words taken from NumberWords.Texts; any other value is
		/// written as digits.
		/// </summary>
		private static string IntToWord(int Value)
		{
			string Result = @"";
			
			if (Value > 0 && Value < 10)
			{
				Result = NumberWords.Texts[Value - 1];
			}
			else
			{
				Result = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
			}
			return Result;
		}
	}
	
}
