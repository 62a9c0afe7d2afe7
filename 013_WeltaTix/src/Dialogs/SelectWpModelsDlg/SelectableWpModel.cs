// A row of the working-paper picker (SelectWpModelsViewModel.WpModels; not in the tree): the file's caption, whether it
// is checked (the check box and the Space key toggle it) and whether it can be (a template of the file matches it).
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
    public class SelectableWpModel : ViewModelBase
    {
        bool _isSelected;

        public SelectableWpModel(bool isSelected, bool isSelectable, string caption)
        {
            _isSelected = isSelected;
            IsSelectable = isSelectable;
            Caption = caption;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { if (_isSelected != value) { _isSelected = value; NotifyChanged("IsSelected"); } }
        }

        public bool IsSelectable { get; private set; }
        public string Caption { get; private set; }
    }
}
