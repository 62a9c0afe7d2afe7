using System.Collections;
using System.IO;

namespace WeltaTix.Classes
{
  /// <summary>
  /// Counts how often each program function (by its id) is used in this session. The program functions
  /// with their descriptions and saved counts stand in ProgramFunctions.txt in the log folder, one a line:
  /// id, description and count separated by tabs.
  /// </summary>
  public static class LogFunctionCount
  {
    public class LogItem
    {
      public string Description;
      public int Counter;
    }

    // id -> LogItem
    public static readonly SortedList Items = new SortedList();

    public static void Add(string id)
    {
      var item = (LogItem)Items[id];
      if (item == null)
      {
        item = new LogItem { Description = "" };
        Items.Add(id, item);
      }
      item.Counter++;
    }

    public static SortedList LoadProgramFunctions()
    {
      var result = new SortedList();
      string fileName = Path.Combine(Log.LogPath, "ProgramFunctions.txt");
      if (File.Exists(fileName))
        foreach (string line in File.ReadAllLines(fileName))
        {
          string[] parts = line.Split('\t');
          if (parts.Length == 3 && !result.ContainsKey(parts[0]))
            result.Add(parts[0], new LogItem { Description = parts[1], Counter = int.Parse(parts[2]) });
        }
      return result;
    }
  }
}
