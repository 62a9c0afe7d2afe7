namespace NoTextImportFormUnit.Units
{
  public sealed class NoTextImportFormUnit
  {
    static NoTextImportFormUnit()
    {
      InitializeNoTextImportForm();
    }

    internal static readonly bool[] ImportColumnIsAmount = new bool[] { false, false, false, true, true, true, true, true, true, true, true, true, true };
    /// <summary>
    /// -1 marks a column without a year; for example, column 5 maps to year index 2.
    /// </summary>
    internal static readonly int[] ImportColumnYearIndex = new int[] { -1, -1, -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    
    public static void InitializeNoTextImportForm()
    {
    }
  }
}
