namespace PreserveBKJournalInfoUnit.Units
{
  public sealed class PreserveBKJournalInfoUnit
  {
    /// <summary>
    /// Runs the empty initializer once, on first use.
    /// </summary>
    static PreserveBKJournalInfoUnit()
    {
      InitializePreserveBKJournalInfo();
    }

    public static void InitializePreserveBKJournalInfo()
    {
    }
  }
}
