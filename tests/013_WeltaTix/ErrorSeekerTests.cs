// The error seekers the program's units register at its start, run at the main window's idle over the open audit file:
// the balances view's opening/closing balance check puts its warnings in the error register while the trial balance's
// opening or closing balances do not sum to 0, and takes them away when they do.
using System;
using System.IO;
using System.Linq;
using AccountsManagerInterfaceUnit;
using ErrorRegistrationUnit;
using Xunit;

namespace WeltaTix.Tests
{
  [Collection("AuditApp")]
  public class ErrorSeekerTests
  {
    readonly StartedAuditApp FStarted;
    public ErrorSeekerTests(StartedAuditApp Started) { FStarted = Started; }

    static void SetBalance(IAccountsManager AM, int Year, string Id, decimal Opening, decimal Closing)
    {
      if (!AM.AccountExists(Id))
      {
        IAccount New = AM.NewAccount();
        New.AccountId = Id;
        New.SetAccountName("Konto " + Id);
        AM.AddOrModifyAccount(New);
      }
      IAccount Account = AM.GetAccount(Id);
      IBalance Balance = Account.GetFinancialYearBalance(Year);
      Balance.SetOpening((Elrevia.Delphi.Currency)Opening);
      Balance.SetClosing((Elrevia.Delphi.Currency)Closing);
      AM.AddOrModifyBalance(Balance);
    }

    static string[] Warnings() { return TRegisterError.GetInstance().Errors.Where(E => E.FormId == "accountsbalancesmodel").Select(E => E.Caption).ToArray(); }

    [Fact]
    public void TheBalanceCheckWarnsWhileTheTrialBalanceDoesNotSumToZero()
    {
      string FileName = Path.Combine(FStarted.Dir, "Saldi.wka");
      File.Copy(AuditAppStartTests.DataFile("Revisionstest.wka"), FileName, true);
      AuditStorageUnit.TAuditStorageUnit Unit = AuditAppStartTests.Answering(new System.Collections.Generic.List<string>(), () => FStarted.App.ReadAll(FileName));
      Unit.FinancialYears.AddFinancialYear(new Elrevia.Delphi.TDateTime(new DateTime(2025, 1, 1)), new Elrevia.Delphi.TDateTime(new DateTime(2025, 12, 31)));
      IAccountsManager AM = Unit.AccountsManager;
      int Year = AM.LastFinancialYearUniqueId();

      SetBalance(AM, Year, "8010", 100, 250);
      SetBalance(AM, Year, "8020", -100, -200);
      FStarted.App.IdleAction();
      Assert.Equal(new[] { "Summen af ultimosaldi i saldobalancen er ikke 0" }, Warnings());

      SetBalance(AM, Year, "8020", -90, -250);
      FStarted.App.IdleAction();
      Assert.Equal(new[] { "Summen af primosaldi i saldobalancen er ikke 0" }, Warnings());

      SetBalance(AM, Year, "8020", -100, -250);
      FStarted.App.IdleAction();
      Assert.Empty(Warnings());
    }
  }
}
