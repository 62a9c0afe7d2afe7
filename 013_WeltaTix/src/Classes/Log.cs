using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;

namespace WeltaTix.Classes
{
  /// <summary>
  /// The shell's log: the messages of this session (shown in the log view and sent to support), the log
  /// file they are written to while logging is active, the critical error files (*.cel) beside it and
  /// the recorded states.
  /// </summary>
  public partial class Log
  {
    public static readonly Log Instance = new Log();

    public readonly ObservableCollection<string> Messages = new ObservableCollection<string>();

    public static bool LogActive { get; set; }

    public static string LogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WeltaTix", "Log");

    public static string LogFilePath
    {
      get { return Path.Combine(LogPath, "WeltaTix.log"); }
    }

    // State name -> value, as the application records them.
    public static readonly SortedList States = new SortedList();

    public static string[] LoadCriticalErrorFile(string path)
    {
      return File.ReadAllLines(path);
    }
  }
}
