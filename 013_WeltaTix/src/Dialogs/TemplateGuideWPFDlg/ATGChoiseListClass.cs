// ATGChoiseListClass (not in the tree): one choice of audit-step template in the template guide, read from its xml
// (default, caption, hint, atg-id, atg-file-name, dgd-template-file-name).
// Written from its one caller, TemplateGuideWPFViewModel: the fields the list holds and the static Add the view model
// builds the list with, in the style of AccountingClass.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class ATGChoiseListClass : INotifyPropertyChanged
    {
        private bool atg_ch_default;
        private string atg_ch_caption;
        private string atg_ch_hint;
        private string atg_ch_id;
        private string atg_file_name;
        private string dgd_template_file_name;

        public ATGChoiseListClass(bool atg_ch_default, string atg_ch_caption, string atg_ch_hint, string atg_ch_id, string atg_file_name, string dgd_template_file_name)
        {
            this.atg_ch_default = atg_ch_default;
            this.atg_ch_caption = atg_ch_caption;
            this.atg_ch_hint = atg_ch_hint;
            this.atg_ch_id = atg_ch_id;
            this.atg_file_name = atg_file_name;
            this.dgd_template_file_name = dgd_template_file_name;
        }

        public bool Atg_ch_default
        {
            get
            {
                return atg_ch_default;
            }
        }

        public string Atg_ch_caption
        {
            get
            {
                return atg_ch_caption;
            }
        }

        public string Atg_ch_hint
        {
            get
            {
                return atg_ch_hint;
            }
        }

        public string Atg_ch_id
        {
            get
            {
                return atg_ch_id;
            }
        }

        public string Atg_file_name
        {
            get
            {
                return atg_file_name;
            }
        }

        public string Dgd_template_file_name
        {
            get
            {
                return dgd_template_file_name;
            }
        }

        // Adds the item (one with an empty atg_ch_caption is skipped) and returns the same collection.
        public static ObservableCollection<ATGChoiseListClass> AddATGChoise(bool atg_ch_default, string atg_ch_caption, string atg_ch_hint, string atg_ch_id, string atg_file_name, string dgd_template_file_name, ObservableCollection<ATGChoiseListClass> list)
        {
            if (atg_ch_caption != "")
                list.Add(new ATGChoiseListClass(atg_ch_default, atg_ch_caption, atg_ch_hint, atg_ch_id, atg_file_name, dgd_template_file_name));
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
