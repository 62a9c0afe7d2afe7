namespace ImportControlModelUnit.Units
{
  public sealed class ImportControlModelUnit
  {
    /// <summary>
    /// Runs the empty initializer once, on first use.
    /// </summary>
    static ImportControlModelUnit()
    {
      InitializeImportControlModel();
    }

    public static void InitializeImportControlModel()
    {
    }
  }
}
