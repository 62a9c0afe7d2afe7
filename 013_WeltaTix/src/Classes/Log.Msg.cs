using System;
using System.IO;
using LogNetUnit;

namespace WeltaTix.Classes
{
  public partial class Log : ILog
  {
    // The core's log (LogNetUnit.TLog, set by TLog.Init at the start) writes into this log.
    void ILog.LogMsg(string Id, TLogLevel Level, TLogType LogType, string Text)
    {
      Msg(Id, Level, LogType, Text);
    }

    void ILog.LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string Text)
    {
      if (Log) Msg(Id, Level, LogType, Text);
    }

    void ILog.LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string TrueText, string FalseText)
    {
      Msg(Id, Level, LogType, Log ? TrueText : FalseText);
    }

    // A pushed message opens a section that PopMsg closes with the id PushMsg returned.
    string ILog.PushMsg(string Text)
    {
      string Id = Guid.NewGuid().ToString("B").ToUpperInvariant();
      Msg(Id, TLogLevel.llNormal, TLogType.ltInfo, "=> " + Text);
      return Id;
    }

    void ILog.PopMsg(string IdReturnedFromPush)
    {
      Msg(IdReturnedFromPush, TLogLevel.llNormal, TLogType.ltInfo, "<=");
    }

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
