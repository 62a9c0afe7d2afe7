/*
 * Describes one accounting class entry for a WPF observable collection: a name, a law text and two
 * chart-of-accounts identifiers. All of these are fixed at construction and exposed read-only.
 * Static helpers create entries and append them to a caller-owned collection, skipping empty
 * names. NotifyChanged raises PropertyChanged by hand for a named property.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class AccountingClass : INotifyPropertyChanged
    {
        /// <summary>
        /// Has no public getter; it records the entry's position at the moment it was added.
        /// </summary>
        private int idNo;
        private string accountingClassName;
        private string lawstring;
        private string coa_id;
        private string coa_id_2;
        private string coa_name;

        public AccountingClass (int idNo, string accountingClassName, string lawstring, string coa_id, string coa_id_2)
        {
            this.idNo = idNo;
            this.accountingClassName = accountingClassName;
            this.lawstring = lawstring;
            this.coa_id = coa_id;
            this.coa_id_2 = coa_id_2;
        }

        public string AccountingClassName
        {
            get
            {
                return accountingClassName;
            }
        }

        public string Lawstring
        {
            get
            {
                return lawstring;
            }
        }
        public string CoaId
        {
            get
            {
                return coa_id;
            }
        }
        public string CoaId_2
        {
            get
            {
                return coa_id_2;
            }
        }

        public static void AddToAccountingClassList (string accountingClassname, string lawstring, string coaid, string coaid_2, ObservableCollection<AccountingClass> accountingClassList)
        {
            // The id is the collection's Count before adding, so entries added to an empty list
            // get 0, 1, 2 in order. After a removal a later entry can repeat an id: with ids 0, 1,
            // 2, removing the first leaves Count 2, and the next entry also gets 2.
            accountingClassList.Add(new AccountingClass(accountingClassList.Count,accountingClassname, lawstring, coaid, coaid_2));
        }

        public static ObservableCollection<AccountingClass> AddAccountingClass (string accountingClassName, string lawstring, string coaid, string coaid_2, ObservableCollection<AccountingClass> accountingClassList)
        {
            // Only the exact empty string is rejected, so null names are added; when a name is
            // rejected, the collection comes back unchanged.
            if(accountingClassName != "")
            {
                AddToAccountingClassList(accountingClassName, lawstring, coaid, coaid_2, accountingClassList);
            }
            return accountingClassList;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyChanged(string propertyName)
        {
            // A null or empty name throws here instead of signalling that every property changed;
            // with no subscribers, nothing is raised.
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged
    }
}
