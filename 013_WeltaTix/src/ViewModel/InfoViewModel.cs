/*
 * Backs an info panel with two lists: the errors held by the error register and the files attached
 * to the navigation tree's active item. In the constructor, the panel's commands each receive this
 * view model, and it subscribes to the static navigation event. A selection change rebuilds the
 * attachment list and recomputes the access flag. A hover change sets the attach-not-possible
 * flag. Dropped files pass through CanDropFiles and then DroppedFilenames, which asks about each
 * file in a dialog and adds it to the active item's extender as a copy or a reference.
 */
using System.Collections.ObjectModel;

using WeltaTix.Commands;
using System.Windows;
using AttachedFileExtenderUnit;
using AttachedFileModelUnit;
using ErrorRegistrationUnit;
using WeltaTix.Classes;
using WeltaTix.Interface;
using NavigationViewInterface;
using CYVEVIAMessagesUnit;
using MvUtilsUnit;
using MvNavigationTreeUnit;
using MvModelUnit;

namespace WeltaTix.ViewModel
{
    public class InfoViewModel: ViewModelBase, IErrorView, IInfoView
    {
        private ObservableCollection<ErrorInfo> _errors = new ObservableCollection<ErrorInfo>();
        private ObservableCollection<AttachedFile> _attachedFiles = new ObservableCollection<AttachedFile>();
        private AttachedFile _selectedAttachedFile = null;
        private bool _expanded = true;
        /// <summary>
        /// False until the first selection change, because only UpdateAttachmentList sets it;
        /// HasAccess and OpenAttachedFile read it.
        /// </summary>
        private bool _hasAccess;
        private readonly System.Windows.Input.ICommand _copyExtFileIntoArchiveCommand;
        private readonly System.Windows.Input.ICommand _urlIntoArchiveCommand;
        private readonly System.Windows.Input.ICommand _addRefOfExtFileIntoArchiveCommand;
        private readonly System.Windows.Input.ICommand _saveExtFileInArchiveToPlaceOutsideArchiveCommand;
        private readonly System.Windows.Input.ICommand _deleteExtFileCommand;
        private readonly System.Windows.Input.ICommand _changeExtFileDescriptionCommand;
        private readonly System.Windows.Input.ICommand _changeExtFileConnectionToRefCommand;
        private readonly System.Windows.Input.ICommand _toggleExpandedCommand;
        private readonly System.Windows.Input.ICommand _changeFYearExtFileCommand;
        private readonly System.Windows.Input.ICommand _bureauLinkIntoArchiveCommand;
        private int _lastExpandedHeight = 100;
        /// <summary>
        /// Starts at 100; the setter below ignores equal values, so re-binding the same height
        /// raises no notification.
        /// </summary>
        private int _currentExpandedHeight = 100;

        public delegate void DesiredHeightHandler(bool isBeforeChange, bool oldValue);
        public event DesiredHeightHandler DesiredHeightEvent;

        public System.Windows.Input.ICommand CopyExtFileIntoArchiveCommand { get { return _copyExtFileIntoArchiveCommand; } }
        public System.Windows.Input.ICommand UrlIntoArchiveCommand { get { return _urlIntoArchiveCommand; } }
        public System.Windows.Input.ICommand AddRefOfExtFileIntoArchiveCommand { get { return _addRefOfExtFileIntoArchiveCommand; } }
        public System.Windows.Input.ICommand SaveExtFileInArchiveToPlaceOutsideArchiveCommand { get { return _saveExtFileInArchiveToPlaceOutsideArchiveCommand; } }
        public System.Windows.Input.ICommand DeleteExtFileCommand { get { return _deleteExtFileCommand; } }
        public System.Windows.Input.ICommand ChangeExtFileDescriptionCommand { get { return _changeExtFileDescriptionCommand; } }
        public System.Windows.Input.ICommand ChangeExtFileConnectionToRefCommand { get { return _changeExtFileConnectionToRefCommand; } }

        public System.Windows.Input.ICommand ToggleExpandedCommand { get { return _toggleExpandedCommand; } }

        public System.Windows.Input.ICommand ChangeFYearExtFileCommand { get { return _changeFYearExtFileCommand; } }

        public System.Windows.Input.ICommand BureauLinkIntoArchiveCommand { get { return _bureauLinkIntoArchiveCommand; } }

        public bool HasAccess { get { return _hasAccess; } }


