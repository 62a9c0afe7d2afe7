/*
 * Two sortable records that each hold, per account, an index, id, name and IAccount from the
 * accounts manager, together with matching SIE model objects. AccCheckClosing carries a closing
 * balance and a result account. AccCheckOpening carries an opening balance and the previous result
 * account. Both compare by AccountId, so a list of either type sorts into account id order.
 */
using System;
using System.Windows.Controls;

using AccountsManagerInterfaceUnit;
using AdditionalAuditInformationUnit;
using AdditionalInformationUnit;
using ServiceManagerInterfaceUnit;
using SIEModelUnit;
using SieModelPart2Unit;

using BaseAppStorageUnit;
using TrialBalanceExchangeModelUnit;
using TrialBalanceImportExtenderUnit;

using BasicModelTypeDefinitionsUnit;

using QActions;
using SIEHelperUnit;

namespace WeltaTix.Modules.Imports.Sie
{
   /// <summary>
   /// All members are plain get/set pairs with no checks, so any field can be null or unset until
   /// the caller fills it.
   /// </summary>
   public class AccCheckClosing : IComparable
   {
      private int _indexInAM;                //referens i AccountsManagerInterfaceUnit
      private string _accountID;
      private string _accountName;
      private AccountsManagerInterfaceUnit.IAccount _accAMM;  //AccountsManager AccountsManager.IAccount
      private SieModelPart2Unit.TClosingBalance _accClosingBalSM; //SIE-modellen SieModelPart2Unit.TClosingBalance
      private SieModelPart2Unit.TResultAccount _accResSM;   //SIE-modellen SieModelPart2Unit.TResultAccount
      private Boolean _IsInternal;

      public int IndexInAM { get { return _indexInAM; } set { _indexInAM = value; } }
      public string AccountId { get { return _accountID; } set { _accountID = value; } }
      public string AccountName { get { return _accountName; } set { _accountName = value; } }
      public AccountsManagerInterfaceUnit.IAccount AccAMM { get { return _accAMM; } set { _accAMM = value; } }
      public SieModelPart2Unit.TClosingBalance AccClosingBalSM { get { return _accClosingBalSM; } set { _accClosingBalSM = value; } }
      public SieModelPart2Unit.TResultAccount AccResSM { get { return _accResSM; } set { _accResSM = value; } }
      public Boolean IsInternal { get { return _IsInternal; } set { _IsInternal = value; } }

      /// <summary>
      /// Null sorts below this instance, and an object of another type throws ArgumentException.
      /// Ids are compared as culture-sensitive text, so "1910" comes before "2010", but "100" also
      /// comes before "20". A null AccountId sorts below any non-null id.
      /// </summary>
      public int CompareTo(object obj)
      {
         if (obj == null) return 1;
         AccCheckClosing aic = obj as AccCheckClosing;
         if (aic != null)
            return (String.Compare(AccountId, aic.AccountId));
         else
            throw new ArgumentException("Object is not a AccCheckClosing");
      }
   }



   /// <summary>
   /// Built the same way as AccCheckClosing, but it holds the opening balance and the previous
   /// result account exposed as AccPrevResultSM.
   /// </summary>
   public class AccCheckOpening : IComparable
   {
      private int _indexInAM;                //referens i AccountsManagerInterfaceUnit
      private string _accountID;
      private string _accountName;
      private AccountsManagerInterfaceUnit.IAccount _accAMM;  //AccountsManager AccountsManager.IAccount
      private SieModelPart2Unit.TOpeningBalance _accOpeningBalSM; //SIE-modellen SieModelPart2Unit.TOpeningBalance
      private SieModelPart2Unit.TResultAccount _accResPrevSM;   //SIE-modellen SieModelPart2Unit.TResultAccount
      private Boolean _IsInternal;

      public int IndexInAM { get { return _indexInAM; } set { _indexInAM = value; } }
      public string AccountId { get { return _accountID; } set { _accountID = value; } }
      public string AccountName { get { return _accountName; } set { _accountName = value; } }
      public AccountsManagerInterfaceUnit.IAccount AccAMM { get { return _accAMM; } set { _accAMM = value; } }
      public SieModelPart2Unit.TOpeningBalance AccOpeningBalSM { get { return _accOpeningBalSM; } set { _accOpeningBalSM = value; } }
      public SieModelPart2Unit.TResultAccount AccPrevResultSM { get { return _accResPrevSM; } set { _accResPrevSM = value; } }
      public Boolean IsInternal { get { return _IsInternal; } set { _IsInternal = value; } }

      /// <summary>
      /// Uses the same rules as AccCheckClosing.CompareTo: null gives 1, another type throws, and
      /// ids are compared as text with String.Compare.
      /// </summary>
      public int CompareTo(object obj)
      {
         if (obj == null) return 1;
         AccCheckOpening aio = obj as AccCheckOpening;
         if (aio != null)
            return (String.Compare(AccountId, aio.AccountId));
         else
            throw new ArgumentException("Object is not a AccCheckOpening");
      }
   }
}
