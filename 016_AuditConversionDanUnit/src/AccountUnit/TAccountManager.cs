/*
 * Turns the audit storage unit's income-statement and balance-sheet row trees into account lists
 * with per-year values, and answers lookups about accounts and posts. GetAccountList drives the
 * main path: for each of the two visual row managers, GetAccounts walks the data-row tree to
 * collect account proxies for a post. AccountProxysToAccountYears then converts those proxies into
 * IAccountYears entries over a window of financial years. GetAllAccounts repeats GetAccountList
 * for every post id held in the work-page attribute metadata. The remaining methods query the
 * storage unit's main account list or post lists, or join account numbers into comma-separated
 * text.
 */
namespace AccountUnit;

using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using CompDataUnit;
using CustomDataRows;
using CustomRuntimeVisualRows;
using CustomVisualRows;
using RowAccountUnit;
using RowAttributeUnit;
using RowUnit;
using System.Runtime.InteropServices;
using WorkPageRowAttributeUnit;

[TUnitName("AccountUnit")]
public partial class TAccountManager
{
   [TMethod(4u)]
   internal static void GetAccounts(AccountManagerFactory Self, string aPostId, CustomDataRows.TCustomDataRowManager aRowManager, TObjectList aAccountProxys)
   {
      // Depth-first walk that decides for each row whether its accounts are collected. GetAcc is
      // passed by value, so a decision made at one row reaches only that row's subtree, never its
      // siblings or parent.
      void CollectAccountProxies(AccountRows.TDataRow Row, bool GetAcc)
      {
         // With an empty post id the attribute test is skipped, and the root's flag (true) stays
         // on for every row, so every account is collected.
         if (aPostId != "")
         {
            IRowAttribute WorkPageRowAttribute =
               (Row as CustomDataRows.TCustomDataRow)!.RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");

            // A row whose work-page attribute names the requested post switches collection on for
            // its subtree, and one naming a different, non-empty post switches it off. An empty
            // post id on the attribute, or no attribute at all, keeps the parent's choice.
            // Example: for post A the root starts false, a row tagged A turns collection on, and a
            // grandchild tagged B turns it off again below itself.
            if (WorkPageRowAttribute != null)
               if ((WorkPageRowAttribute.GetInstance() as TWorkPageRowAttribute)!.PostId == aPostId)
                  GetAcc = true;
               else if ((WorkPageRowAttribute.GetInstance() as TWorkPageRowAttribute)!.PostId != "")
                  GetAcc = false;
         }

         if (GetAcc)
            Row.GetAccounts(aAccountProxys);

         for (int I = 0, _to = Row.ChildCount - 1; I <= _to; I++)
            CollectAccountProxies(Row.Children[I] as AccountRows.TDataRow, GetAcc);
      }

      // The root starts with collection on only when no post is requested.
      CollectAccountProxies((AccountRows.TDataRow)aRowManager.Root, aPostId == "");
   }

   [TMethod(4u)]
   internal static void GetAllAccounts(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, IPostAccountList aPostAccountList, CustomDataRows.TCustomDataRowManager RowManager, int StartYear, int NoOfYears)
   {
      TStrings PostIdList;
      // The metadata is looked up by the work-page attribute id; without it the method adds
      // nothing.
      RowAttributeUnit.IRowAttributeMetaData WorkPageRowAttributeMetaData = RowManager.RowAttributesMetaData["{2E18B8B9-020A-41D6-9B21-E5068E55B934}"];

      if (WorkPageRowAttributeMetaData != null)
      {
         PostIdList = ((TWorkPageRowAttributeMetaData)WorkPageRowAttributeMetaData.GetInstance()!).GetPostIdList();

         try
         {
            // Builds one account list per post id, in the order the metadata returns them. The id
            // list is freed in the finally block even if building a list fails.
            for (int I = 0, _to = PostIdList.Count - 1; I <= _to; I++)
               aPostAccountList.AddAccountList(GetAccountList(Self, AppStorageUnit, StartYear, NoOfYears, PostIdList.Strings[I]));
         }
         finally
         {
            PostIdList.Free();
         }
      }
   }