        public InfoViewModel()
        {
            Log.Msg("{DE3F4623-86E9-4AA1-9F5B-B3EDAF3ED1DE}",
                LogNetUnit.TLogLevel.llVeryDetail,
                LogNetUnit.TLogType.ltInfo,
                "new InfoViewModel");

            // Every command except the toggle receives this instance, so it can reach the view
            // model's selection and lists.
            _copyExtFileIntoArchiveCommand = new CopyExtFileIntoArchiveCommand(this);
            _urlIntoArchiveCommand = new UrlIntoArchiveCommand(this);
            _addRefOfExtFileIntoArchiveCommand = new AddRefOfExtFileIntoArchiveCommand(this);
            _saveExtFileInArchiveToPlaceOutsideArchiveCommand = new SaveExtFileInArchiveToPlaceOutsideArchiveCommand(this);
            _deleteExtFileCommand = new DeleteExtFileCommand(this);
            _changeExtFileDescriptionCommand = new ChangeExtFileDescriptionCommand(this);
            _changeExtFileConnectionToRefCommand = new ChangeExtFileConnectionToRefCommand(this);
            // The toggle is bound to a static method and so touches no state of this instance.
            _toggleExpandedCommand = new DelegateCommand(ToggleExpanded);
            _changeFYearExtFileCommand = new ChangeFYearExtFileCommand(this);
            _bureauLinkIntoArchiveCommand = new BureauLinkIntoArchiveCommand(this);

            // Navigation selection and hover events from here on drive both the attachment list
            // and the access flag.
            TNavigationViewServices.NotifyNavigationViewEventHandler += new NavigationViewInterface.TNotifyNavigationViewEvent(NavigationFormNotification);
        }

        /// <summary>
        /// Flips the shared service's visibility flag rather than this instance's Expanded
        /// property; two calls restore the starting state.
        /// </summary>
        private static void ToggleExpanded()
        {
            InfoViewService.Instance.IsVisible = !InfoViewService.Instance.IsVisible;
        }

        public AttachedFile SelectedAttachedFile
        {
            get { return _selectedAttachedFile; }
            set
            {
                // No equality check, so every assignment raises a notification, including the null
                // that UpdateAttachmentList sets on each rebuild.
                _selectedAttachedFile = value;
                NotifyChanged("SelectedAttachedFile");
            }
        }

