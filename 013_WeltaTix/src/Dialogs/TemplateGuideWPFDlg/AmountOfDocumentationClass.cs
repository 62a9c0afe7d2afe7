// AmountOfDocumentationClass (not in the tree): one amount (grade) of documentation for the chosen assignment type in the template
// guide: its caption, its id, and the audit-step and working paper template files that go with it.
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class AmountOfDocumentationClass : INotifyPropertyChanged
    {
        private string amountOfDocumentation;
        private string gradeOfDocumentation;
        private bool enabled;
        private string atgfilename;
        private string wpfilename;

        public AmountOfDocumentationClass(string amountOfDocumentation, string gradeOfDocumentation, bool enabled, string atgfilename, string wpfilename)
        {
            this.amountOfDocumentation = amountOfDocumentation;
            this.gradeOfDocumentation = gradeOfDocumentation;
            this.enabled = enabled;
            this.atgfilename = atgfilename;
            this.wpfilename = wpfilename;
        }

        public string AmountOfDocumentation
        {
            get
            {
                return amountOfDocumentation;
            }
        }

        public string GradeOfDocumentation
        {
            get
            {
                return gradeOfDocumentation;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
        }

        public string Atgfilename
        {
            get
            {
                return atgfilename;
            }
        }

        public string Wpfilename
        {
            get
            {
                return wpfilename;
            }
        }

        // Adds the item (one with an empty amountOfDocumentation is skipped) and returns the same collection.
        public static ObservableCollection<AmountOfDocumentationClass> AddToAmountOfDocumentationList(string amountOfDocumentation, string gradeOfDocumentation, bool enabled, string atgfilename, string wpfilename, ObservableCollection<AmountOfDocumentationClass> list)
        {
            if (amountOfDocumentation != "")
                list.Add(new AmountOfDocumentationClass(amountOfDocumentation, gradeOfDocumentation, enabled, atgfilename, wpfilename));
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
