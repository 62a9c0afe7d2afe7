// AssignmentTypeClass (not in the tree): one row of assignment-type.xml in the template guide: the assignment type, an amount
// of documentation (caption and id) and the audit-step and working paper template files that go with them.
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class AssignmentTypeClass : INotifyPropertyChanged
    {
        private string assignmenttype;
        private string amDoctypecaption;
        private string amDoctypeid;
        private string atgfilename;
        private string wpfilename;
        private string wpfilenamedef;

        public AssignmentTypeClass(string assignmenttype, string amDoctypecaption, string amDoctypeid, string atgfilename, string wpfilename, string wpfilenamedef)
        {
            this.assignmenttype = assignmenttype;
            this.amDoctypecaption = amDoctypecaption;
            this.amDoctypeid = amDoctypeid;
            this.atgfilename = atgfilename;
            this.wpfilename = wpfilename;
            this.wpfilenamedef = wpfilenamedef;
        }

        public string Assignmenttype
        {
            get
            {
                return assignmenttype;
            }
        }

        public string AmDoctypecaption
        {
            get
            {
                return amDoctypecaption;
            }
        }

        public string AmDoctypeid
        {
            get
            {
                return amDoctypeid;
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

        public string Wpfilenamedef
        {
            get
            {
                return wpfilenamedef;
            }
        }

        // Adds the item (one with an empty assignmenttype is skipped) and returns the same collection.
        public static ObservableCollection<AssignmentTypeClass> AddToAssignmentTypeList(string assignmenttype, string amDoctypecaption, string amDoctypeid, string atgfilename, string wpfilename, string wpfilenamedef, ObservableCollection<AssignmentTypeClass> list)
        {
            if (assignmenttype != "")
                list.Add(new AssignmentTypeClass(assignmenttype, amDoctypecaption, amDoctypeid, atgfilename, wpfilename, wpfilenamedef));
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
