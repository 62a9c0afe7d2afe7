/*
 * Backs the work-paper picker window. The constructor builds one selectable row per entry in the
 * metadata file list. A row can be toggled only when its file Guid leads to a template in the
 * model manager, and every row starts unselected. The OK and Select All commands both set
 * AllSelected and then close the window through DialogResult, and SelectWpModelsDlg.Execute reads
 * AllSelected afterwards. The help command opens one of two topics, chosen by the template flag.
 */
using HelpSystemUnit;

using DocumentGeneratorModelManagerUnit;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;
using WeltaTix.Commands;
using CYVEVIAModelManagerUnit;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
    public class SelectWpModelsViewModel
    {
        readonly ICommand _OkCommand;
        readonly ICommand _SelectAllCommand;
        readonly ICommand _ShowHelpCommand;
        readonly ICommand _ToggleSelectionCommand;

        DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager _templateDgdModelManager;
        bool _sameTemplateType;
        bool _isTemplate;
        WpMetadataUnit.TWpMetadata _metadata;
        WpSelectionListUnit.TWpSelectionList _wpSelectionList;

        /// <summary>
        /// The commands are created before UpdateItems, and WpModels exists once the constructor
        /// returns.
        /// </summary>
        public SelectWpModelsViewModel(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager templateDgdModelManager, bool sameTemplateType, bool isTemplate, WpMetadataUnit.TWpMetadata metadata, WpSelectionListUnit.TWpSelectionList wpSelectionList)
        {
            _OkCommand = new DelegateCommand<Window>(OkExecute);
            _SelectAllCommand = new DelegateCommand<Window>(SelectAllExecute);
            _ShowHelpCommand = new DelegateCommand(ShowHelpExecute);
            _ToggleSelectionCommand = new DelegateCommand<SelectableWpModel>(ToggleSelectionExecute);

            _templateDgdModelManager = templateDgdModelManager;
            _sameTemplateType = sameTemplateType;
            _isTemplate = isTemplate;
            _metadata = metadata;
            _wpSelectionList = wpSelectionList;
            HelpExists = true;
            UpdateItems();
        }

        /// <summary>
        /// Rows whose file has no matching template ignore the toggle, so they can never become
        /// selected.
        /// </summary>
        void ToggleSelectionExecute(SelectableWpModel item)
        {
            if (item.IsSelectable)
                item.IsSelected = !item.IsSelected;
        }

        public ObservableCollection<SelectableWpModel> WpModels { get; private set; }
        public int SelectedIndex { get; private set; }
        /// <summary>
        /// Execute reads this only after the window has closed, so it has to be set before
        /// DialogResult is assigned.
        /// </summary>
        public bool AllSelected { get; set; }
        public bool HelpExists { get; private set; }

        public ICommand OkCommand
        {
            get
            {
                return _OkCommand;
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                return _SelectAllCommand;
            }
        }

        public ICommand ShowHelpCommand
        {
            get
            {
                return _ShowHelpCommand;
            }
        }

        public ICommand ToggleSelectionCommand
        {
            get
            {
                return _ToggleSelectionCommand;
            }
        }

        /// <summary>
        /// AllSelected is computed before DialogResult is set, because setting DialogResult closes
        /// the modal window and hands control back to Execute.
        /// </summary>
        void OkExecute(Window dlg)
        {
            AllSelected = IsAllSelected();
            dlg.DialogResult = true;
        }

        /// <summary>
        /// Marks everything as chosen regardless of each row's flag, so Execute keeps AllFiles
        /// true.
        /// </summary>
        void SelectAllExecute(Window dlg)
        {
            AllSelected = true;
            dlg.DialogResult = true;
        }

        void ShowHelpExecute()
        {
            THelpSystem.ShowHelp(_isTemplate ? "GL01": "GL02");
        }

        /// <summary>
        /// An empty list counts as all selected. Any row that cannot be selected makes this false,
        /// so OK then returns only the rows ticked by hand.
        /// </summary>
        bool IsAllSelected()
        {
            foreach (var model in WpModels)
            {
                if (!model.IsSelected)
                    return false;
            }
            return true;
        }

        void UpdateItems()
        {
            WpModels = new ObservableCollection<SelectableWpModel>();
            // Rows are added in FileList order, which Execute relies on to map a row index back to
            // its file.
            for (int i = 0; i < _metadata.FileList.Count; i++)
            {
                var templateDgdAndDocBundle = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(_templateDgdModelManager, _metadata.FileList[i].Guid);
                bool isSelectable = templateDgdAndDocBundle != null;
                WpModels.Add(new SelectableWpModel(false, isSelectable, _metadata.FileList[i].Caption));
            }
            // Points at the first row, or -1 when there are no files.
            SelectedIndex = WpModels.Count > 0 ? 0 : -1;
        }
    }
}