   [TMethod(4u)]
   public static IAccountList GetAccountList(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int StartYear, int NoOfYears, [DefaultParameterValue("")] string OnPost)
   {
      // Collects proxies from one row manager's data rows into a fresh proxy list, converts them
      // into entries of AccountList, and frees the proxy list afterwards.
      void AddAccountsFromRowManager(IAccountList AccountList, string PostId, CustomVisualRows.TCustomVisualRowManager RowManager)
      {
         TObjectList AccountProxys = new TObjectList();

         try
         {
            GetAccounts(Self, PostId, RowManager.DataRowManager, AccountProxys);
            AccountProxysToAccountYears(Self, AppStorageUnit, StartYear, NoOfYears, AccountProxys, RowManager, AccountList);
         }
         finally
         {
            AccountProxys.Free();
         }
      }

      // The list carries OnPost; with a null storage unit it is returned empty.
      IAccountList AccountList = new TAccountList(OnPost);

      if (AppStorageUnit != null)
      {
         // Income-statement accounts are added before balance-sheet accounts, which fixes their
         // order in the returned list.
         AddAccountsFromRowManager(AccountList, OnPost, (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.IncomeStatementVisualRowManager);
         AddAccountsFromRowManager(AccountList, OnPost, (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.BalanceSheetVisualRowManager);
      }

      return AccountList;
   }

   [TMethod(4u)]
   public static bool AccountExists(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Account)
   {
      ReRowManagerDocumentUnit.TReRowManagerModel ReRowManagerModel;
      TList AccountProxyList;
      bool Result = false;

      if (AppStorageUnit != null)
      {
         // The row-manager model comes from the audit manager; if it is null the result stays
         // false.
         ReRowManagerModel = (ReRowManagerDocumentUnit.TReRowManagerModel)(AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.AuditManager.InsertReRowManagerModel()!;

         if (ReRowManagerModel != null)
         {
            // Account is passed as both arguments, and any returned proxy makes the result true.
            AccountProxyList = ReRowManagerModel.MainAccountList.GetAccounts(Account, Account);
            Result = AccountProxyList.Count > 0;
            AccountProxyList.Free();
         }
      }

      return Result;
   }

   [TMethod(4u)]
   public static IAccountYears GetAccount(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Account)
   {
      IAccountYears Result = null;
      TRowAccount RowAccount;

      if (AppStorageUnit != null)
      {
         ReRowManagerDocumentUnit.TReRowManagerModel ReRowManagerModel = (ReRowManagerDocumentUnit.TReRowManagerModel)(AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.AuditManager.InsertReRowManagerModel()!;

         if (ReRowManagerModel != null)
         {
            var AccountProxyList = ReRowManagerModel.MainAccountList.GetAccounts(Account, Account);

            try
            {
               // Only the first proxy returned is used; with no match the result stays null.
               if (AccountProxyList.Count > 0)
               {
                  RowAccount = (TRowAccount)AccountProxyList[0]!;
                  Result = new TAccountYears(RowAccount.AccountId, RowAccount.AccountName);

                  // Stored values are zero-based while IAccountYears years are one-based, so value
                  // index 0 becomes year 1, index 1 becomes year 2, and so on up to MaxYears.
                  for (int I = 0, _to = RowAccount.Values.MaxYears - 1; I <= _to; I++)
                     Result.SetUB(I + 1, (double)RowAccount.Values.Values[I]);
               }
            }
            finally
            {
               AccountProxyList.Free();
            }
         }
      }

      return Result;
   }

   [TMethod(4u)]
   public static ReTypes.TPostAccountType GetPostAccountType(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post)
   {
      // Balance is the default, also for a null storage unit; the type is income only when the
      // post appears in the income statement's work-page post list.
      ReTypes.TPostAccountType Result = ReTypes.TPostAccountType.pacBalance;

      if (AppStorageUnit != null && HasPostInIncomeStatement(((AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.IncomeStatementVisualRowManager as CustomRuntimeVisualRows.TCustomRuntimeVisualRowManager)!.DataRowManager, Post))
         Result = ReTypes.TPostAccountType.pacIncome;

      return Result;
   }

   [TMethod(4u)]
   public static void AccountProxysToAccountYears(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int StartYear, int NoOfYears, TObjectList AccountProxys, CustomVisualRows.TCustomVisualRowManager RowManager, IAccountList AccountList)
   {
      int I;
      int AuditsFirstYearIndex;
      int AuditsLastHoldIndex;
      AccountRowManagerTypes.TARMValues ARMValues;
      TDateTime StartFinancialYearTDateTime;
      TDateTime EndFinancialYearTDateTime;

      // Nothing is added unless the storage unit exists and the start of financial year 1 is set.
      if (AppStorageUnit != null && (TCompData.GetStartFinancialYear(AppStorageUnit, 1) != ""))
      {
         StartFinancialYearTDateTime = TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1);
         EndFinancialYearTDateTime = TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);

         // Index of the audit's first financial year within the stored values. A negative index
         // means it was not found, and nothing is added.
         AuditsFirstYearIndex = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.MainAccountList.GetFinancialYearIndex(StartFinancialYearTDateTime, EndFinancialYearTDateTime);

         if (AuditsFirstYearIndex >= 0)
         {
            // One value buffer is reused for every proxy and freed in the finally block.
            ARMValues = new AccountRowManagerTypes.TARMValues();

            try
            {
               for (int j = 0, _to = AccountProxys.Count - 1; j <= _to; j++)
               {
                  TAccountProxy AccountProxy = (TAccountProxy)AccountProxys[j]!;
                  // Each proxy's values are copied into the buffer, which is then passed to
                  // AdjustValues and read by the loops below.
                  ARMValues.Assign(AccountProxy.RowAccount.Values, -1);

                  AccountProxy.RowAccountList.AdjustValues(AccountProxy.RowAccount, ARMValues, RowManager);

                  // The window runs NoOfYears values from the first year index, clipped to the
                  // last stored year. Example: first index 2, NoOfYears 3 and MaxYears 4 give
                  // Min(4, 3) = 3, so the window is indices 2 and 3.
                  AuditsLastHoldIndex = Elrevia.Vcl.Units.Math.Min(AuditsFirstYearIndex + NoOfYears - 1, AccountProxy.RowAccount.MaxYears - 1);

                  bool NotZero = false;

                  // Stops at the first non-zero value. If the window is empty or all zero, NotZero
                  // stays false and the account is skipped.
                  for (I = AuditsFirstYearIndex; I <= AuditsLastHoldIndex; I++)
                  {
                     NotZero = ARMValues.Values[I] != 0;
                     if (NotZero)
                        break;
                  }

                  if (NotZero)
                  {
                     IAccountYears AccountYear = AccountList.AddAccount(AccountProxy.RowAccount.AccountId, AccountProxy.RowAccount.AccountName);

                     // Year numbers start at StartYear for the first index: with StartYear 1 and
                     // indices 2 and 3, the values go to years 1 and 2.
                     for (I = AuditsFirstYearIndex; I <= AuditsLastHoldIndex; I++)
                        AccountYear.SetUB(StartYear + I - AuditsFirstYearIndex, (double)ARMValues.Values[I]);
                  }
               }
            }
            finally
            {
               ARMValues.Free();
            }
         }
      }
   }

   [TMethod(4u)]
   public static string GetTaAccountListFromPost(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string Post)
   {
      // Joins the account numbers of the post's list from the storage unit's post account list
      // with ", ", giving for example "1910, 1930". An empty list gives an empty string.
      string Result = "";
      IAccountList AccountList = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.PostAccountList.GetAccountList(Post);

      for (int I = 0, _to = AccountList.GetAccountCount() - 1; I <= _to; I++)
      {
         if (Result != "")
            Result += ", ";

         Result += AccountList.GetAccount(I).GetAccountNo();
      }

      return Result;
   }

   [TMethod(4u)]
   public static string GetTaAccountListFromAccountRowManager(AccountManagerFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string RowId)
   {
      string Result = "";

      // Depth-first walk that appends the account id of each account row at or below the row whose
      // DataRowId equals RowId. Found is passed by value, so once set it carries only into that
      // row's subtree.
      void AppendAccountNumbers(string RowId, AccountVisualRows.TVisualRowManager ARM, CustomVisualRows.TCustomVisualRow Row, bool Found, ref string Accounts)
      {
         if (Found || (Row.DataRowId == RowId))
         {
            Found = true;
            // Only visual account rows contribute; other matched rows just pass Found down to
            // their children.
            if ((Row as AccountVisualRows.TVisualAccountRow) != null)
            {
               if (Accounts != "")
                  Accounts = Accounts + ", ";

               Accounts = Accounts + ((Row as AccountVisualRows.TVisualAccountRow) as CustomRuntimeVisualRows.TRuntimeAccountRow)!.RowAccount.AccountId;
            }
         }

         for (int I = 0, _to = Row.ChildCount - 1; I <= _to; I++)
            AppendAccountNumbers(RowId, ARM, (CustomVisualRows.TCustomVisualRow)Row.Children[I], Found, ref Accounts);
      }

      bool Found = false;
      AccountVisualRows.TVisualRowManager VisualManager = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.IncomeStatementVisualRowManager;
      // Both trees append to the same Result, income statement first, so ids from both are joined
      // with ", " when RowId matches in each.
      AppendAccountNumbers(RowId, VisualManager, (CustomVisualRows.TCustomVisualRow)VisualManager.Root, false, ref Result);

      Found = false;
      VisualManager = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit)!.BalanceSheetVisualRowManager;
      AppendAccountNumbers(RowId, VisualManager, (CustomVisualRows.TCustomVisualRow)VisualManager.Root, false, ref Result);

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
   public static string ClassName(AccountManagerFactory Self)
   {
      return TObjectHelper.ClassName(Self);
   }

   [TMethod(4u)]
   public static bool ClassNameIs(AccountManagerFactory Self, [In] string Name)
   {
      return TObjectHelper.ClassNameIs(Self, Name);
   }

   [TMethod(4u)]
   [return: TAliasType(typeof(ObjectClassRef))]
   public static ObjectClassRef ClassParent(AccountManagerFactory Self)
   {
      return TObjectHelper.ClassParent(Self);
   }

   [TMethod(4u)]
   public static System.Type ClassInfo(AccountManagerFactory Self)
   {
      return TObjectHelper.ClassInfo(Self);
   }

   [TMethod(4u)]
   public static bool InheritsFrom(AccountManagerFactory Self, ObjectClassRef AClass)
   {
      return TObjectHelper.InheritsFrom(Self, AClass);
   }

   [TMethod(4u)]
   public static System.Reflection.MemberInfo MethodAddress(AccountManagerFactory Self, [In] string AName)
   {
      return TObjectHelper.MethodAddress(Self, AName);
   }

   [TMethod(4u)]
   public static string MethodName(AccountManagerFactory Self, System.Reflection.MemberInfo ACode)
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

   private static bool HasPostInIncomeStatement(CustomDataRows.TCustomDataRowManager RowManager, [In] string Post)
   {
      TStrings PostIdList;
      bool Result = false;

      // Same work-page metadata lookup as GetAllAccounts; without that metadata the post counts as
      // absent.
      RowAttributeUnit.IRowAttributeMetaData WorkPageRowAttributeMetaData = RowManager.RowAttributesMetaData["{2E18B8B9-020A-41D6-9B21-E5068E55B934}"];

      if (WorkPageRowAttributeMetaData != null)
      {
         var WorkPageRowAttribute = (TWorkPageRowAttributeMetaData)WorkPageRowAttributeMetaData.GetInstance()!;
         PostIdList = WorkPageRowAttribute.GetPostIdList();
         Result = PostIdList.IndexOf(Post) != -1;
         PostIdList.Free();
      }

      return Result;
   } //HasPostInIncomeStatement
}
