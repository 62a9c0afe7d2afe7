namespace PrintAccountsBalancesUnit.Units
{
  public sealed class PrintAccountsBalancesUnit
  {
    /// <summary>
    /// Runs the empty initializer once, on first use.
    /// </summary>
    static PrintAccountsBalancesUnit()
    {
      InitializePrintAccountsBalances();
    }

    public static void InitializePrintAccountsBalances()
    {
    }
  }
}
