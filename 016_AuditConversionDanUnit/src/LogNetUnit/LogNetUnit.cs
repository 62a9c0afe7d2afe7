// LogNetUnit's declarations (its unit class, the logger interface, the level and type enums, TLog's class reference);
// TLog itself is in TLog.cs. The same interface and enums stand in CheckListFrameUnit/AuditDelphiAssembly.cs (held back):
// this file is the copy built. The enums carry, as aliases, the value names the parts of other versions use (013, 016).
namespace LogNetUnit
{
	[Elrevia.Delphi.TUnitName("LogNetUnit")]
	public interface ILog
	{
		void LogMsg(string Id, TLogLevel Level, TLogType LogType, string Text);
		void LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string Text);
		void LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string TrueText, string FalseText);
		string PushMsg(string Text);
		void PopMsg(string IdReturnedFromPush);
	}

	[Elrevia.Delphi.TUnitName("LogNetUnit")]
	public enum TLogLevel : byte
	{
		llNormal = 0,
		llFull = 1,
		llState = 2,
		llCritical = 3,
		NORMAL = llNormal,
		llDefault = llNormal,
		Debug = llFull,
		llDebug = llFull,
		llVeryDetail = llFull,
	}

	[Elrevia.Delphi.TUnitName("LogNetUnit")]
	public enum TLogType : byte
	{
		ltNone = 0,
		ltError = 1,
		ltInfo = 2,
		ltException = 3,
		ltExecuted = 4,
		lt_info = ltInfo,
		Debug = ltInfo,
		VERIFY = ltInfo,
		Trace = ltExecuted,
	}

	public partial class TLog
	{
		/// <summary>TLog's class reference; callers pass LogFactory.Audit as the Self of the class methods.</summary>
		public partial class LogFactory : Elrevia.Delphi.ClassReference
		{
			public static readonly LogFactory Audit = new LogFactory();
			public LogFactory() { FInstanceTypeHandle = typeof(TLog).TypeHandle; }
		}
	}
}

namespace LogNetUnit.Units
{
	[Elrevia.Delphi.TUnitName("LogNetUnit")]
	public sealed partial class LogNetUnit { }
}
