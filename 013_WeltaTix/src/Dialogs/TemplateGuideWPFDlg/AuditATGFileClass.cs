// AuditATGFileClass (not in the tree): one audit-step (ATG) template file of the template guide: its name and path.
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class AuditATGFileClass : INotifyPropertyChanged
    {
        private string atgfilename;
        private string atgfilepath;

        public AuditATGFileClass(string atgfilename, string atgfilepath)
        {
            this.atgfilename = atgfilename;
            this.atgfilepath = atgfilepath;
        }

        public string Atgfilename
        {
            get
            {
                return atgfilename;
            }
        }

        public string Atgfilepath
        {
            get
            {
                return atgfilepath;
            }
        }

        // Adds the item (one with an empty atgfilename is skipped) and returns the same collection.
        public static ObservableCollection<AuditATGFileClass> AddATGFile(string atgfilename, string atgfilepath, ObservableCollection<AuditATGFileClass> list)
        {
            if (atgfilename != "")
                list.Add(new AuditATGFileClass(atgfilename, atgfilepath));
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
