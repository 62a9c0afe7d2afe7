// BusinessFormClass (not in the tree): one legal form (company type) in the template guide's business form list (from the bureau's
// company lists, TCompanyObj).
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class BusinessFormClass : INotifyPropertyChanged
    {
        private string companyType;
        private tiCustomClientUnit.TPersonType personType;
        private bool defaultCompany;
        private string oldCompanyType;

        public BusinessFormClass(string companyType, tiCustomClientUnit.TPersonType personType, bool defaultCompany, string oldCompanyType)
        {
            this.companyType = companyType;
            this.personType = personType;
            this.defaultCompany = defaultCompany;
            this.oldCompanyType = oldCompanyType;
        }

        public string CompanyType
        {
            get
            {
                return companyType;
            }
        }

        public tiCustomClientUnit.TPersonType PersonType
        {
            get
            {
                return personType;
            }
        }

        public bool DefaultCompany
        {
            get
            {
                return defaultCompany;
            }
        }

        public string OldCompanyType
        {
            get
            {
                return oldCompanyType;
            }
        }

        // Adds the item (one with an empty companyType is skipped) and returns the same collection.
        public static ObservableCollection<BusinessFormClass> AddToBusinessFormList(string companyType, tiCustomClientUnit.TPersonType personType, bool defaultCompany, string oldCompanyType, ObservableCollection<BusinessFormClass> list)
        {
            if (companyType != "")
                list.Add(new BusinessFormClass(companyType, personType, defaultCompany, oldCompanyType));
            return list;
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
