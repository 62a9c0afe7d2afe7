/*
 * Holds the accounts gathered for one post: an interface list of IAccountYears entries plus the
 * post string given at construction. AddAccount creates each entry and returns it, so the caller
 * can fill in that entry's yearly values. GetAccount, GetAccountCount and AnyAccountExist read the
 * list back by zero-based index. Dispose frees the list once, and the remaining members pass
 * straight through to TObjectHelper.
 */
namespace AccountUnit;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[TUnitName("AccountUnit")]
public partial class TAccountList : IAccountList, System.IDisposable
{
   internal TInterfaceList FList;
   internal string FPost;
   /// <summary>
   /// Set by Dispose after the list is freed, so a second Dispose call does nothing.
   /// </summary>
   protected internal bool Disposed_;

   public TAccountList([In] string Post)
   {
      FList = new TInterfaceList();
      FPost = Post;
   }

   public virtual void Dispose()
   {
      if (!Disposed_)
      {
         FList.Free();
         Disposed_ = true;
      }
   }

   public IAccountYears GetAccount(int I)
   {
      return FList[I] as IAccountYears;
   }

   public bool AnyAccountExist()
   {
      return FList.Count > 0;
   }

   public int GetAccountCount()
   {
      return FList.Count;
   }

   public string GetPost()
   {
      return FPost;
   }

   public IAccountYears AddAccount(string AccountNo, string AccountName)
   {
      // The new entry is appended and then returned, so the caller fills its years in place. No
      // check for a duplicate account number is made here.
      IAccountYears Result = new TAccountYears(AccountNo, AccountName);
      FList.Add(Result);
      return Result;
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
   public static string ClassName(AccountListFactory Self)
   {
      return TObjectHelper.ClassName(Self);
   }

   [TMethod(4u)]
   public static bool ClassNameIs(AccountListFactory Self, [In] string Name)
   {
      return TObjectHelper.ClassNameIs(Self, Name);
   }

   [TMethod(4u)]
   [return: TAliasType(typeof(ObjectClassRef))]
   public static ObjectClassRef ClassParent(AccountListFactory Self)
   {
      return TObjectHelper.ClassParent(Self);
   }

   [TMethod(4u)]
   public static System.Type ClassInfo(AccountListFactory Self)
   {
      return TObjectHelper.ClassInfo(Self);
   }

   [TMethod(4u)]
   public static bool InheritsFrom(AccountListFactory Self, ObjectClassRef AClass)
   {
      return TObjectHelper.InheritsFrom(Self, AClass);
   }

   [TMethod(4u)]
   public static System.Reflection.MemberInfo MethodAddress(AccountListFactory Self, [In] string AName)
   {
      return TObjectHelper.MethodAddress(Self, AName);
   }

   [TMethod(4u)]
   public static string MethodName(AccountListFactory Self, System.Reflection.MemberInfo ACode)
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