        private void ErrorsUpdatedInternal()
        {
            // Copies the register singleton's errors in index order into the same collection
            // instance, then raises a notification for the whole property as well.
            _errors.Clear();
            for (int i = 0; i < TRegisterError.GetInstance().ErrorCount; i++)
            {
                _errors.Add(new ErrorInfo(TRegisterError.GetInstance().Errors[i]));
            }
            NotifyChanged("Errors");
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded) return;
                _expanded = value;
                NotifyChanged("Expanded");
            }
        }

        public int CurrentExpandedHeight
        {
            get { return _currentExpandedHeight; }
            set
            {
                if (value == _currentExpandedHeight) return;
                _currentExpandedHeight = value;
                NotifyChanged("CurrentExpandedHeight");
            }
        }

        public ObservableCollection<ErrorInfo> Errors
        {
            get { return _errors; }
            private set { _errors = value;  }
        }

        public ObservableCollection<AttachedFile> AttachedFiles
        {
            get { return _attachedFiles; }
            private set { _attachedFiles = value; }
        }

        public void ErrorsUpdated()
        {
            ErrorsUpdatedInternal();
        }

        /// <summary>
        /// Neither flag raises a notification of its own; NavigationFormNotification announces
        /// their changes by hand.
        /// </summary>
        public bool ShowAttachFileNotPossibleMessage { get; set; }

        public bool IsFileAttachmentTabFocused { get; set; }

        public bool IsAttachFilesAllowed
        {
            get
            {
                var navigationView = TNavigationViewServices.NavigationView;
                // True only when an item is active, its type is environment, client or risk
                // analysis, and the hover flag is clear. For example, hovering a tree item sets
                // the flag, so this returns false even for a client.
                return (navigationView.ActiveItem != null
                        && (navigationView.ActiveItem.ItemType == TItemType.itEnv
                            || navigationView.ActiveItem.ItemType == TItemType.itClient
                            || navigationView.ActiveItem.ItemType == TItemType.itRISKanalyse)
                        && !ShowAttachFileNotPossibleMessage);
            }
        }

        public bool CanDropFiles()
        {
            var navigationView = TNavigationViewServices.NavigationView;
            // The && chain stops at the first false term, so a null storage unit or access manager
            // is never dereferenced. Lock is called only after the access and locked-file checks
            // pass, and a true result from it blocks the drop. The item-type rule from
            // IsAttachFilesAllowed is checked last.
            return ((App.auditApp.ActiveStorageUnit != null)
                && (App.auditApp.ActiveStorageUnit.AccessManager != null)
                && (navigationView.ActiveItem != null)
                && App.auditApp.ActiveStorageUnit.AccessManager.HasAccess(navigationView.ActiveItem.Id)
                && !App.auditApp.ActiveStorageUnit.UserHasLockedFile
                && !App.auditApp.ActiveStorageUnit.UserControlHandler.Lock(navigationView.ActiveItem)
                && IsAttachFilesAllowed);
        }


        public void DroppedFilenames(string[] filenames)
        {
            // A null array does nothing; otherwise each file is handled on its own, and cancelling
            // one dialog skips only that file.
            if (filenames != null)
            {
                foreach (string filename in filenames)
                {
                    string description = "";
                    bool toBeCopied = false;
                    bool asReference = false;
                    // The active item is read again for each file, inside the loop.
                    var navigationView = TNavigationViewServices.NavigationView;
                    if (AttachExternalFileFormUnit.TAttachExternalFileForm.ShowDlg(filename, ref description, ref toBeCopied, ref asReference) &&
                         (navigationView.ActiveItem != null))
                    {
                        // Creates an extender when the item has none; UpdateAttachmentList instead
                        // uses a getter that can return null.
                        TAttachedFilesExtender filesExtender = MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(navigationView.ActiveItem);
                        // Copy takes precedence: if the dialog sets both flags, the file is copied
                        // and not referenced.
                        if (toBeCopied)
                            filesExtender.AddFile(filename, description, true);
                        else if (asReference)
                        {
                            // Reference mode passes -1 as the third argument; the fallback below
                            // passes 0.
                            filesExtender.AddFileReference(filename, description, -1);
                        }
                        else
                        {
                            filesExtender.AddFileReference(filename, description, 0);
                        }
                    }
                }
            }
        }

        public void JumpToErrorPos(int index)
        {
            // A negative index does nothing; any other index runs that error's stored command from
            // the register.
            if (index >= 0)
            {
                TRegisterError.GetInstance().Errors[index].ExecuteCommand.Execute();
            }
        }


        public void OpenAttachedFile(object fileobject)
        {
            // The warning (message 2444) is only informational: execution continues and the file
            // is still opened below. The flag reflects the most recent selection change.
            if (!_hasAccess)
                TMEPMessages.ErrMsg(TErrMsgKind.emkWarning, 2444,
                    "Du har ikke rettigheter til at endre filen! Hvis du oppdatere filen, vil dine endringer bli borte", "", "");
            if (fileobject != null)
            {
                (fileobject as AttachedFile)._AttachedFile.Execute();
            }
        }

        public void NavigationFormNotification(TNavigationViewEvent navigationViewEvent, object sender)
        {
            if (navigationViewEvent == TNavigationViewEvent.navSelectItemChanged)
            {
                UpdateAttachmentList();
            }
            else if (navigationViewEvent == TNavigationViewEvent.navHoveredItemChanged)
            {
                // The flag is set when the hover comes from a TreeViewItem or a Border and cleared
                // for any other sender. It then feeds into IsAttachFilesAllowed.
                ShowAttachFileNotPossibleMessage = sender is System.Windows.Controls.TreeViewItem || sender is System.Windows.Controls.Border;
                IsFileAttachmentTabFocused = true;
                NotifyChanged("ShowAttachFileNotPossibleMessage");
                NotifyChanged("IsFileAttachmentTabFocused");
            }
            // Raised after every event, because both branches can change an input of
            // IsAttachFilesAllowed.
            NotifyChanged("IsAttachFilesAllowed");
        }

        private void UpdateAttachmentList()
        {
            var navigationView = TNavigationViewServices.NavigationView;
            // Cleared first so the binding never keeps a file of the previously active item. With
            // no active item, the list stays empty and _hasAccess keeps its previous value.
            SelectedAttachedFile = null;
            _attachedFiles.Clear();
            if ((navigationView != null) && (navigationView.ActiveItem != null))
            {
                TAttachedFilesExtender attachedFilesExtender = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(navigationView.ActiveItem);
                if (attachedFilesExtender != null)
                {
                    // ValidateLinks runs before the copy loop, so the list shows the extender's
                    // state after validation.
                    attachedFilesExtender.ValidateLinks();
                    for (int i = 0; i < attachedFilesExtender.Count; i++)
                        _attachedFiles.Add(new AttachedFile(attachedFilesExtender.AttachedFiles[i]));
                }
                // Any non-empty list gets its first entry selected; with three attachments, index
                // 0 is selected.
                if ((attachedFilesExtender != null) && (attachedFilesExtender.Count > 0))
                    SelectedAttachedFile = _attachedFiles[0];

                AuditStorageUnit.TAuditStorageUnit storage = App.auditApp.ActiveStorageUnit;
                // Same chain as CanDropFiles without the item-type rule; here the null checks
                // guard the storage unit before HasAccess and Lock are reached.
                _hasAccess = (storage != null)
                    && (storage.AccessManager != null)
                    && storage.AccessManager.HasAccess(navigationView.ActiveItem.Id)
                    && !storage.UserHasLockedFile
                    && !App.auditApp.ActiveStorageUnit.UserControlHandler.Lock(navigationView.ActiveItem);
            }
        }

        public bool IsMenuItemVisible
        {
            get
            {
                // Always true.
                return true;
            }
        }

        public bool IsBureauMenuItemVisible
        {
            get
            {
                // Mirrors the app's connection flag on each read; it is not cached.
                if (App.auditApp.BurauIsConnected)
                    return true;
                else
                    return false;
            }
        }      
    }
}
