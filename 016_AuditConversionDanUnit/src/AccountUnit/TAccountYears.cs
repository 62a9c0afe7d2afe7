/*
 * Stores one account's number, name and per-year figures: two integers Sru1 and Sru2 and two
 * doubles IB and UB. Each getter and setter takes a one-based year and reads or writes the
 * matching TAccountYear slot in FYears, so year 1 is FYears[0]. GetMaxSavedYears reports a fixed
 * count of 6, and the class-helper members delegate to TObjectHelper.
 */
namespace AccountUnit;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.InteropServices;

[TUnitName("AccountUnit")]
public partial class TAccountYears : IAccountYears
{
   internal string FAccountNo, FAccountName;
   /// <summary>
   /// Indexed by year minus one. A year below 1 or beyond the array's length throws
   /// IndexOutOfRangeException.
   /// </summary>
   internal TAccountYear[] FYears;
   
   public int GetSru1(int Year)
   {
      // Example: GetSru1(3) reads FYears[2].
      return FYears[Year - 1].FSru1;
   }

   public void SetSru1(int Year, int SruValue)
   {
      FYears[Year - 1].FSru1 = SruValue;
   }

   public int GetSru2(int Year)
   {
      return FYears[Year - 1].FSru2;
   }

   public void SetSru2(int Year, int SruValue)
   {
      FYears[Year - 1].FSru2 = SruValue;
   }

   public double GetIB(int Year)
   {
      return FYears[Year - 1].FIb;
   }

   public void SetIB(int Year, double IB)
   {
      FYears[Year - 1].FIb = IB;
   }

   public double GetUB(int Year)
   {
      return FYears[Year - 1].FUb;
   }

   public void SetUB(int Year, double UB)
   {
      // The account manager's GetAccount and AccountProxysToAccountYears fill UB through this
      // setter with one-based years, so the years they use must fit the array.
      FYears[Year - 1].FUb = UB;
   }

   public string GetAccountNo()
   {
      return FAccountNo;
   }

   public void SetAccountNo([In] string Value)
   {
      FAccountNo = Value;
   }

   public string GetAccountName()
   {
      return FAccountName;
   }

   public void SetAccountName([In] string Value)
   {
      // Compares before assigning; the stored name ends up equal to Value either way.
      if (FAccountName != Value)
         FAccountName = Value;
   }

   public int GetMaxSavedYears()
   {
      // A constant, not derived from the length of FYears.
      return 6;
   }

   public void Free()
   {
      TObjectHelper.Free(this);
   }

   [return: TAliasType(typeof(ObjectClassRef))]
   public ObjectClassRef ClassType()
   {
      return TObjectHelper.ClassType(this);
   }

   [TMethod(4u)]
   public static string ClassName(AccountYearsFactory Self)
   {
      return TObjectHelper.ClassName(Self);
   }

   [TMethod(4u)]
   public static bool ClassNameIs(AccountYearsFactory Self, [In] string Name)
   {
      return TObjectHelper.ClassNameIs(Self, Name);
   }

   [TMethod(4u)]
   [return: TAliasType(typeof(ObjectClassRef))]
   public static ObjectClassRef ClassParent(AccountYearsFactory Self)
   {
      return TObjectHelper.ClassParent(Self);
   }

   [TMethod(4u)]
   public static System.Type ClassInfo(AccountYearsFactory Self)
   {
      return TObjectHelper.ClassInfo(Self);
   }

   [TMethod(4u)]
   public static bool InheritsFrom(AccountYearsFactory Self, ObjectClassRef AClass)
   {
      return TObjectHelper.InheritsFrom(Self, AClass);
   }

   [TMethod(4u)]
   public static System.Reflection.MemberInfo MethodAddress(AccountYearsFactory Self, [In] string AName)
   {
      return TObjectHelper.MethodAddress(Self, AName);
   }

   [TMethod(4u)]
   public static string MethodName(AccountYearsFactory Self, System.Reflection.MemberInfo ACode)
   {
      return TObjectHelper.MethodName(Self, ACode);
   }

   public object FieldAddress([In] string AName)
   {
      return TObjectHelper.FieldAddress(this, AName);
   }

   public void Dispatch(ref object Message)
   {
      TObjectHelper.Dispatch(this, ref Message);
   }
}

/// <summary>
/// Per-year record held in FYears. As a struct it is stored inline in the array, so the setters
/// write through the array element itself rather than through a copy.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[TUnitName("AccountUnit")]
public struct TAccountYear
{
   public int FSru1, FSru2;
   public double FIb, FUb;
   public string FRef;
}
