/*
 * Registers an accounts-balances error handler with the shared error-seeker singleton the first
 * time the class is used, and keeps the messages for opening and closing balance sums that are not
 * zero.
 */
namespace AccountsBalancesDocumentViewUnit.Units
{
  public sealed class AccountsBalancesDocumentViewUnit
  {
    static AccountsBalancesDocumentViewUnit()
    {
      RegisterAccountsBalancesErrorHandler();
    }

    internal static string CheckOpeningS = "Summen af primosaldi i saldobalancen er ikke 0";
    internal static string CheckClosingS = "Summen af ultimosaldi i saldobalancen er ikke 0";
    
    public static void Finalization()
    {
    }

    /*
	The AccountsBalances error handler
	*/
    
    public static void RegisterAccountsBalancesErrorHandler() => 
      ErrorRegistrationUnit.TRegisterErrorSeeker.GetInstance().Register(new TAccountsBalancesErrorHandler());
  }
}
