/*
 * Model that exposes the audit storage unit's user income-statement and balance-sheet row managers
 * and its main account list. The constructor finds the storage unit whose id matches the model
 * manager's storage unit and caches it in FAppStorageUnit, and the properties read from that
 * cached unit.
 */
namespace ReRowManagerDocumentUnit;

using AccountUnit;
using AccountVisualRows;
using AuditAppUnit;
using AuditModelManagerUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using DataModelTypes;
using MainAccountListUnit;
using CYVEVIAModelUnit;
using System.ComponentModel;
using static AuditAppUnit.Units.AuditAppUnit;

[TUnitName("ReRowManagerDocumentUnit")]
public partial class TReRowManagerModel : TMEPModel
{
   internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
   /// <summary>
   /// Plain stored value behind LastSelectRowManagerComboBoxIndex; nothing in this class reads it.
   /// </summary>
   internal int FLastSelectRowManagerComboBoxIndex;

   /// <summary>
   /// Reads from whichever storage unit is cached, without a new lookup.
   /// </summary>
   internal TVisualRowManager GetIncomeStatementVisualRowManager()
   {
      return (FAppStorageUnit as TAuditStorageUnit)!.UserIncomeStatementVisualRowManager;
   }

   internal TVisualRowManager GetBalanceSheetVisualRowManager()
   {
      // Repeats the constructor's lookup and replaces the cached unit before reading. The
      // income-statement and main-account-list getters then use that refreshed unit.
      FAppStorageUnit = AuditApp.AuditStorageUnitList.Find(((TAuditModelManager)ModelManager).StorageUnit.Id);
      return (FAppStorageUnit as TAuditStorageUnit)!.UserBalanceSheetVisualRowManager;
   }

   internal IMainAccountList GetMainAccountList()
   {
      return (FAppStorageUnit as TAuditStorageUnit)!.MainAccountList;
   }

   public TReRowManagerModel(IMEPModelManager ModelManager) : base(ModelManager)
   {
      FAppStorageUnit = AuditApp.AuditStorageUnitList.Find(((TAuditModelManager)base.ModelManager).StorageUnit.Id);
   }

   [Browsable(false)]
   public TVisualRowManager IncomeStatementVisualRowManager
   {
      get => GetIncomeStatementVisualRowManager();
   }

   [Browsable(false)]
   public TVisualRowManager BalanceSheetVisualRowManager
   {
      get => GetBalanceSheetVisualRowManager();
   }

   [Browsable(false)]
   public IMainAccountList MainAccountList
   {
      get => GetMainAccountList();
   }

   [Browsable(false)]
   public int LastSelectRowManagerComboBoxIndex { get => FLastSelectRowManagerComboBoxIndex; set => FLastSelectRowManagerComboBoxIndex = value; }
}
