/*
 * Keeps one shared registry of error seekers and runs every registered seeker on request.
 * GetInstance creates the instance lazily in a unit-level static field and afterwards returns that
 * same object. Register and Unregister change an internal interface list, and SeekErrors walks
 * that list from index 0, handing each seeker the same storage unit and time point. Destroy frees
 * the list once, guarded by a flag, and IDisposable.Dispose routes to it.
 */
using ElreviaSysUtils = Elrevia.Delphi.SysUtils;
using ElreviaCyveviaGui = Elrevia.Delphi.CyveviaGui;
using ElreviaCyveviaTree = Elrevia.Delphi.CyveviaTree;
using ElreviaSystem = Elrevia.Delphi.System;
using ElreviaSysInit = Elrevia.Delphi.SysInit;
using ElreviaForms = Elrevia.Vcl.Units.Forms;
using Elrevia.Vcl;
namespace ErrorRegistrationUnit
{
  using BaseAppStorageUnit;
  using ElreviaVclClasses = Elrevia.Vcl.Units.Classes;

  [Elrevia.Delphi.TUnitName("ErrorRegistrationUnit")]
  public partial class TRegisterErrorSeeker : System.IDisposable
  {
    /// <summary>
    /// Created in the constructor and freed by Destroy; Register, Unregister and SeekErrors all
    /// work on this list.
    /// </summary>
    internal TInterfaceList FInterfaceList;
    /// <summary>
    /// Set by the first Destroy so that a repeated Destroy or Dispose does not free the list a
    /// second time.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Not public, so code outside the assembly gets the object through GetInstance.
    /// </summary>
    internal TRegisterErrorSeeker()
    {
      FInterfaceList = new TInterfaceList();

    }

    internal virtual void Destroy()
    {
      if (!Disposed_)
      {
        FInterfaceList.Free();
        
        Disposed_ = true;
      }
    }

    void System.IDisposable.Dispose()
    {
      this.Destroy();
    }

    /// <summary>
    /// On the first call the unit field is null, so a new instance is stored there; every later
    /// call finds it set and returns the same object.
    /// </summary>
    public static TRegisterErrorSeeker GetInstance()
    {
      TRegisterErrorSeeker result = default(TRegisterErrorSeeker);
      if (Units.ErrorRegistrationUnit.RegisterErrorSeeker == null)
        Units.ErrorRegistrationUnit.RegisterErrorSeeker = new TRegisterErrorSeeker();

      result = Units.ErrorRegistrationUnit.RegisterErrorSeeker;
      return result;
    }

    /// <summary>
    /// With no seekers the count is 0, Limit becomes -1 and the loop is skipped. If a seeker
    /// throws, the exception leaves this method and the seekers after it in the list are not
    /// called.
    /// </summary>
    public void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint)
    {
      int i = default(int);
      int Limit = default(int);
      {
        Limit = FInterfaceList.Count - 1;
        i = 0;
        if (Limit >= i)
        {
          // Limit is raised to the count so the do-while ends after the last index: with 3
          // seekers, i takes 0, 1 and 2 and the loop stops when i reaches 3.
          Limit++;
          do
          {
            IErrorSeeker Seeker = (IErrorSeeker)FInterfaceList.get_Items(i);
            Seeker.SeekErrors(AppStorageUnit, TimePoint);
            i++;
          }
          while (i != Limit);
        }
      }
    }

    public void Register(IErrorSeeker ErrorSeeker)
    {
      FInterfaceList.Add(ErrorSeeker);
    }

    /// <summary>
    /// Once removed, the seeker is no longer called by SeekErrors.
    /// </summary>
    public void Unregister(IErrorSeeker ErrorSeeker)
    {
      FInterfaceList.Remove(ErrorSeeker);
    }


    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    /// <summary>
    /// ClassType and the static members below forward to TObjectHelper with this instance or the
    /// Self class reference and add no logic of their own.
    /// </summary>
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string ClassName(TRegisterErrorSeeker.RegisterErrorSeekerClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool ClassNameIs(TRegisterErrorSeeker.RegisterErrorSeekerClass Self, [System.Runtime.InteropServices.In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Elrevia.Delphi.TMethod(4)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TRegisterErrorSeeker.RegisterErrorSeekerClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Type ClassInfo(TRegisterErrorSeeker.RegisterErrorSeekerClass Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static bool InheritsFrom(TRegisterErrorSeeker.RegisterErrorSeekerClass Self, Elrevia.Delphi.ObjectClassRef AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TRegisterErrorSeeker.RegisterErrorSeekerClass Self, [System.Runtime.InteropServices.In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Elrevia.Delphi.TMethod(4)]
    public static string MethodName(TRegisterErrorSeeker.RegisterErrorSeekerClass Self, System.Reflection.MemberInfo ACode)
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
    /// Runs the unit class's static constructor first, so the unit-level field that GetInstance
    /// reads is initialized before this type is used.
    /// </summary>
    static TRegisterErrorSeeker()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorRegistrationUnit.Units.ErrorRegistrationUnit).TypeHandle);

    }
  }
}
