// LogNetUnit's unit class and TLog's class reference; the logger interface and enums stand in CheckListFrameUnit/AuditDelphiAssembly.cs.
namespace LogNetUnit
{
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
