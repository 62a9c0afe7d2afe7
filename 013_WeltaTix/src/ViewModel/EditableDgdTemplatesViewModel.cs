/*
 * Keeps a bindable list of wrapped open templates in step with the app's open-template collection,
 * and asks the main form's view manager to show whichever entry gets selected. The constructor
 * builds the open, save and close commands with resource hint texts and subscribes to the static
 * template service event. Each opened or un-opened notification then rebuilds Items from scratch.
 * Until the first notification arrives, Items stays empty.
 */
using System.Collections.ObjectModel;
using WeltaTix.Commands;
using WeltaTix.Classes;
using DocumentGeneratorViewOptionsUnit;
using OpenDgdTemplatesService;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// Lists the document templates currently open in the app and shows the selected one in a view.
    /// The list is rebuilt when a template-opened or template-closed notification arrives.
    /// </summary>
    internal class EditableDgdTemplatesViewModel: ViewModelBase
    {
        /// <summary>
        /// Rebuilt in place by UpdateList and never replaced, so bindings to Items keep working on
        /// the same collection instance.
        /// </summary>
        private ObservableCollection<DgdTemplateWrapper> _items = new ObservableCollection<DgdTemplateWrapper>();
        private DgdTemplateWrapper _selected = null;
        private System.Windows.Input.ICommand openEditableDgdTemplatesCommand;
        private System.Windows.Input.ICommand saveEditableDgdTemplatesCommand;
        private System.Windows.Input.ICommand closeEditableDgdTemplatesCommand;

        public System.Windows.Input.ICommand OpenEditableDgdTemplatesCommand { get { return openEditableDgdTemplatesCommand; } }
        public System.Windows.Input.ICommand SaveEditableDgdTemplatesCommand { get { return saveEditableDgdTemplatesCommand; } }
        public System.Windows.Input.ICommand CloseEditableDgdTemplatesCommand { get { return closeEditableDgdTemplatesCommand; } }

        public EditableDgdTemplatesViewModel() : base()
        {
            openEditableDgdTemplatesCommand = new OpenEditableDgdTemplatesCommand(Properties.Resources.Menu_Open_And_Show_Editable_Templates_Hint);
            saveEditableDgdTemplatesCommand = new SaveEditableDgdTemplatesCommand(Properties.Resources.Menu_Save_Word_Processing_Template_Hint);
            closeEditableDgdTemplatesCommand = new CloseEditableDgdTemplatesCommand(Properties.Resources.Menu_Close_Wordprocessing_Templates_Hint);

            // hook up event handling for Opening a Dgd Template
            TOpenDgdTemplatesService.OpenDgdTemplatesServiceEventHandler += new TOpenDgdTemplatesServiceEvent(OpenDgdTemplatesServiceNotifcation);
        }

        public ObservableCollection<DgdTemplateWrapper>  Items => _items;

        public DgdTemplateWrapper Selected
        {
            get { return _selected; }
            set
            {
                // Assigning the same wrapper again raises no change notification and does not show
                // the view a second time.
                if (_selected != value)
                {
                    _selected = value;
                    NotifyChanged("Selected");

                    // Setting null only clears the selection and notifies; no view is shown.
                    if (_selected != null)
                    {
                        // Fresh default options are built for every selection change, so no view
                        // settings carry over from the previous template.
                        var options = new TDocumentGeneratorViewOptions();
                        App.auditApp.MainForm.ViewManager.ShowView(_selected.Model, options);
                    }
                }
            }
        }

        private void UpdateList()
        {
            // Full rebuild rather than a diff: every index from 0 to DgdTemplateCount-1 is wrapped
            // anew, and with zero open templates the list ends up empty.
            _items.Clear();
            for (int n = 0; n < App.auditApp.OpenDgdTemplates.DgdTemplateCount; n++)
                _items.Add(new DgdTemplateWrapper(App.auditApp.OpenDgdTemplates[n]));
        }

        // receive notifications
        public void OpenDgdTemplatesServiceNotifcation(TOpenDgdTemplatesEvent openDgdTemplatesEvent, object sender)
        {
            // Both handled events trigger the same full rebuild; any other event kind is ignored.
            switch (openDgdTemplatesEvent)
            {
                case TOpenDgdTemplatesEvent.evDgdTemplateOpened:
                    {
                        UpdateList();
                        break;
                    }
                case TOpenDgdTemplatesEvent.evDgdTemplateUnOpened:
                    UpdateList();
                    break;
            }
        }
    }
}
