namespace ChangeAccountNoDlgUnit.Units
{
  public sealed class ChangeAccountNoDlgUnit
  {
    /// <summary>
    /// Runs once, before the first member access.
    /// </summary>
    static ChangeAccountNoDlgUnit()
    {
      InitializeChangeAccountNoDlg();
    }

    public static TChangeAccountNoDlg ChangeAccountNoDlg;
    /// <summary>
    /// Shared by the dialog code.
    /// </summary>
    internal static AccountsManagerInterfaceUnit.IAccountsManager AM;
    
    public static void InitializeChangeAccountNoDlg()
    {
    }
  }
}
