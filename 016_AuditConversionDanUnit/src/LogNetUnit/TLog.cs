/*
 * Static facade that forwards logging calls to a single ILog stored by Init. The message methods
 * pass their arguments unchanged to that logger and never use their Self class reference. Init has
 * to run first, because every forwarding method calls the stored logger without a null check.
 * PushMsg and PopMsg are paired through the id that PushMsg returns.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using Elrevia.Vcl;
namespace LogNetUnit
{
  using AnsiString = Elrevia.Delphi.AnsiString;

  [Elrevia.Delphi.TUnitName("LogNetUnit")]
  public partial class TLog
  {
    /// <summary>
    /// Shared by every caller; a later Init replaces the logger for all of them.
    /// </summary>
    internal static ILog FLog;

    /// <summary>
    /// Stores the argument as it is; if null is passed, every later forwarding call fails with a
    /// null reference.
    /// </summary>
    public static void Init(ILog Log)
    {
      FLog = Log;
    }

    [Elrevia.Delphi.TMethod(4)]
    public static void Msg(TLog.LogFactory Self, string Id, TLogLevel Level, TLogType LogType, string Text)
    {
      FLog.LogMsg(Id, Level, LogType, Text);
    }

    /// <summary>
    /// Forwards the Log flag along with the text; whether anything gets written is decided by the
    /// logger's LogMsgIf.
    /// </summary>
    [Elrevia.Delphi.TMethod(4)]
    public static void MsgIf(TLog.LogFactory Self, string Id, TLogLevel Level, bool Log, TLogType LogType, string Text)
    {
      FLog.LogMsgIf(Id, Level, Log, LogType, Text);
    }

    /// <summary>
    /// Overload with separate texts for a true and a false flag; the choice between the two texts
    /// is made inside the logger.
    /// </summary>
    [Elrevia.Delphi.TMethod(4)]
    public static void MsgIf(TLog.LogFactory Self, string Id, TLogLevel Level, bool Log, TLogType LogType, string TrueText, string FalseText)
    {
      FLog.LogMsgIf(Id, Level, Log, LogType, TrueText, FalseText);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string PushMsg(TLog.LogFactory Self, string Text)
    {
      // The returned value is the id that the logger's PushMsg produced.
      string result = default(string);
      result = FLog.PushMsg(Text);
      return result;
    }

    /// <summary>
    /// Expects the id that an earlier PushMsg returned.
    /// </summary>
    [Elrevia.Delphi.TMethod(4)]
    public static void PopMsg(TLog.LogFactory Self, string IdReturnedFromPush)
    {
      FLog.PopMsg(IdReturnedFromPush);
    }


    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    /// <summary>
    /// ClassType and the static members below forward to TObjectHelper and add no logic.
    /// </summary>
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string ClassName(TLog.LogFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool ClassNameIs(TLog.LogFactory Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TLog.LogFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Type ClassInfo(TLog.LogFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool InheritsFrom(TLog.LogFactory Self, Elrevia.Delphi.ObjectClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TLog.LogFactory Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string MethodName(TLog.LogFactory Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the unit class's static constructor before this type is first used.
    /// </summary>
    static TLog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogNetUnit.Units.LogNetUnit).TypeHandle);

    }
  }
}
