using System;
using System.IO;
using LogNetUnit;

namespace WeltaTix.Classes
{
  public partial class Log
  {
    public static void Msg(string id, TLogLevel level, TLogType logType, string text)
    {
      string line = String.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3} {4}", DateTime.Now, level, logType, id, text);
      Instance.Messages.Add(line);
      if (LogActive)
      {
        Directory.CreateDirectory(LogPath);
        File.AppendAllText(LogFilePath, line + Environment.NewLine);
      }
    }
  }
}
