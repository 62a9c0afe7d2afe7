/*
 * Keeps a lazily rebuilt list of account lists gathered from an audit storage's income statement
 * and balance sheet row managers, found by post text or by index. The constructor builds the list
 * once and subscribes RowManagerNotification to both row managers. When KeepUpdated is set, row
 * changes only raise FUpdateNeeded, and the next GetAccountList or GetPostCount call rebuilds the
 * list through UpdateValues. Dispose unsubscribes from both managers and frees the list.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using CustomRuntimeVisualRows;
using CustomVisualRows;

namespace AccountUnit
{
    [TUnitNameAttribute("AccountUnit")]
    public partial class TPostAccountList : IPostAccountList, IDisposable
    {
        /// <summary>
        /// Cast to TAuditStorageUnit wherever row managers are needed, so when not null it must be
        /// of that type.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        /// <summary>
        /// Holds the IAccountList items in the order UpdateValues produces them: income statement
        /// entries first, then balance sheet entries.
        /// </summary>
        internal TInterfaceList FList;
        /// <summary>
        /// Set by RowManagerNotification and cleared by UpdateValues, so a burst of row changes
        /// causes one rebuild, on the next read.
        /// </summary>
        internal bool FUpdateNeeded;
        /// <summary>
        /// When false, notifications are ignored and the list stays as built in the constructor,
        /// even though the observers remain registered.
        /// </summary>
        internal bool FKeepUpdated;
        /// <summary>
        /// First year and number of years, passed unchanged to every GetAllAccounts call, so each
        /// rebuild covers the same period.
        /// </summary>
        internal int FStartYear;
        internal int FNoOfYears;
        protected internal bool Disposed_;
        /// <summary>
        /// Clear, value update, row insert and row delete each mark the list stale and also flag
        /// the storage's tree status for update; any other command is ignored. Nothing is rebuilt
        /// here.
        /// </summary>
        internal void RowManagerNotification(TVisualRowManagerCommand Command, TCustomVisualRow Data)
        {
            if (this.FKeepUpdated)
                switch (Command)
                {
                    case TVisualRowManagerCommand.vrmcClear:
                    case TVisualRowManagerCommand.vrmcUpdateValue:
                    case TVisualRowManagerCommand.vrmcInsertedRow:
                    case TVisualRowManagerCommand.vrmcDeletedRow:
                        this.FUpdateNeeded = true;
                        ((AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit).UpdatedTreeStatusNeeded = true;
                        break;
                }
        }
        internal void UpdateValues()
        {
            // Cleared first so the rebuild does not append onto stale entries; AddAccountList
            // never checks for duplicates.
            this.FList.Clear();
            AuditStorageUnit.TAuditStorageUnit AuditStorage =
                (AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit;
            // Income statement accounts are collected before balance sheet accounts, which fixes
            // the index order seen by GetAccountList(int).
            TAccountManager.GetAllAccounts(TAccountManager.AccountManagerFactory.Standard,
                this.FAppStorageUnit, this,
                AuditStorage.IncomeStatementVisualRowManager.DataRowManager, this.FStartYear,
                this.FNoOfYears);
            TAccountManager.GetAllAccounts(TAccountManager.AccountManagerFactory.Standard,
                this.FAppStorageUnit, this,
                AuditStorage.BalanceSheetVisualRowManager.DataRowManager, this.FStartYear,
                this.FNoOfYears);
            // Reset only after both collections finish; if either call throws, a flag that was set
            // stays set and the next read retries.
            this.FUpdateNeeded = false;
        }
        public TPostAccountList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            bool KeepUpdated, int StartYear, int NoOfYears)
        {
            this.FAppStorageUnit = AppStorageUnit;
            this.FKeepUpdated = KeepUpdated;
            this.FStartYear = StartYear;
            this.FNoOfYears = NoOfYears;
            this.FList = new TInterfaceList();
            // With no storage the list stays empty and no observers are registered.
            if (this.FAppStorageUnit != null)
            {
                // The list is filled before subscribing, so this instance receives no
                // notifications raised during the first build.
                this.UpdateValues();
                AuditStorageUnit.TAuditStorageUnit AuditStorage =
                    (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
                // A new delegate for the same method and target compares equal, which lets Dispose
                // remove these with freshly created delegates.
                AuditStorage.IncomeStatementVisualRowManager.AddObserver(
                    new TVisualRowManagerNotification(this.RowManagerNotification));
                AuditStorage.BalanceSheetVisualRowManager.AddObserver(
                    new TVisualRowManagerNotification(this.RowManagerNotification));
            }
        }
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                ((AuditStorageUnit.TAuditStorageUnit)
                    this.FAppStorageUnit).IncomeStatementVisualRowManager.RemoveObserver(
                    new TVisualRowManagerNotification(this.RowManagerNotification));
                ((AuditStorageUnit.TAuditStorageUnit)
                    this.FAppStorageUnit).BalanceSheetVisualRowManager.RemoveObserver(
                    new TVisualRowManagerNotification(this.RowManagerNotification));
                this.FList.Free();
                this.Disposed_ = true;
            }
        }
        public IAccountList GetAccountList(
            [InAttribute] string Post)
        {
            int I;
            IAccountList Result =
                null;
            if (this.FUpdateNeeded)
                this.UpdateValues();
            {
                // Linear search for the first entry whose post compares equal (CompareStrings
                // gives 0); on no match or an empty list the result stays null.
                int LastIndex = this.FList.Count - 1;
                for (I = 0; I <= LastIndex; I++)
                {
                    if (Elrevia.Delphi.Units.System.CompareStrings(
                        ((IAccountList)this.FList.get_Items(I)).GetPost(), Post) == 0)
                    {
                        Result = (IAccountList)this.FList.get_Items(I);
                        break;
                    }
                }
            }
            return Result;
        }
        public IAccountList GetAccountList(
            int Index)
        {
            if (this.FUpdateNeeded)
                this.UpdateValues();
            // No range check here, so Index must be from 0 to GetPostCount() - 1; index 0 is the
            // first income statement entry.
            return (IAccountList)this.FList.get_Items(Index);
        }
        public int GetPostCount()
        {
            if (this.FUpdateNeeded)
                this.UpdateValues();
            return this.FList.Count;
        }
        public IAccountList AddAccountList(
            IAccountList AccountList)
        {
            // Returns its argument so a caller can add and use it in one expression; when two
            // entries share a post, GetAccountList(string) returns the earlier one.
            IAccountList Result = AccountList;
            this.FList.Add(AccountList);
            return Result;
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(
            PostAccountListClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(
            PostAccountListClassRef Self, [InAttribute] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static ObjectClassRef ClassParent(
            PostAccountListClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(
            PostAccountListClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(
            PostAccountListClassRef Self,
            ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static System.Reflection.MemberInfo MethodAddress(
            PostAccountListClassRef Self, [InAttribute] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(
            PostAccountListClassRef Self,
            System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([InAttribute] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
