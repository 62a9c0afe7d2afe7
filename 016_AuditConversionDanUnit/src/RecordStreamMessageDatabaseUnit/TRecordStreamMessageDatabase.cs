/*
 * Keeps one process-wide message store, opened from a file, and returns formatted messages from
 * it. InitializeMsgDataBase frees any earlier store and opens a TMessageRecordStreamHack on the
 * given path with KeepOpen set. If anything in that step throws, the field is left null and the
 * exception is not passed on. ExtractMsg asks the store for a message with its arguments
 * substituted. When there is no store or the number is not found, it returns a fixed resource text
 * with an empty explanation. Before a successful initialization, ExtractMsg therefore always
 * yields that fallback.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using ElreviaForms = Elrevia.Vcl.Forms;
using Elrevia.Vcl;
namespace RecordStreamMessageDatabaseUnit
{
  using AddressManagerUnit;
  using ElreviaStdCtrls = Elrevia.Delphi.StdCtrls;
  using ElreviaVclClasses = Elrevia.Vcl.Classes;
  using DebugUnit;
  using EnvironmentUnit;
  using GlobalDefs;
  using GlobalFunctions;
  using LogInterfaceUnit;
  using LogNetUnit;
  using CyveviaStringConstants;
  using MessageRecordStreamHackUnit;
  using Resources;
  using SearchUnit;
  using StructuredInformationUnit;
  using Resources_Properties_Resources = AuditAppRes.Properties.Resources;

  [Elrevia.Delphi.TUnitName("RecordStreamMessageDatabaseUnit")]
  public partial class TRecordStreamMessageDatabase
  {
    /// <summary>
    /// Shared by all callers; null until the first successful InitializeMsgDataBase and again after
    /// a failed one.
    /// </summary>
    internal static TMessageRecordStreamHack MessageRecordStream;

    [Elrevia.Delphi.TMethod(4)]
    public static void InitializeMsgDataBase(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, string FilePath)
    {
      // The old store is freed before the new one opens, so calling again with a path that cannot
      // be opened leaves no store at all rather than the old one.
      try
      {
        if (MessageRecordStream != null)
          MessageRecordStream.Free();
        MessageRecordStream = new TMessageRecordStreamHack(FilePath, true, default(TRsOpenState));
      }
      catch (System.Exception)
      {
        // ExtractMsg treats null as a missing database and returns the fallback text.
        MessageRecordStream = null;
      }
    }

    [Elrevia.Delphi.TMethod(4)]
    public static void ExtractMsg(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, int MessageNo, [System.Runtime.InteropServices.In] string[] Args, ref string Message, ref string Explanation)
    {
      // The null check comes first so that GetMessage is never called on a missing store; on a
      // hit, Message and Explanation already hold the substituted texts.
      if ((MessageRecordStream == null) || (!MessageRecordStream.GetMessage(MessageNo, Args, ref Message, ref Explanation)))
      {
        Message = Resources_Properties_Resources.RecordStreamMessageDatabase_MsgDontExist;
        // Cleared so that no explanation passed in survives on the fallback path.
        Explanation = "";
      }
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
    public static string ClassName(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool ClassNameIs(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Type ClassInfo(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool InheritsFrom(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, Elrevia.Delphi.ObjectClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string MethodName(TRecordStreamMessageDatabase.RecordStreamMessageDatabaseClass Self, System.Reflection.MemberInfo ACode)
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
    static TRecordStreamMessageDatabase()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RecordStreamMessageDatabaseUnit.Units.RecordStreamMessageDatabaseUnit).TypeHandle);

    }
  }
}
