/*
 * Merges the statuses gathered at nested levels into one status per level. TStatusRules keeps a
 * stack of lists: the constructor pushes a base level, PushLevel opens a new one, and AddStatus
 * appends a TStatusObject to the top list. PopLevel takes the top list off, folds its entries into
 * one status and HasData value, and frees that list. Dispose pops and frees one list and then
 * frees the stack. TStatusObject only holds a status and a flag.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using ElreviaForms = Elrevia.Vcl.Forms;
using Elrevia.Vcl;
namespace MvNavigationTreeUnit
{
  using System.Runtime.InteropServices;
  using AccountRowManagerUnit;
  using ElreviaCyveviaTreeCtrl = Elrevia.Delphi.CyveviaTreeCtrl;
  using ElreviaVclClasses = Elrevia.Vcl.Units.Classes;
  using ElreviaVclCore = Elrevia.Vcl.Core;
  using ElreviaVclGraphics = Elrevia.Vcl.Units.Graphics;
  using ElreviaVclStdCtrls = Elrevia.Vcl.Units.StdCtrls;
  using DebugUnit;
  using EnvironmentUnit;
  using CyveviaExchange;
  using CyveviaImages;
  using CyveviaStringConstants;
  using Resources;
  using ElreviaVclForms = Elrevia.Vcl.Forms;
  using StorageAssembly;
  using TRowPtr = Storage.Rows._Interfaces.IGenericRow;

  [Elrevia.Delphi.TUnitName("MvNavigationTreeUnit")]
  public partial class TStatusRules : System.IDisposable
  {
    /// <summary>
    /// Each entry is a TObjectList for one level; the constructor leaves one entry on the stack.
    /// </summary>
    internal TStack FStack;
    protected internal bool Disposed_;

    public TStatusRules()
    {
      FStack = new TStack();

      PushLevel();

    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        // Pops only one list, which is the base level when every PushLevel has been matched by a
        // PopLevel.
        TObjectList L2 = FStack.Pop() as TObjectList;
        L2.Free();
        
        FStack.Free();
        
        Disposed_ = true;
      }
    }

    public void PushLevel()
    {
      FStack.Push(new TObjectList());
    }

    /// <summary>
    /// Always adds to the most recently pushed level.
    /// </summary>
    public void AddStatus(TStatus Status, bool HasData)
    {
      (FStack.Peek() as TObjectList).Add(new TStatusObject(Status, HasData));
    }

    /// <summary>
    /// Folds the top level into one result. The first entry sets Status and HasData, and HasData
    /// comes from that entry only. For later entries, stError beats all others, then come
    /// stNotApproved, stApproved, stSigned and stDblSigned in that order, and a later stNone
    /// changes nothing. For example, DblSigned, Signed, Approved ends as Approved, while Signed
    /// then DblSigned stays Signed. An empty level yields stNone and false.
    /// </summary>
    public void PopLevel(ref TStatus Status, ref bool HasData)
    {
      Status = TStatus.stNone;
      HasData = false;
      int i = default(int);
      // The list is popped before the loop, so the level is gone even if the fold throws.
      TObjectList L = FStack.Pop() as TObjectList;
      try
      {
        int Limit = default(int);
        {
          Limit = L.Count - 1;
          i = 0;
          if (Limit >= i)
          {
            Limit++;
            do
            {
              // Each entry was added by AddStatus as a TStatusObject.
              TStatus S = (L.get_Items(i) as TStatusObject).Status;
              bool HD = (L.get_Items(i) as TStatusObject).HasData;
              if (i == 0)
              {
                Status = S;
                HasData = HD;
              }
              else
                switch (S)
                {
                  case TStatus.stNone:
                    {
                      break;
                    }

                  // stNotApproved replaces anything except stError.
                  case TStatus.stNotApproved:
                    {
                      if (Status != TStatus.stError)
                        Status = TStatus.stNotApproved;

                      break;
                    }

                  case TStatus.stApproved:
                    {
                      // stApproved replaces anything except stError and stNotApproved, so it
                      // replaces stSigned and stDblSigned.
                      if ((Status != TStatus.stError) && (Status != TStatus.stNotApproved))
                        Status = TStatus.stApproved;

                      break;
                    }

                  case TStatus.stSigned:
                    {
                      // stSigned also loses to stApproved, so it can replace stNone or stDblSigned
                      // but not a stronger status.
                      if (((Status != TStatus.stError) && (Status != TStatus.stApproved)) && (Status != TStatus.stNotApproved))
                        Status = TStatus.stSigned;

                      break;
                    }

                  case TStatus.stDblSigned:
                    {
                      // stDblSigned loses to every status listed here except stNone.
                      if ((((Status != TStatus.stError) && (Status != TStatus.stApproved)) && (Status != TStatus.stSigned)) && (Status != TStatus.stNotApproved))
                        Status = TStatus.stDblSigned;

                      break;
                    }

                  case TStatus.stError:
                    {
                      Status = TStatus.stError;
                      break;
                    }
                }
              // Nothing outranks stError, so the walk stops; this also happens when the first
              // entry is stError.
              if (Status == TStatus.stError)
                return;
              i++;
            }
            while (i != Limit);
          }
        }
      }
      finally
      {
        // Runs on a normal end, on the early return and on an exception alike.
        L.Free();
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
    public static string ClassName(TStatusRules.StatusRulesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool ClassNameIs(TStatusRules.StatusRulesClass Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TStatusRules.StatusRulesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Type ClassInfo(TStatusRules.StatusRulesClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool InheritsFrom(TStatusRules.StatusRulesClass Self, Elrevia.Delphi.ObjectClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TStatusRules.StatusRulesClass Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string MethodName(TStatusRules.StatusRulesClass Self, System.Reflection.MemberInfo ACode)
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

    static TStatusRules()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);

    }
  }


  [Elrevia.Delphi.TUnitName("MvNavigationTreeUnit")]
  public partial class TStatusObject
  {
    /// <summary>
    /// Set by the constructor and changeable afterwards through the Status setter.
    /// </summary>
    internal TStatus FStatus;
    internal bool FHasData;

    public TStatusObject(TStatus Status, bool HasData)
    {
      FStatus = Status;
      FHasData = HasData;
    }

    /// <summary>
    /// Browsable(false) hides the property from designer property grids.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TStatus Status
    {
      get
      {
        return FStatus;
      }

      set
      {
        FStatus = value;
      }

    }

    [System.ComponentModel.Browsable(false)]
    public bool HasData
    {
      get
      {
        return FHasData;
      }

      set
      {
        FHasData = value;
      }

    }


    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string ClassName(TStatusObject.StatusObjectClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool ClassNameIs(TStatusObject.StatusObjectClass Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TStatusObject.StatusObjectClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Type ClassInfo(TStatusObject.StatusObjectClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool InheritsFrom(TStatusObject.StatusObjectClass Self, Elrevia.Delphi.ObjectClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TStatusObject.StatusObjectClass Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string MethodName(TStatusObject.StatusObjectClass Self, System.Reflection.MemberInfo ACode)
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
    static TStatusObject()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);

    }
  }
}
