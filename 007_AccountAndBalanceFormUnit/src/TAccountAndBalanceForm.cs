/*
 * Shows a dialog for adding or changing one account and its balance in one period or financial
 * year, on behalf of an accounts manager and an optional chart of accounts. ShowDialog builds the
 * form, Init stores the interfaces and ids and lays out the controls for the command, and
 * ShowModal runs it. The balance edits parse their text into FClosing and FOpening on exit.
 * InsertChanges writes the account first, then updates the balance records found by
 * GetOpeningClosingBalance, adding the ledger total from GetBkLedgerEntries back onto the closing
 * value. In add mode, Save writes the account and clears the fields so another can be entered.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using AccountsManagerUIInterfaceUnit;
using AccountTypeComboBoxUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUITypes;
using CyveviaSystemTypes;
using Elrevia.Vcl;
using HelpSystemUnit;
using AccountsManagerUIStrings.Units;
using AccountsManagerStringsUnit.Units;
using AccountAndBalanceFormUnit.Units;
using CYVEVIAMessagesUnit;
using MvModelViewControlsUnit;

namespace AccountAndBalanceFormUnit
{
	[TUnitName("AccountAndBalanceFormUnit")]
	public partial class TAccountAndBalanceForm : TForm
	{
		public TPanel Panel2;
		public TButton SaveButton;
		public TButton SelectAccountFromAccountListButton;
		public TBevel ButtonSectionSeparationBevel;
		public TButton CancelButton;
		public TButton HelpButton;
		public TButton OKButton;
		public TPanel Panel3;
		public TLabel AccountNameLabel;
		public TLabel AccountNoLabel;
		public TLabel ClosingBalanceLabel;
		public TLabel OpeningBalanceLabel;
		public TEdit AccountNameEdit;
		public TEdit AccountNoEdit;
		public TEdit ClosingBalanceEdit;
		public TEdit OpeningBalanceEdit;
		public TLabel OpeningBalanceLine2Label;
		public TLabel ClosingBalanceLine2Label;
		public TPanel AccountTypePanel;
		public TCheckBox InternalCheckBox;
		public TAccountTypeComboBox AccountTypeComboBox;
		public TLabel AccountTypeLabel;
		public TCheckBox OnlyClosingBalanceCheckBox;
		/// <summary>
		/// Trimmed account number captured when the number edit gains focus; later compared with
		/// the current text so that chart lookups run only after the number has changed.
		/// </summary>
		internal string FOldAccountNo;
		/// <summary>
		/// Result of the last real check in ValidateAccountNo, returned unchanged when that method
		/// skips rechecking.
		/// </summary>
		internal bool FAccountValid;
		internal IChartOfAccounts FCOA;
		internal IAccount FIA;
		internal IAccountsManager FIAM;
		/// <summary>
		/// Read as a period id when FIsPeriod is true, otherwise as a financial year id; the
		/// previous id follows the same rule, and -1 there means there is no previous one.
		/// </summary>
		internal int FPeriodOrFYUniqueId;
		internal int FPreviousPeriodOrFYUniqueId;
		internal bool FIsPeriod;
		/// <summary>
		/// Closing balance as shown, which excludes the ledger entry total; the stored closing
		/// equals this value plus GetBkLedgerEntries.
		/// </summary>
		internal Currency FClosing;
		internal Currency FOpening;
		internal TAccountCommand FAccountCommand;
		/// <summary>
		/// Static, so the choice outlives one dialog instance; Init copies it back into the
		/// checkbox.
		/// </summary>
		public static bool OnlyClosingBalance;
		public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 with no shift state opens help.
			if (Key == 112 && Shift == 0)
			{
				HelpButtonClick(Sender);
			}
			else
			{
				// Enter inside any edit is consumed, so it moves through the fields instead of
				// reaching the form.
				if (Key == 13 && ActiveControl is TEdit)
				{
					Key = 0;
					if (ActiveControl.Equals(AccountNoEdit))
					{
						// With a chart present, an empty number or one of two characters or fewer
						// opens the account list instead of validating.
						if (FCOA != null && (SysUtils.Trim(AccountNoEdit.Text) ?? "").Length <= 2)
						{
							ShowAccountList();
						}
						else if (!AccountNoEdit.Modified)
						{
							SelectNext(ActiveControl, true, true);
						}
						else
						{
							if (ValidateAccountNo(false))
							{
								SetCurrField();
							}
						}
					}
					else
					{
						SelectNext(ActiveControl, true, true);
					}
				}
			}
		}
		public void SaveButtonClick(Object Sender)
		{
			// Moving focus fires the active edit's exit handler, so text typed in a balance edit
			// is parsed into FClosing or FOpening before InsertChanges reads them.
			SaveButton.SetFocus();
			if (ValidateAccountNo(true))
			{
				if (SameString(SysUtils.Trim(AccountNameEdit.Text), SysUtils.EmptyStr))
				{
					AccountNameEdit.SetFocus();
					TMEPMessages.ErrMsg(TErrMsgKind.ekWarning, 2551, ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AccountNameFieldEmptyStr"), "", "");
				}
				else
				{
					// After a successful write the fields are cleared and focus returns to the
					// number edit, ready for the next account.
					InsertChanges();
					ReSetFields();
					AccountNoEdit.SetFocus();
				}
			}
		}
		public void HelpButtonClick(Object Sender)
		{
			THelpSystem.ShowHelp("AccountAndBalance_DLG");
		}
		public void SelectAccountFromAccountListButtonClick(Object Sender)
		{
			ShowAccountList();
		}
		public void OKButtonClick(Object Sender)
		{
			InsertChanges();
		}
		public void NumberEditKeyPress(Object Sender, ref char Key)
		{
			char Ch = Key;
			// Printable characters other than digits are dropped, so minus signs and decimal
			// separators can't be typed here; control characters below 32 pass through.
			if ((Ch < '0' || Ch > '9') && Key >= (char)32)
			{
				Key = (char)0;
			}
			else if (Key == (char)13)
			{
				Key = (char)0;
			}
		}
		public void ClosingBalanceEditExit(Object Sender)
		{
			// An empty edit with a zero value is left blank rather than being filled with a
			// formatted zero.
			if (!string.IsNullOrEmpty(ClosingBalanceEdit.Text) || FClosing != 0.0M)
			{
				FClosing = AccountAndBalanceFormUnit.Units.AccountAndBalanceFormUnit.StringToCurrency(ClosingBalanceEdit.Text);
				ClosingBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FClosing, false, 2, 2, true);
			}
		}
		public void OpeningBalanceEditExit(Object Sender)
		{
			if (!string.IsNullOrEmpty(OpeningBalanceEdit.Text) || FOpening != 0.0M)
			{
				FOpening = AccountAndBalanceFormUnit.Units.AccountAndBalanceFormUnit.StringToCurrency(OpeningBalanceEdit.Text);
				OpeningBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FOpening, false, 2, 2, true);
			}
		}
		public void ClosingBalanceEditEnter(Object Sender)
		{
			// On entry the value is shown in the other display format and fully selected, so
			// typing replaces it.
			if (!string.IsNullOrEmpty(ClosingBalanceEdit.Text) || FClosing != 0.0M)
			{
				ClosingBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FClosing, false, 2, 2, false);
				ClosingBalanceEdit.SelectAll();
			}
		}
		public void OpeningBalanceEditEnter(Object Sender)
		{
			if (!string.IsNullOrEmpty(OpeningBalanceEdit.Text) || FOpening != 0.0M)
			{
				OpeningBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FOpening, false, 2, 2, false);
				OpeningBalanceEdit.SelectAll();
			}
		}
		public void AccountNameEditKeyPress(Object Sender, ref char Key)
		{
			if (Key == (char)13)
			{
				Key = (char)0;
			}
		}
		public void AccountNoEditEnter(Object Sender)
		{
			FOldAccountNo = SysUtils.Trim(AccountNoEdit.Text);
		}
		public void FormShow(Object Sender)
		{
			// In modify mode the balance edits are enabled only for the last financial year, so
			// focus goes straight to the closing balance only then.
			if (FAccountCommand == TAccountCommand.acModify && FIAM.LastFinancialYearUniqueId() == FPeriodOrFYUniqueId)
			{
				ClosingBalanceEdit.SetFocus();
			}
		}
		public void AccountNoEditExit(Object Sender)
		{
			TAccountInfoObject AccountInfo;
			string AccountNo = SysUtils.Trim(AccountNoEdit.Text);
			// Runs only in add mode and only when the number has changed since the edit gained
			// focus.
			if (!SameString(FOldAccountNo, AccountNo) && FAccountCommand == TAccountCommand.acAdd)
			{
				FIAM.AccountIdIsValid(AccountNo);
				// Name, type and internal flag are filled from the chart only for numbers that
				// aren't yet known to the manager.
				if (FIAM.GetAccount(AccountNo) == null)
				{
					if (FCOA != null)
					{
						AccountInfo = FCOA.GetAccountInfo(AccountNo, false);
						if (AccountInfo != null)
						{
							AccountNameEdit.Text = AccountInfo.AccountName;
							AccountTypeComboBox.SelectedAccountType = AccountInfo.AccountType;
							InternalCheckBox.Checked = AccountInfo.Internal;
							AccountInfo.Free();
						}
						else
						{
							// Without full account info the chart still supplies a type and
							// internal flag for the number.
							AccountTypeComboBox.SelectedAccountType = FCOA.GetAccountType(AccountNo);
							InternalCheckBox.Checked = FCOA.GetAccountInternal(AccountNo);
						}
					}
				}
			}
		}
		public void OnlyClosingBalanceCheckBoxClick(Object Sender)
		{
			// Ticking the box disables the opening balance edit and stores the choice for later
			// dialogs.
			OpeningBalanceEdit.Enabled = !OnlyClosingBalanceCheckBox.Checked;
			OnlyClosingBalance = OnlyClosingBalanceCheckBox.Checked;
		}
		internal void Init(IAccount IA, IAccountsManager IAM, TAccountCommand AccountCommand, bool IsPeriod, int PeriodOrFYUniqueId, int PreviousPeriodOrFYUniqueId, IChartOfAccounts ICOA, bool ShowInternalCheckBox)
		{
			FIA = IA;
			FIAM = IAM;
			FIsPeriod = IsPeriod;
			FPeriodOrFYUniqueId = PeriodOrFYUniqueId;
			FPreviousPeriodOrFYUniqueId = PreviousPeriodOrFYUniqueId;
			FCOA = ICOA;
			FAccountCommand = AccountCommand;
			InternalCheckBox.Visible = ShowInternalCheckBox;
			OnlyClosingBalanceCheckBox.Checked = OnlyClosingBalance;
			switch (AccountCommand)
			{
				case TAccountCommand.acAdd:
					Caption = ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AddAccountCaptionStr");
					OKButton.Visible = false;
					if (FCOA != null)
					{
						SelectAccountFromAccountListButton.Visible = true;
					}
					else
					{
						// Without a chart the list button stays hidden and Save takes its slot,
						// moved left by the Cancel-to-Help spacing; with Cancel at 200 and Help at
						// 280, Save lands at 120.
						SaveButton.Left = CancelButton.Left - (HelpButton.Left - CancelButton.Left);
					}
					TMEPApplicationId AppId = TMEPGlobal.GetInstance().ApplicationId;
					// For this application id the opening and closing columns swap places, Help is
					// hidden and Cancel moves into Help's position.
					if (new string(AppId.Data) == "BK")
					{
						ClosingBalanceLabel.Left = OpeningBalanceLabel.Left;
						OpeningBalanceLabel.Left = ClosingBalanceEdit.Left;
						OpeningBalanceLine2Label.Left = ClosingBalanceEdit.Left;
						OpeningBalanceEdit.Left = ClosingBalanceEdit.Left;
						ClosingBalanceLine2Label.Left = ClosingBalanceLabel.Left;
						ClosingBalanceEdit.Left = ClosingBalanceLabel.Left;
						CancelButton.Left = HelpButton.Left;
						HelpButton.Visible = false;
					}
					if (FIA != null)
					{
						ShowAccountValues(IA);
					}
					break;
				case TAccountCommand.acModify:
					Caption = ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:ModifyAccountCaptionStr");
					AccountNoEdit.Enabled = false;
					SaveButton.Visible = false;
					SelectAccountFromAccountListButton.Visible = false;
					// OK moves into Save's row and position, since Save is hidden in modify mode.
					OKButton.Left = OKButton.Left - (HelpButton.Left - CancelButton.Left);
					OKButton.Top = CancelButton.Top;
					// Balances of any period other than the last financial year are read-only.
					if (FIAM.LastFinancialYearUniqueId() != FPeriodOrFYUniqueId)
					{
						OpeningBalanceEdit.Enabled = false;
						ClosingBalanceEdit.Enabled = false;
					}
					if (new string(TMEPGlobal.GetInstance().ApplicationId.Data) == "BK")
					{
						ClosingBalanceLabel.Left = OpeningBalanceLabel.Left;
						OpeningBalanceLabel.Left = ClosingBalanceEdit.Left;
						OpeningBalanceLine2Label.Left = ClosingBalanceEdit.Left;
						OpeningBalanceEdit.Left = ClosingBalanceEdit.Left;
						ClosingBalanceLine2Label.Left = ClosingBalanceLabel.Left;
						ClosingBalanceEdit.Left = ClosingBalanceLabel.Left;
						OKButton.Left = CancelButton.Left;
						CancelButton.Left = HelpButton.Left;
						HelpButton.Visible = false;
					}
					ShowAccountValues(IA);
					break;
			}
		}
		private void ShowAccountValues(IAccount IA)
		{
			AccountNoEdit.Text = IA.AccountId;
			// The placeholder name given to accounts without a name is left out, so the name edit
			// stays empty.
			if (!SameString(IA.GetAccountName(), ResStr(typeof(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit), "AccountsManagerStringsUnit:NameToGiveToAccountsWithUnknownName")))
			{
				AccountNameEdit.Text = IA.GetAccountName();
			}
			AccountTypeComboBox.SelectedAccountType = IA.GetAccountType();
			InternalCheckBox.Checked = IA.GetInternal();
			IBalance OpeningBalance = null, ClosingBalance = null;
			GetOpeningClosingBalance(ref OpeningBalance, ref ClosingBalance);
			FClosing = 0.0M;
			FOpening = 0.0M;
			// For real or nominal accounts the opening value is the previous period's closing; for
			// other types both values come from the current balance record.
			if (IA.GetAccountType() == TAccountType.atRealOrNominal)
			{
				if (ClosingBalance != null)
				{
					// Ledger entries are subtracted for display; with a stored closing of 500.00
					// and entries totalling 120.00 the edit shows 380.00.
					FClosing = ClosingBalance.GetClosing() - GetBkLedgerEntries(FIA.GetUniqueId());
				}
				if (OpeningBalance != null)
				{
					FOpening = OpeningBalance.GetClosing();
				}
			}
			else
			{
				if (ClosingBalance != null)
				{
					FClosing = ClosingBalance.GetClosing() - GetBkLedgerEntries(FIA.GetUniqueId());
					FOpening = ClosingBalance.GetOpening();
				}
			}
			ClosingBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FClosing, false, 2, 2, true);
			OpeningBalanceEdit.Text = TFormatHandler.FormatNumber((Double)FOpening, false, 2, 2, true);
		}
		internal void ShowAccountList()
		{
			if (FCOA != null)
			{
				// Looks the current text up in the chart with the second argument set to true.
				TAccountInfoObject AccountInfo = FCOA.GetAccountInfo(SysUtils.Trim(AccountNoEdit.Text), true);
				if (AccountInfo != null)
				{
					// A chosen account that already exists in the manager is rejected with a
					// warning and the number is cleared.
					if (!FIAM.AccountExists(AccountInfo.AccountId))
					{
						AccountNoEdit.Text = AccountInfo.AccountId;
						AccountNameEdit.Text = AccountInfo.AccountName;
						AccountTypeComboBox.SelectedAccountType = AccountInfo.AccountType;
					}
					else
					{
						TMEPMessages.ErrMsg(TErrMsgKind.ekWarning, 2529, ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AccountAlreadyExistsMsgStr"), "", "");
						AccountNoEdit.Text = "";
					}
					AccountInfo.Free();
				}
				else
				{
					string AccountNo = AccountNoEdit.Text;
					// When nothing is chosen, short text of two characters or fewer is cleared so
					// that no partial prefix remains.
					if ((AccountNo == null ? 0 : AccountNo.Length) <= 2)
					{
						AccountNoEdit.Text = "";
					}
				}
				SetCurrField();
			}
		}
		/// <summary>
		/// Focuses the first empty field among number and name, otherwise the closing balance.
		/// </summary>
		internal void SetCurrField()
		{
			if (string.IsNullOrEmpty(AccountNoEdit.Text))
			{
				AccountNoEdit.SetFocus();
			}
			else
			{
				if (string.IsNullOrEmpty(AccountNameEdit.Text))
				{
					AccountNameEdit.SetFocus();
				}
				else
				{
					ClosingBalanceEdit.SetFocus();
				}
			}
		}
		internal void InsertChanges()
		{
			if (FIA == null)
			{
				// A null account means add mode with no account given, or a form reset by
				// ReSetFields, so a new account object is created.
				FIA = FIAM.NewAccount();
			}
			bool Changed = false;
			// Fields are compared with the trimmed edit text, so differences only in surrounding
			// spaces don't count as a change.
			if (!SameString(FIA.AccountId, SysUtils.Trim(AccountNoEdit.Text)))
			{
				FIA.AccountId = AccountNoEdit.Text;
				Changed = true;
			}
			if (!SameString(FIA.GetAccountName(), SysUtils.Trim(AccountNameEdit.Text)))
			{
				FIA.SetAccountName(AccountNameEdit.Text);
				Changed = true;
			}
			if (FIA.GetAccountType() != AccountTypeComboBox.SelectedAccountType)
			{
				FIA.SetAccountType(AccountTypeComboBox.SelectedAccountType);
				Changed = true;
			}
			if (InternalCheckBox.Visible && FIA.GetInternal() != InternalCheckBox.Checked)
			{
				FIA.SetInternal(InternalCheckBox.Checked);
				Changed = true;
			}
			// A unique id of -1 marks an account not yet stored, which is written even when no
			// field changed.
			if (Changed || FIA.GetUniqueId() == -1)
			{
				FIAM.AddOrModifyAccount(FIA);
			}
			bool BalanceChanged;
			IBalance OpeningBalance = null, ClosingBalance = null;
			GetOpeningClosingBalance(ref OpeningBalance, ref ClosingBalance);
			// Only balance records that already exist are updated; none are created here.
			if (ClosingBalance != null)
			{
				BalanceChanged = false;
				// Only personal accounts keep their opening value on the current balance record.
				if (FIA.GetAccountType() == TAccountType.atPersonal && ClosingBalance.GetOpening() != FOpening)
				{
					ClosingBalance.SetOpening(FOpening);
					BalanceChanged = true;
				}
				// Stored closing equals the shown value plus ledger entries; saving 380.00 with
				// 120.00 of entries gives 500.00, which matches and causes no write.
				if (ClosingBalance.GetClosing() != FClosing + GetBkLedgerEntries(FIA.GetUniqueId()))
				{
					ClosingBalance.SetClosing(FClosing + GetBkLedgerEntries(FIA.GetUniqueId()));
					BalanceChanged = true;
				}
				if (BalanceChanged)
				{
					FIAM.AddOrModifyBalance(ClosingBalance);
				}
			}
			// For real or nominal accounts the opening value is written as the previous period's
			// closing.
			if (OpeningBalance != null && (OpeningBalance.GetClosing() != FOpening))
			{
				OpeningBalance.SetClosing(FOpening);
				FIAM.AddOrModifyBalance(OpeningBalance);
			}
		}
		internal void ReSetFields()
		{
			// Clearing FIA makes the next InsertChanges create a new account; the account type
			// selection and FOldAccountNo keep their values.
			FIA = null;
			AccountNoEdit.Text = "";
			AccountNameEdit.Text = "";
			InternalCheckBox.Checked = false;
			FClosing = 0.0M;
			ClosingBalanceEdit.Text = "";
			FOpening = 0.0M;
			OpeningBalanceEdit.Text = "";
		}
		internal bool ValidateAccountNo(bool ForceCheck = false)
		{
			bool result;
			// Without ForceCheck an unmodified edit is not rechecked and the cached FAccountValid
			// is returned.
			if (ForceCheck || AccountNoEdit.Modified)
			{
				TAccountInfoObject AccountInfo;
				string AccountNo = SysUtils.Trim(AccountNoEdit.Text);
				FAccountValid = FIAM.AccountIdIsValid(AccountNo);
				if (FAccountValid)
				{
					AccountNoEdit.Text = AccountNo;
					// In add mode a number already held by the manager counts as invalid.
					if (FAccountCommand == TAccountCommand.acAdd && FIAM.GetAccount(AccountNo) != null)
					{
						TMEPMessages.ErrMsg(TErrMsgKind.ekInformation, 2505, ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AccountAlreadyExistsMsgStr"), "", "");
						FAccountValid = false;
					}
					else
					{
						if (FCOA != null && !SameString(FOldAccountNo, AccountNo))
						{
							AccountInfo = FCOA.GetAccountInfo(AccountNo, false);
							// The chart name fills the name edit only while that edit is still
							// empty, so a typed name is kept.
							if (AccountInfo != null && string.IsNullOrEmpty(AccountNameEdit.Text))
							{
								AccountNameEdit.Text = AccountInfo.AccountName;
							}
							AccountInfo.Free();
						}
					}
				}
				else
				{
					// An empty number is invalid but raises no message; other failures report
					// either a bad length or bad characters.
					if (!string.IsNullOrEmpty(AccountNo))
					{
						if (!FIAM.AccountIdHasValidLength(AccountNo))
						{
							TMEPMessages.ErrMsg(TErrMsgKind.ekInformation, 2504, ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AccountIdHasInvalidLengthMsgStr"), "", "");
						}
						else
						{
							TMEPMessages.ErrMsg(TErrMsgKind.ekInformation, 2528, ResStr(typeof(AccountsManagerUIStrings.Units.AccountsManagerUIStrings), "AccountsManagerUIStrings:AccountIdContainsInvalidCharactersMsgStr"), "", "");
						}
					}
				}
				// Clearing Modified stops the same text from being checked again on the next Enter
				// or Save without ForceCheck.
				AccountNoEdit.Modified = false;
			}
			result = FAccountValid;
			return result;
		}
		internal void GetOpeningClosingBalance(ref IBalance OpeningBalance, ref IBalance ClosingBalance)
		{
			ClosingBalance = null;
			OpeningBalance = null;
			// An account not yet stored has no balances, so both results stay null.
			if (FIA.GetUniqueId() != -1)
			{
				IBalanceQuery BalanceQuery = FIAM.NewBalanceQuery();
				BalanceQuery.SetAccountUniqueId(FIA.GetUniqueId());
				if (FIsPeriod)
				{
					BalanceQuery.SetPeriodUniqueId(FPeriodOrFYUniqueId);
				}
				else
				{
					BalanceQuery.SetFinancialYearUniqueId(FPeriodOrFYUniqueId);
				}
				IBalanceList BalanceList = FIAM.GetBalanceList(BalanceQuery);
				// A result is used only when the query returns exactly one balance; zero or
				// several leave it null.
				if (BalanceList.GetCount() == 1)
				{
					ClosingBalance = BalanceList.GetBalance(0);
				}
				// The same query is reused for the previous period or year, which only real or
				// nominal accounts need, and only when such an id exists.
				if (FIA.GetAccountType() == TAccountType.atRealOrNominal && FPreviousPeriodOrFYUniqueId != -1)
				{
					if (FIsPeriod)
					{
						BalanceQuery.SetPeriodUniqueId(FPreviousPeriodOrFYUniqueId);
					}
					else
					{
						BalanceQuery.SetFinancialYearUniqueId(FPreviousPeriodOrFYUniqueId);
					}
					BalanceList = FIAM.GetBalanceList(BalanceQuery);
					if (BalanceList.GetCount() == 1)
					{
						OpeningBalance = BalanceList.GetBalance(0);
					}
				}
			}
		}
		internal Currency GetBkLedgerEntries(int AccountUniqueId)
		{
			Currency result;
			int LowIndex, HighIndex, Index;
			Object Entries;
			Currency Total = 0.0M;
			Entries = FIAM.GetLedgerEntryInfoArray(FPeriodOrFYUniqueId, FIsPeriod, AccountUniqueId);
			// Entries come back as a two-dimensional variant array; a null variant yields a total
			// of zero.
			if (!Variants.VarIsNull(Entries))
			{
				LowIndex = Variants.VarArrayLowBound(Entries, 1);
				HighIndex = Variants.VarArrayHighBound(Entries, 1);
				for (Index = LowIndex; (Index <= HighIndex); Index++)
				{
					// Column 2 holds the entry kind and column 1 the amount; only kinds 2 and 3
					// are added, so kinds 2 and 3 with 70.00 and 50.00 plus a kind 1 entry give
					// 120.00.
					int EntryKind = Convert.ToInt32(VariantHelper.get_Items(Entries, new int[] { Index, 2 }));
					switch (EntryKind)
					{
						case 2:
							Total = Total + Convert.ToDecimal(VariantHelper.get_Items(Entries, new int[] { Index, 1 }));
							break;
						case 3:
							Total = Total + Convert.ToDecimal(VariantHelper.get_Items(Entries, new int[] { Index, 1 }));
							break;
					}
				}
			}
			result = Total;
			return result;
		}
		public static bool ShowDialog(IAccount IA, IAccountsManager IAM, TAccountCommand AccountCommand, bool IsPeriod, int PeriodOrFYUniqueId, int PreviousPeriodOrFYUniqueId, IChartOfAccounts ICOA, bool ShowInternalCheckBox)
		{
			bool result;
			// The form has no owner and is freed in the finally block even if Init or ShowModal
			// throws.
			TAccountAndBalanceForm Form = new TAccountAndBalanceForm(null);
			try
			{
				Form.Init(IA, IAM, AccountCommand, IsPeriod, PeriodOrFYUniqueId, PreviousPeriodOrFYUniqueId, ICOA, ShowInternalCheckBox);
				// True only when the dialog closed with the OK result.
				result = (Form.ShowModal() == Elrevia.Vcl.Units.Controls.mrOk);
			}
			finally { Form.Free(); }
			return result;
		}
		private static bool SameString(string A, string B)
		{
			// Null and the empty string compare as equal.
			return (A ?? "") == (B ?? "");
		}
		private static string ResStr(Type UnitType, string Ident)
		{
			// Builds a resource manager for the given type on each call and reads the named string
			// from it.
			return new ResourceManager(UnitType).GetString(Ident);
		}
		public TAccountAndBalanceForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
