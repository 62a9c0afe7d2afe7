namespace SeparatedStringList.Units
{
  public sealed class SeparatedStringList
  {
    /// <summary>
    /// Runs the empty initializer once, on first use.
    /// </summary>
    static SeparatedStringList()
    {
      InitializeSeparatedStringList();
    }

    public static void InitializeSeparatedStringList()
    {
    }
  }
}
