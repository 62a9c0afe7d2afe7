// RegulatoryClass (not in the tree): one regulatory (the Danish service platform's reporting class) of the template
// guide, read from regulatory.xml (regulatory-caption, regulatory-id, default-regulatory).
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class RegulatoryClass : INotifyPropertyChanged
    {
        private string regulatoryCaption;
        private string regulatoryId;
        private bool defaultRegulatory;

        public RegulatoryClass(string regulatoryCaption, string regulatoryId, bool defaultRegulatory)
        {
            this.regulatoryCaption = regulatoryCaption;
            this.regulatoryId = regulatoryId;
            this.defaultRegulatory = defaultRegulatory;
        }

        public string RegulatoryCaption
        {
            get
            {
                return regulatoryCaption;
            }
        }

        public string RegulatoryId
        {
            get
            {
                return regulatoryId;
            }
        }

        public bool DefaultRegulatory
        {
            get
            {
                return defaultRegulatory;
            }
        }

        // Adds the item (one with an empty regulatoryCaption is skipped) and returns the same collection.
        public static ObservableCollection<RegulatoryClass> AddToRegulatoryList(string regulatoryCaption, string regulatoryId, bool defaultRegulatory, ObservableCollection<RegulatoryClass> list)
        {
            if (regulatoryCaption != "")
                list.Add(new RegulatoryClass(regulatoryCaption, regulatoryId, defaultRegulatory));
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
