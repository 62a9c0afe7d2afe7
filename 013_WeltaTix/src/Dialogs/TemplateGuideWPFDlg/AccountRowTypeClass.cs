/*
 * Wraps a single description string as a row item for a WPF observable collection. The description
 * is set only by the constructor and exposed read-only. Static helpers append items to a
 * collection owned by the caller, and NotifyChanged raises PropertyChanged by hand.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class AccountRowTypeClass : INotifyPropertyChanged
    {
        private string description;
        
        public AccountRowTypeClass(string description)
        {
            this.description = description;
        }

        public string Description
        {
            get
            {
                return description;
            }
        }

        public static void AddToAccountRowTypeClassList(string description, ObservableCollection<AccountRowTypeClass> accountRowTypeClassList)
        {
            accountRowTypeClassList.Add(new AccountRowTypeClass(description));
        }

        public static ObservableCollection<AccountRowTypeClass> AddAccountRowType(string description, ObservableCollection<AccountRowTypeClass> accountRowTypeClassList)
        {
            // Only the exact empty string is skipped, so a null description passes this check and
            // is added. The same collection instance is returned either way, so the result can be
            // chained or ignored.
            if (description != "")
            {
                AddToAccountRowTypeClassList(description, accountRowTypeClassList);
            }
            return accountRowTypeClassList;
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyChanged(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged
    }
}
