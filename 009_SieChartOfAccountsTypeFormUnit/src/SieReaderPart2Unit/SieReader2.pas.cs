/*
 * Decides which chart of accounts a SIE file seems to use, lets the user confirm or choose it, and
 * tests account numbers against a configured list of allowed special numbers.
 * GuessChartOfAccountsType looks up certain accounts and matches their normalised names against
 * fixed lists of cash and receivables names. Its result and the type from the file's record are
 * the inputs to ChartOfAccountsTypesAgree and AskUserForChartOfAccountsType. The dialog writes the
 * user's choice into FSieModel and hides the wait form while it is open. The two special-number
 * checks share FAllowedSpecialAccountNumbers and its min and max lengths.
 */
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace SieReaderPart2Unit {
  using System;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl;
  using SieModelPart2Unit;
  using SieWaitFormUnit;
  using SieChartOfAccountsTypeFormUnit;
  public partial class TSieReader2 : IDisposable {
    // Internal Types.
    internal enum AccountNumberValidity : byte { ajeinvAllAreValidNumbers, ajeinvNonNumericalExists, ajeinvEmptyExists
                            , ajeinvBothNonNumericalAndEmptyExists };
    /// <summary>
    /// Three outcomes for one account number: a valid number, non-numerical text, or empty.
    /// </summary>
    internal enum SingleNumberValidity : byte { nvValidNumber, nvNonNumerical, nvEmpty };
    /// <summary>
    /// Runs four account lookups in a fixed order: the first two can only give coatistbNew, and the
    /// last two give coatistbOld, or coatistbBoth when coatistbNew was already set.
    /// </summary>
    private static TChartOfAccountsTypeItSeemsToBe GuessChartOfAccountsType([In] TSieReader2 Self) {
      TAccount LCashAccount;
      TAccount LReceivablesAccount;
      // Stays coatistbUnknown when the model has no account collection or no looked-up account
      // name matches.
      TChartOfAccountsTypeItSeemsToBe result = TChartOfAccountsTypeItSeemsToBe.coatistbUnknown;
      if (Self.FSieModel.AccountCollection != null) {
        LCashAccount = Self.FSieModel.AccountCollection.FindAccountById("");
        string LCashAccountName;
        if (LCashAccount != null) {
          LCashAccountName = SysUtils.UpperCase(Self.RemoveSpacesPointsAndHyphens(LCashAccount.AccountName),
            TLocaleOptions.loUserLocale);
          // Wrapping both sides in line breaks matches whole list entries only: "\nCASH\n" is
          // found in "\nKONTANT\nCASH\n…", but a name "CAS" is not. Both sides are upper-cased
          // with the user locale, so case does not matter.
          if (DelphiSystem.Pos("\n" + LCashAccountName + "\n", SysUtils.UpperCase("\n" +
            SysUtils.StringReplace("Kontant,Cash,CashAccount,AccountsCash,AccountCash,ReadyMoney",
            ",", "\n", TReplaceFlags.rfReplaceAll) + "\n", TLocaleOptions.loUserLocale)) != 0) {
            result = TChartOfAccountsTypeItSeemsToBe.coatistbNew;
          }
        }

        // The receivables check works the same way against a longer list, so "REC" matches only
        // the entry "Rec" and not part of "RecTrade".
        LReceivablesAccount = Self.FSieModel.AccountCollection.FindAccountById("");
        string LReceivablesAccountName;
        if (LReceivablesAccount != null) {
          LReceivablesAccountName = SysUtils.UpperCase(Self.RemoveSpacesPointsAndHyphens(LReceivablesAccount.AccountName),
            TLocaleOptions.loUserLocale);
          if (DelphiSystem.Pos("\n" + LReceivablesAccountName + "\n", SysUtils.UpperCase("\n" +
            SysUtils.StringReplace(
            "Tilgodehavender,AccountsReceivablesTrade,AccountReceivablesTrade,AccReceivablesTrade,AccountsReceivableTrade,AccountReceivableTrade,AccReceivableTrade,AccountsReceivTrade,AccountReceivTrade,AccReceivTrade,AccountsRecTrade,AccountRecTrade,AccRecTrade,ReceivablesTrade,ReceivableTrade,ReceivTrade,RecTrade,AccountsReceivables,AccountReceivables,AccReceivables,AccountsReceivable,AccountReceivable,AccReceivable,AccountsReceiv,AccountReceiv,AccReceiv,AccountsRec,AccountRec,AccRec,Receivables,Receivable,Receiv,Rec,AccountsTradeDebtors,AccountsTradeDebt,AccountsTradeDeb,AccountTradeDebtors,AccountTradeDebt,AccountTradeDeb,TradeDebtors,TradeDebt,TradeDeb",
            ",", "\n", TReplaceFlags.rfReplaceAll) + "\n", TLocaleOptions.loUserLocale)) != 0) {
            result = TChartOfAccountsTypeItSeemsToBe.coatistbNew;
          }
        }

        // Second pair of lookups: a match here means Old, unless the first pair already gave New.
        LCashAccount = Self.FSieModel.AccountCollection.FindAccountById("");
        if (LCashAccount != null) {
          LCashAccountName = SysUtils.UpperCase(Self.RemoveSpacesPointsAndHyphens(LCashAccount.AccountName),
            TLocaleOptions.loUserLocale);
          if (DelphiSystem.Pos("\n" + LCashAccountName + "\n", SysUtils.UpperCase("\n" +
            SysUtils.StringReplace("Kontant,Cash,CashAccount,AccountsCash,AccountCash,ReadyMoney",
            ",", "\n", TReplaceFlags.rfReplaceAll) + "\n", TLocaleOptions.loUserLocale)) != 0) {
            // When a match comes after New, the result becomes Both; in every other case it
            // becomes Old.
            if (result != TChartOfAccountsTypeItSeemsToBe.coatistbNew) {
              result = TChartOfAccountsTypeItSeemsToBe.coatistbOld;
            } else
              result = TChartOfAccountsTypeItSeemsToBe.coatistbBoth;
          }
        }

        LReceivablesAccount = Self.FSieModel.AccountCollection.FindAccountById("");
        if (LReceivablesAccount != null) {
          LReceivablesAccountName = SysUtils.UpperCase(Self.RemoveSpacesPointsAndHyphens(LReceivablesAccount.AccountName),
            TLocaleOptions.loUserLocale);
          if (DelphiSystem.Pos("\n" + LReceivablesAccountName + "\n", SysUtils.UpperCase("\n" +
            SysUtils.StringReplace(
            "Tilgodehavender,AccountsReceivablesTrade,AccountReceivablesTrade,AccReceivablesTrade,AccountsReceivableTrade,AccountReceivableTrade,AccReceivableTrade,AccountsReceivTrade,AccountReceivTrade,AccReceivTrade,AccountsRecTrade,AccountRecTrade,AccRecTrade,ReceivablesTrade,ReceivableTrade,ReceivTrade,RecTrade,AccountsReceivables,AccountReceivables,AccReceivables,AccountsReceivable,AccountReceivable,AccReceivable,AccountsReceiv,AccountReceiv,AccReceiv,AccountsRec,AccountRec,AccRec,Receivables,Receivable,Receiv,Rec,AccountsTradeDebtors,AccountsTradeDebt,AccountsTradeDeb,AccountTradeDebtors,AccountTradeDebt,AccountTradeDeb,TradeDebtors,TradeDebt,TradeDeb",
            ",", "\n", TReplaceFlags.rfReplaceAll) + "\n", TLocaleOptions.loUserLocale)) != 0) {
            if (result != TChartOfAccountsTypeItSeemsToBe.coatistbNew) {
              result = TChartOfAccountsTypeItSeemsToBe.coatistbOld;
            } else
              result = TChartOfAccountsTypeItSeemsToBe.coatistbBoth;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// True only when both sides say New or both say Old; any pairing with Both, Unknown or another
    /// record value returns false.
    /// </summary>
    private static Boolean ChartOfAccountsTypesAgree(TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord
                              AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord,
                              TChartOfAccountsTypeItSeemsToBe AChartOfAccountsTypeItSeemsToBe) {
      return (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord ==
        TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrNew &&
        AChartOfAccountsTypeItSeemsToBe ==
        TChartOfAccountsTypeItSeemsToBe.coatistbNew) ||
        (AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord ==
        TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord.coatatcoatrOld &&
        AChartOfAccountsTypeItSeemsToBe ==
        TChartOfAccountsTypeItSeemsToBe.coatistbOld);
    }

    /// <summary>
    /// Shows the chart-of-accounts dialog modally and returns true only when it closes with mrOk.
    /// In that case FSieModel.ChartOfAccountsType is set from the user's choice; otherwise the
    /// model is left as it was.
    /// </summary>
    private static Boolean AskUserForChartOfAccountsType([In] TSieReader2 Self,
                              TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord
                              AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord,
                              TChartOfAccountsTypeItSeemsToBe AChartOfAccountsTypeItSeemsToBe) {
      Boolean result = false;
      TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord
        LChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord =
        AChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord;
      TChartOfAccountsTypeItSeemsToBe LChartOfAccountsTypeItSeemsToBe =
        AChartOfAccountsTypeItSeemsToBe;
      String LHelpContext = Self.FHelpTopicIdForChartOfAccountsTypeForm;
      // The help button is offered only when FShowHelpButton is set and a help topic id is
      // configured.
      Boolean LLDisplayHelpButtonBasedOnHelpContext = Self.FShowHelpButton &&
        SysUtils.CompareStr(Self.FHelpTopicIdForChartOfAccountsTypeForm,
        SysUtils.EmptyStr) != 0;
      var LNewSieChartOfAccountsTypeForm = new TSieChartOfAccountsTypeForm(null,
        LChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord,
        LChartOfAccountsTypeItSeemsToBe, LHelpContext,
        LLDisplayHelpButtonBasedOnHelpContext, Self.FUse16ColorIcons,
        TSieChartOfAccountsTypeForm.FormOptions.None);
      // The new form is kept in the unit-level variable, and ShowModal, the read of the choice and
      // Free all go through that variable.
      SieChartOfAccountsTypeFormUnit.Units.SieChartOfAccountsTypeFormUnit.SieChartOfAccountsTypeForm =
        LNewSieChartOfAccountsTypeForm;
      // Hides the wait form and processes pending messages so it is gone from the screen before
      // the modal dialog appears.
      if (Self.FSieWaitForm != null) {
        Self.FSieWaitForm.Hide();
        Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
      }

      try {
        if (SieChartOfAccountsTypeFormUnit.Units.SieChartOfAccountsTypeFormUnit.SieChartOfAccountsTypeForm.ShowModal() ==
          Elrevia.Vcl.Units.Controls.mrOk)
          { result = true;
            TChosenChartOfAccountsType LSieChartOfAccountsTypeForm_ChosenChartOfAccountsType =
              SieChartOfAccountsTypeFormUnit.Units.SieChartOfAccountsTypeFormUnit.SieChartOfAccountsTypeForm.ChosenChartOfAccountsType;
            // Bas96 maps to coatBAS96 and New maps to coatBAS2000; any other choice becomes
            // coatOther.
            switch (LSieChartOfAccountsTypeForm_ChosenChartOfAccountsType)
            { case TChosenChartOfAccountsType.ccoatBas96:
                Self.FSieModel.ChartOfAccountsType =
                  TChartOfAccountsType.coatBAS96; break;
              case TChosenChartOfAccountsType.ccoatNew:
                Self.FSieModel.ChartOfAccountsType =
                  TChartOfAccountsType.coatBAS2000; break;
              default:
                { Self.FSieModel.ChartOfAccountsType =
                    TChartOfAccountsType.coatOther; }
                break;
            }
          }
      } finally {
        // Inside finally, so the form is freed even if ShowModal or reading the choice raises.
        SieChartOfAccountsTypeFormUnit.Units.SieChartOfAccountsTypeFormUnit.SieChartOfAccountsTypeForm.Free();
      }

      // Brings the wait form back after the dialog, whatever the dialog result was.
      if (Self.FSieWaitForm != null) {
        TSieWaitForm LSieWaitForm = Self.FSieWaitForm;
        LSieWaitForm.Show();
        LSieWaitForm.Refresh();
      }

      return result;
    }

    /// <summary>
    /// True only for a trimmed, non-empty number not starting with '$' that parses as Int64 and is
    /// in FAllowedSpecialAccountNumbers. Without the flag, a non-negative number of 3 to 9
    /// characters is never looked up, so "1930" gives false while "12" or "-5" are looked up in the
    /// list.
    /// </summary>
    private static Boolean IsAllowedSpecialAccountNumber([In] TSieReader2 Self, [In]String AAccountNumber,
                              Boolean ADoesNotMatterIfItReturnsTrueForNonSpecialAccountNumbers) {
      Boolean result = false;
      Int64 LInt64;
      String LAccountNumber = SysUtils.Trim(AAccountNumber);
      if (SysUtils.CompareStr(LAccountNumber, SysUtils.EmptyStr) !=
        0 && LAccountNumber[0] != '$')
        { if (LAccountNumber.Length <= 18)
            { try { LInt64 = SysUtils.StrToInt64(LAccountNumber);
                // The flag skips the ordinary-number exclusion and sends every parsed number to
                // the list lookup.
                if (ADoesNotMatterIfItReturnsTrueForNonSpecialAccountNumbers ||
                  LInt64 < 0 ||
                  (LAccountNumber.Length < 3
                  || LAccountNumber.Length > 9)
                )
                  { if (SieReaderMiscellaneousRoutinesUnit.Units.SieReaderMiscellaneousRoutinesUnit.IsIdInIdList(LAccountNumber,
                        Self.FAllowedSpecialAccountNumbers, true))
                      result = true; }
              } catch (Exception) { }
            } }

      return result;
    }

    /// <summary>
    /// Checks only whether the text has the form of a special number and does not look at the
    /// allowed list itself. The trimmed length must lie within the allowed list's min and max
    /// lengths, every character must be a digit, and without the flag an ordinary non-negative
    /// number of 3 to 9 characters is excluded.
    /// </summary>
    private static Boolean CouldBeSpecialAccountNumber([In] TSieReader2 Self, [In]String AAccountNumber,
                              Boolean ADoesNotMatterIfItReturnsTrueForNonSpecialAccountNumbers) {
      Boolean result;
      String LAccountNumber;
      String LAccountNumberCurrentChar;
      Int32 LIndex;
      Int32 LStop;
      Int64 LInt64;
      LAccountNumber = SysUtils.Trim(AAccountNumber);
      // A null trimmed value counts as length 0, so it passes this test only when the minimum
      // length is 0.
      if ((LAccountNumber?.Length ?? 0) < Self.FAllowedSpecialAccountNumbersMinLength ||
        (LAccountNumber?.Length ?? 0) > Self.FAllowedSpecialAccountNumbersMaxLength)
        result = false;
      else
        result = true;
      // A parse failure is swallowed here, so the result stays true and the digit loop below
      // decides instead.
      if (result)
        { if (!ADoesNotMatterIfItReturnsTrueForNonSpecialAccountNumbers &&
            SysUtils.CompareStr(LAccountNumber, SysUtils.EmptyStr) != 0 &&
            LAccountNumber[0] != '$')
            { try { LInt64 = SysUtils.StrToInt64(LAccountNumber);
                // Example without the flag: "1930" parses to 1930, is non-negative and 4
                // characters long, so it is treated as an ordinary number and gives false.
                if (LInt64 >= 0)
                  { if (LAccountNumber.Length >= 3 &&
                      LAccountNumber.Length <= 9
                    )
                      result = false; }
              } catch (Exception) { }
            }

          // Each character must be found in "0123456789", so a sign fails here: "-5" survives the
          // check above because it is negative but returns false at '-'. Empty text skips the loop
          // and stays true.
          if (result)
            { for (LIndex = 1, LStop = LAccountNumber?.Length ?? 0;
                LIndex <= LStop; ++LIndex)
                { LAccountNumberCurrentChar = LAccountNumber.Substring(LIndex - 1, 1);
                  if (DelphiSystem.Pos(LAccountNumberCurrentChar, "0123456789") == 0)
                    { result = false;
                      break; }
                } }
        }

      return result;
    }
  }
}
