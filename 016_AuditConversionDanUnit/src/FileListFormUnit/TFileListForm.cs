/*
 * Shows a modal dialog that lists the program's data files in a folder, optionally with its
 * subfolders, narrowed by a chosen file filter, and hands back the path and name of the file the
 * user picks. ExecuteDlg creates the form, and FormShow builds the sorted info list and the filter
 * list, restores the saved recursive setting and calls UpdateFileList. UpdateFileList scans the
 * folder through TFileInfo callbacks, reads each file's metadata in InsertFileInfoEvent, and turns
 * the sorted list into ListView rows whose Data points back to the TReFileInfo. Every row action
 * reads the selected row's TReFileInfo, and the action Update handlers enable them from that
 * selection and from the application's SimpleCheckoutManager state. FFileInfoList exists only
 * between FormShow and FormDestroy.
 */
namespace FileListFormUnit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("FileListFormUnit")]
    public partial class TFileListForm : Elrevia.Vcl.TForm
    {
        public Elrevia.Vcl.TShape Shape;
        public Elrevia.Vcl.TLabel HelpInfoLabel;
        public Elrevia.Vcl.TLabel HelpInfoHeaderLabel;
        public LabeledLine.TLabeledLine PathLabeledLine;
        public Elrevia.Vcl.TSpeedButton SelectFolderSpeedButton;
        public LabeledLine.TLabeledLine FileFormatLabeledLine;
        public LabeledLine.TLabeledLine SearchLabeledLine;
        public Elrevia.Vcl.TSpeedButton FindSpeedButton;
        public Elrevia.Vcl.TBevel BottomBevel;
        public LabeledLine.TLabeledLine ShowOptionsLabeledLine;
        public Elrevia.Vcl.TEdit FolderEdit;
        public Elrevia.Vcl.TCheckBox RecursiveCheckBox;
        public Elrevia.Vcl.TComboBox FileFilterCheckBox;
        public Elrevia.Vcl.TEdit SearchTextEdit;
        public Elrevia.Vcl.TListView ListView;
        public Elrevia.Vcl.TButton ChangeDescriptionButton;
        public Elrevia.Vcl.TButton DeleteFileButton;
        public Elrevia.Vcl.TButton PrintButton;
        public Elrevia.Vcl.TButton EMailButton;
        public Elrevia.Vcl.TButton OpenFileButton;
        public Elrevia.Vcl.TButton CloseButton;
        public Elrevia.Vcl.TButton HelpButton;
        public Elrevia.Vcl.TCheckBox ShowCheckedOutFilesCheckBox;
        public Elrevia.Vcl.TBitBtn HandleCheckOutBitBtn;
        public Elrevia.Vcl.TPopupMenu CheckOutPopupMenu;
        public Elrevia.Vcl.TMenuItem Checkout1;
        public Elrevia.Vcl.TMenuItem Checkin1;
        public Elrevia.Vcl.TMenuItem Undocheckout1;
        public Elrevia.Vcl.TActionList ActionList;
        public Elrevia.Vcl.TAction ShowCheckOutFilesAction;
        public Elrevia.Vcl.TAction ChangeFileFilterAction;
        public Elrevia.Vcl.TAction FindAction;
        public Elrevia.Vcl.TAction SelectFolderAction;
        public Elrevia.Vcl.TAction ChangeDescriptionAction;
        public Elrevia.Vcl.TAction DeleteFileAction;
        public Elrevia.Vcl.TAction PrintAction;
        public Elrevia.Vcl.TAction EMailAction;
        public Elrevia.Vcl.TAction HandleCheckOutAction;
        public Elrevia.Vcl.TAction CheckOutAction;
        public Elrevia.Vcl.TAction CheckInAction;
        public Elrevia.Vcl.TAction UndoCheckOutAction;
        public Elrevia.Vcl.TAction HelpAction;
        public Elrevia.Vcl.TPanel UpdateMsgPanel;
        public Elrevia.Vcl.TImageList ImageList1;
        public Elrevia.Vcl.TSpeedButton CancelSpeedButton;
        /// <summary>
        /// Set to true while UpdateFileList is scanning and reset in its finally block.
        /// </summary>
        internal bool FListingFilesActive;
        /// <summary>
        /// Abort flag shared by the scan loops, CheckAbortEvent and the cancel button;
        /// UpdateFileList clears it before each scan, and a false return from any scanner call sets
        /// it.
        /// </summary>
        internal bool FTerminateListing;
        /// <summary>
        /// Holds every scanned TReFileInfo, ordered by SortFileInfo with duplicates ignored;
        /// ListView rows point into this list, so a row and its entry must be removed together.
        /// </summary>
        internal SortedObjectListUnit.TSortedObjectList FFileInfoList;
        internal TFilterList FFilterList;
        /// <summary>
        /// Folder text saved when the user switches to the checked-out files view, and put back
        /// when the user switches away from it.
        /// </summary>
        internal string FRememberPath;
        /// <summary>
        /// Directory and file counts, passed by reference to the TFileInfo scanners and shown by
        /// FileScandEvent in the progress panel.
        /// </summary>
        internal int FDirCounter;
        internal int FFileCounter;
        /// <summary>
        /// Settings section and key under which the recursive checkbox state is stored.
        /// </summary>
        internal const string cFileListSection = "FileList";
        internal const string cShowRecursive = "ShowRecursive";
        public static int ColumnClicked;
        public static bool AscendingSort;
        /// <summary>
        /// Prepares the dialog each time it is shown, and must run before any listing, because it
        /// creates FFileInfoList and FFilterList.
        /// </summary>
        public void FormShow(object Sender) {
            this.UpdateMsgPanel.Visible = false;
            this.ShowCheckedOutFilesCheckBox.Enabled = AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.State == SimpleCheckoutTypesUnit.TSimpleCheckoutState.scsNetworkAndLocalFilesFound;
            Elrevia.Vcl.TBitBtn CheckOutBitBtn = this.HandleCheckOutBitBtn;
            SimpleCheckoutTypesUnit.TSimpleCheckoutState CheckoutState = AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.State;
            // The check-out button is enabled only for states from scsNetworkAndLocalFilesFound up
            // to, but not including, scsNetworkLocalFilesNotFound in the enum order.
            if (CheckoutState >= SimpleCheckoutTypesUnit.TSimpleCheckoutState.scsNetworkAndLocalFilesFound && CheckoutState < SimpleCheckoutTypesUnit.TSimpleCheckoutState.scsNetworkLocalFilesNotFound) {
                CheckOutBitBtn.Enabled = true;
            } else {
                CheckOutBitBtn.Enabled = false;
            }
            this.UpdateMsgPanel.DoubleBuffered = true;
            // SortFileInfo treats entries with the same FilePath as equal, so with dupIgnore a
            // file reached twice, for example through two filter masks that both match it, is kept
            // only once.
            this.FFileInfoList = new SortedObjectListUnit.TSortedObjectList(this.SortFileInfo);
            this.FFileInfoList.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
            this.FFilterList = new TFilterList(@"Revisionsfiler (*.wka)|*.wka|Gamle revisionsfiler (*.rev)|*.rev|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*|Alle filer (*.*)|*.*", "*.wka");
            // The combo box has to be filled before ItemIndex is set from ActiveFilterIndex, or
            // there would be no item to select.
            this.FillFilterList();
            this.RecursiveCheckBox.Checked = this.ReadShowRecursive();
            // OnClick is assigned only after Checked has been loaded, so restoring the saved value
            // does not run ShowRecursive, which would write the setting back and start an extra
            // scan.
            this.RecursiveCheckBox.OnClick = this.ShowRecursive;
            this.FileFilterCheckBox.ItemIndex = this.FFilterList.ActiveFilterIndex;
            // The folder text is filled before UpdateFileList, because the scan reads its start
            // folder from FolderEdit.Text.
            this.UpdateFolder(true);
            this.UpdateFileList();
            this.CheckUseOfSimpleCheckOut();
            this.HelpButton.Visible = false;
        }

        /// <summary>
        /// Opens the check-out popup menu just under the button by turning the button's bottom-left
        /// client point into screen coordinates.
        /// </summary>
        public void HandleCheckOutActionExecute(object Sender) {
            Elrevia.Vcl.TPoint MyPoint;
            MyPoint = this.HandleCheckOutBitBtn.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, this.HandleCheckOutBitBtn.Height));
            this.CheckOutPopupMenu.Popup(MyPoint.X, MyPoint.Y);
        }

        /// <summary>
        /// Frees the two lists created in FormShow.
        /// </summary>
        public void FormDestroy(object Sender) {
            this.FFileInfoList.Free();
            this.FFilterList.Free();
        }

        /// <summary>
        /// When switching to checked-out files, the current folder is remembered and UpdateFolder
        /// puts the check-out folder in its place; when switching back, the remembered folder is
        /// restored and UpdateFolder(false) leaves it as it is.
        /// </summary>
        public void ShowCheckOutFilesActionExecute(object Sender) {
            if (this.ShowCheckedOutFilesCheckBox.Checked) {
                this.FRememberPath = this.FolderEdit.Text;
            } else {
                this.FolderEdit.Text = this.FRememberPath;
            }
            this.UpdateFolder(this.ShowCheckedOutFilesCheckBox.Checked);
            this.UpdateFileList();
        }

        /// <summary>
        /// Saves the new recursive setting and lists the files again with it.
        /// </summary>
        public void ShowRecursive(object Sender) {
            this.WriteShowRecursive(this.RecursiveCheckBox.Checked);
            this.UpdateFileList();
        }

        /// <summary>
        /// Keyboard shortcuts using the standard virtual key codes: Enter (13), F1 (112), F5 (116)
        /// and Delete (46).
        /// </summary>
        public void FormKeyDown(object Sender, ref ushort Key, Elrevia.Vcl.TShiftState Shift) {
            if (Key == 13) {
                // Key is cleared so that Enter is not handled again by the focused control.
                Key = 0;
                // Enter in an empty folder box opens the folder picker; otherwise it lists the
                // folder typed in the box.
                if (object.Equals(this.ActiveControl, this.FolderEdit)) {
                    if (string.IsNullOrEmpty(this.FolderEdit.Text)) {
                        this.SelectFolderSpeedButtonClick(null);
                    } else {
                        this.UpdateFileList();
                    }
                } else {
                    if (object.Equals(this.ActiveControl, this.SearchTextEdit)) {
                        this.FindActionExecute(Sender);
                    } else {
                        // Enter in the list accepts the dialog only when a valid row is selected;
                        // FormCloseQuery can still veto the close.
                        if ((object.Equals(this.ActiveControl, this.ListView) && this.ListView.ItemIndex >= 0 && this.ListView.ItemIndex < this.ListView.Items.Count)) {
                            this.ModalResult = Elrevia.Vcl.TModalResult.mrOk;
                        }
                    }
                }
            } else {
                // F1 opens help only when no modifier key is held, while F5 reloads and Delete
                // deletes whatever the modifiers are.
                if ((Key == 112 && Shift == 0)) {
                    this.HelpActionExecute(null);
                } else {
                    if (Key == 116) {
                        this.UpdateFileList();
                    } else {
                        if (Key == 46) {
                            this.DeleteFileActionExecute(null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the next row, after the selected one, whose upper-cased file name plus
        /// description contains the upper-cased search text, then selects, scrolls to and focuses
        /// that row.
        /// </summary>
        public void FindActionExecute(object Sender) {
            string SearchStr;
            string ChkStr;
            TReFileInfo ReFileInfo;
            int i;
            bool Found;
            // Both sides are upper-cased, so the match ignores case.
            SearchStr = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(this.SearchTextEdit.Text);
            if (this.ListView.Selected != null) {
                // The search starts after the current selection, so pressing Find again moves on
                // to the next match.
                i = this.ListView.Selected.Index + 1;
            } else {
                i = 0;
            }
            Found = false;
            while (!(Found || i >= this.ListView.Items.Count)) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                // File name and description are joined with no separator, so a match can span the
                // join: file "ab.wka" with description "Cd" gives "AB.WKACD", which contains
                // "KAC".
                ChkStr = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(ReFileInfo.FileName + ReFileInfo.Description);
                if (Elrevia.Delphi.Units.System.Pos(SearchStr, ChkStr) > 0) {
                    Found = true;
                    this.ListView.ItemIndex = i;
                    this.ListView.ItemFocused = this.ListView.Items[i];
                    this.ListView.Items[i].MakeVisible(false);
                    this.ListView.Items[i].Selected = true;
                    this.ListView.SetFocus();
                }
                ++i;
            }
            if (Found == false) {
                // With a row past the first selected, the user may wrap around. The recursive call
                // then starts at row 1; if that finds nothing, ItemIndex is 0, so it takes the
                // else branch, which checks row 0 and stops.
                if (this.ListView.ItemIndex > 0) {
                    if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(100000, "Søgning afsluttet. Vil du fortsætte søgningen fra begyndelsen?", CYVEVIAMessagesUnit.TAskMsgBtn.abOkCancel) == CYVEVIAMessagesUnit.TAskMsgResult.arOk) {
                        this.ListView.ItemIndex = 0;
                        this.FindActionExecute(Sender);
                    }
                } else {
                    // The selected row itself is never part of the forward search, so it is
                    // checked here before the not-found message is shown.
                    if (!this.SelectedItemMatches(SearchStr)) {
                        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emInfo, 100000, Elrevia.Vcl.Units.SysUtils.Format("Kan ikke finde teksten \"%0:s\".", new object[] { this.SearchTextEdit.Text }), "", "");
                        if (this.ListView.Items.Count > 0) {
                            this.ListView.ItemIndex = 0;
                        }
                    }
                }
            }
        }

        public void HelpActionExecute(object Sender) {
            HelpSystemUnit.THelpSystem.ShowHelp("UD04");
        }

        /// <summary>
        /// Deletes the selected file from disk after it passes the in-use and check-out checks and
        /// the user confirms.
        /// </summary>
        public void DeleteFileActionExecute(object Sender) {
            int i;
            TReFileInfo ReFileInfo;
            string UserStr = "";
            Elrevia.Delphi.TDateTime Time = default(Elrevia.Delphi.TDateTime);
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                if (ReFileInfo.InUse) {
                    CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 267, "Du kan ikke slette den aktuelle revisionsfil", "", "");
                } else {
                    string FilePath;
                    // UserStr and Time are filled by IsCheckedOut and used only to say in the
                    // message who checked the file out and when.
                    if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.IsCheckedOut(ReFileInfo.FilePath, ref UserStr, ref Time)) {
                        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 1470, Elrevia.Vcl.Units.SysUtils.Format("Det går ikke at slette en udtjekket fil. Filen er udtjekket af %0:S %1:S %2:S.", new object[] { UserStr, Elrevia.Vcl.Units.SysUtils.DateToStr(Time), Elrevia.Vcl.Units.SysUtils.TimeToStr(Time) }), "", "");
                    } else {
                        if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(100000, Elrevia.Vcl.Units.SysUtils.Format("Vil du slette filen \"%0:S\"?", new object[] { ReFileInfo.FileName }), CYVEVIAMessagesUnit.TAskMsgBtn.abOkCancel) == CYVEVIAMessagesUnit.TAskMsgResult.arOk) {
                            try {
                                // FilePath is copied before ReFileInfo is freed, because the file
                                // on disk is deleted last.
                                FilePath = ReFileInfo.FilePath;
                                // The entry is removed from the info list and its row is deleted
                                // before the object is freed, so neither is left pointing at a
                                // freed object.
                                this.FFileInfoList.Remove(ReFileInfo);
                                this.ListView.Items.Delete(i);
                                ReFileInfo.Dispose();
                                ReFileInfo.Free();
                                // If the disk delete throws, the error is shown, but the row and
                                // its entry have already been removed.
                                System.IO.File.Delete(FilePath);
                            } catch (Exception E) {
                                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 1, E.Message, "", "");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the chosen filter the active one and lists the files again with its masks.
        /// </summary>
        public void FileFilterCheckBoxChange(object Sender) {
            this.FFilterList.ActiveFilterIndex = this.FileFilterCheckBox.ItemIndex;
            this.UpdateFileList();
        }

        /// <summary>
        /// Lets the user edit the selected file's description. The change goes through the open
        /// storage unit if the application has that file open, and otherwise goes straight to the
        /// file on disk.
        /// </summary>
        public void ChangeDescriptionActionExecute(object Sender) {
            int i;
            Elrevia.Vcl.TListItem Item;
            TReFileInfo ReFileInfo;
            string NewName;
            int StorageIndex;
            bool Changed;
            string FileName;
            int LastIndex;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                Item = this.ListView.Items[i];
                ReFileInfo = Item.Data as TReFileInfo;
                NewName = ReFileInfo.Description;
                // Only an InputBox result of 1 goes on to save NewName.
                if (UiInput.Units.UiInput.InputBox("Erstat tekst", "Ændre Virksomhedsnavn/beskrivelse:", ref NewName, 37, 0, null, 0) == 1) {
                    FileName = ReFileInfo.FileName;
                    Changed = false;
                    LastIndex = AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Count - 1;
                    for (StorageIndex = 0; StorageIndex <= LastIndex; ++StorageIndex) {
                        // The list entry's FileName is compared ordinally with each storage unit's
                        // FileName to find the unit that has this file open.
                        if (string.CompareOrdinal(FileName, AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList[StorageIndex].FileName) == 0) {
                            try {
                                StorageManagerUnit.TStorageManager.ChangeFileDescription(FileName, NewName);
                                // The unit is marked as changed before WriteAll, and the loop
                                // stops at the first unit where the change succeeded.
                                AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList[StorageIndex].AnythingChanged = true;
                                AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList[StorageIndex], true);
                                Changed = true;
                            } catch (StorageTypes.EStorageException E) {
                                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 10073, E.Message, "", "");
                            }
                            if (Changed) {
                                break;
                            }
                        }
                    }
                    // This file path is taken when no open unit matched or every matching attempt
                    // failed; only here are the entry and its row updated.
                    if (Changed == false) {
                        if (this.ChangeFileText(ReFileInfo.FilePath, NewName)) {
                            ReFileInfo.Description = NewName;
                            this.UpdateListItemFromFileInfo(Item, ReFileInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the stored description of a file on disk and returns true only if the metadata
        /// could be read with status asOk and the storage manager reported the change.
        /// </summary>
        public bool ChangeFileText(string Filepath, string NewText) {
            bool Changed;
            StorageTypes.TArchiveStatus Status;
            StorageTypes.TStorageMetaData MetaData;
            Changed = false;
            Status = StorageTypes.TArchiveStatus.asOk;
            MetaData = new StorageTypes.TStorageMetaData();
            try {
                // Reading the metadata first works as a check that the file can be opened; any
                // other status leaves the file alone and returns false.
                Status = StorageManagerUnit.TStorageManager.GetFileMetaData(Filepath, MetaData, new AuditAppUnit.TAuditMetaDataUtils(null, false));
                if (Status == StorageTypes.TArchiveStatus.asOk) {
                    try {
                        Changed = StorageManagerUnit.TStorageManager.ChangeFileDescription(Filepath, NewText);
                    } catch (StorageTypes.EStorageException E) {
                        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emError, 10073, E.Message, "", "");
                        Changed = false;
                    }
                }
            } finally {
                MetaData.Free();
            }
            return Changed;
        }

        /// <summary>
        /// Builds a print preview of the file list from the sorted info list, not from the visible
        /// rows.
        /// </summary>
        public void PrintActionExecute(object Sender) {
            TFileListFormReport FileListFormReport;
            DataProviderInterfaceUnit.IDataProvider DataProvider;
            DataProvider = new DataProviderUnit.TDataProvider();
            FileListFormReport = new TFileListFormReport(DataProvider, this.FFileInfoList);
            // Captions are added in this order: form caption, path label, then columns 0, 1 and 3,
            // leaving out column 2.
            FileListFormReport.CaptionList.Add(this.Caption);
            FileListFormReport.CaptionList.Add(this.PathLabeledLine.Caption);
            FileListFormReport.CaptionList.Add(this.ListView.Columns.get_Items(0).Caption);
            FileListFormReport.CaptionList.Add(this.ListView.Columns.get_Items(1).Caption);
            FileListFormReport.CaptionList.Add(this.ListView.Columns.get_Items(3).Caption);
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(FileListFormReport);
        }

        public void EMailActionExecute(object Sender) {
        }

        /// <summary>
        /// Double-clicking a valid row closes the dialog with OK, like Enter does.
        /// </summary>
        public void ListViewDblClick(object Sender) {
            int i;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                this.ModalResult = Elrevia.Vcl.TModalResult.mrOk;
            }
        }

        /// <summary>
        /// Checks out the selected file, but only if it lies under the network save path, then
        /// refreshes the state of every row.
        /// </summary>
        public void CheckOutActionExecute(object Sender) {
            int i;
            TReFileInfo ReFileInfo;
            string NetworkPath;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                NetworkPath = this.GetNetworkPath();
                if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(NetworkPath, ReFileInfo.FilePath)) {
                    AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.CheckOut(NetworkPath, ReFileInfo.FilePath);
                    this.UpdateUiStateOfFile(ReFileInfo.FilePath);
                }
            }
        }

        /// <summary>
        /// Checks in the selected file against the network save path and refreshes the row states.
        /// </summary>
        public void CheckInActionExecute(object Sender) {
            int i;
            TReFileInfo ReFileInfo;
            string NetworkPath;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                NetworkPath = this.GetNetworkPath();
                AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.CheckIn(NetworkPath, ReFileInfo.FilePath);
                this.UpdateUiStateOfFile(ReFileInfo.FilePath);
            }
        }

        /// <summary>
        /// Undoes the check-out of the selected file and refreshes the row states.
        /// </summary>
        public void UndoCheckOutActionExecute(object Sender) {
            int i;
            TReFileInfo ReFileInfo;
            string NetworkPath;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                NetworkPath = this.GetNetworkPath();
                AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.UndoCheckout(NetworkPath, ReFileInfo.FilePath);
                this.UpdateUiStateOfFile(ReFileInfo.FilePath);
            }
        }

        /// <summary>
        /// Only raises the abort flag; the scan loops see it through CheckAbortEvent, which lets
        /// this click be processed while the scan is running.
        /// </summary>
        public void CancelSpeedButtonClick(object Sender) {
            this.FTerminateListing = true;
        }

        /// <summary>
        /// Opens the folder picker at the current folder and lists the chosen folder if the user
        /// confirms.
        /// </summary>
        public void SelectFolderSpeedButtonClick(object Sender) {
            string SelPath;
            SelPath = this.FolderEdit.Text;
            if (ShowPathUnit.TShowPath.ShowPathDlgBox(ref SelPath, "")) {
                this.FolderEdit.Text = SelPath;
                this.UpdateFileList();
            }
        }

        public void EMailActionUpdate(object Sender) {
        }

        /// <summary>
        /// Description and delete are enabled whenever a row is selected.
        /// </summary>
        public void ChangeDescriptionActionUpdate(object Sender) {
            ((Elrevia.Vcl.TAction)Sender).Enabled = !(this.ListView.ItemIndex == -1);
        }

        public void DeleteFileActionUpdate(object Sender) {
            ((Elrevia.Vcl.TAction)Sender).Enabled = !(this.ListView.ItemIndex == -1);
        }

        /// <summary>
        /// Check-out is enabled for a selected file under the network path that is not already
        /// marked as checked out.
        /// </summary>
        public void CheckOutActionUpdate(object Sender) {
            int i;
            bool IsEnabled = false;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                TReFileInfo ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                IsEnabled = (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(this.GetNetworkPath(), ReFileInfo.FilePath) && !ReFileInfo.CheckedOut);
            }
            ((Elrevia.Vcl.TAction)Sender).Enabled = IsEnabled;
        }

        /// <summary>
        /// Check-in is enabled for a local file when the network folder exists, or for a network
        /// file when its local copy exists.
        /// </summary>
        public void CheckInActionUpdate(object Sender) {
            int i;
            bool IsEnabled = false;
            string LocalFilePath = "";
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                TReFileInfo ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInLocalPath(ReFileInfo.FilePath)) {
                    IsEnabled = Elrevia.Vcl.Units.SysUtils.DirectoryExists(this.GetNetworkPath());
                } else {
                    if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(this.GetNetworkPath(), ReFileInfo.FilePath)) {
                        AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.GetLocalFilePathFromNetworkFilePath(this.GetNetworkPath(), ReFileInfo.FilePath, ref LocalFilePath);
                        IsEnabled = Elrevia.Vcl.Units.SysUtils.FileExists(LocalFilePath);
                    }
                }
            }
            ((Elrevia.Vcl.TAction)Sender).Enabled = IsEnabled;
        }

        /// <summary>
        /// Undo is enabled when the network folder exists and the selected file lies in either the
        /// network path or the local path.
        /// </summary>
        public void UndoCheckOutActionUpdate(object Sender) {
            int i;
            bool IsEnabled = false;
            i = this.ListView.ItemIndex;
            if (i >= 0 && i < this.ListView.Items.Count) {
                TReFileInfo ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                IsEnabled = (Elrevia.Vcl.Units.SysUtils.DirectoryExists(this.GetNetworkPath()) && (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(this.GetNetworkPath(), ReFileInfo.FilePath) || AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInLocalPath(ReFileInfo.FilePath)));
            }
            ((Elrevia.Vcl.TAction)Sender).Enabled = IsEnabled;
        }

        /// <summary>
        /// Keeps the Open button in step with the selection.
        /// </summary>
        public void ListViewClick(object Sender) {
            this.UpdateButtonStatus();
        }

        /// <summary>
        /// Refreshes the check-out flags, read-only flag and state icon of every row after a
        /// check-out action. Rows whose file no longer exists on disk are dropped.
        /// </summary>
        public void UpdateUiStateOfFile(string FilePath) {
            int i;
            TReFileInfo ReFileInfo;
            string NetworkPath;
            string LocalFilePath = "";
            // The loop runs backwards so that deleting row i does not shift the rows still to be
            // visited.
            for (i = this.ListView.Items.Count - 1; i >= 0; i += -1) {
                ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                // A checked-in file may have been moved or removed, so rows are checked against
                // the disk.
                if (Elrevia.Vcl.Units.SysUtils.FileExists(ReFileInfo.FilePath)) {
                    NetworkPath = this.GetNetworkPath();
                    if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(NetworkPath, ReFileInfo.FilePath)) {
                        AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.GetLocalFilePathFromNetworkFilePath(NetworkPath, ReFileInfo.FilePath, ref LocalFilePath);
                        ReFileInfo.CheckedOutFileExists = Elrevia.Vcl.Units.SysUtils.FileExists(LocalFilePath);
                    } else {
                        ReFileInfo.CheckedOutFileExists = false;
                    }
                    // The read-only attribute is read again because check-out and check-in can
                    // change it, and it decides the state icon.
                    ReFileInfo.ReadOnly = (Elrevia.Vcl.Units.SysUtils.FileGetAttr(ReFileInfo.FilePath) & Elrevia.Vcl.Units.SysUtils.faReadOnly) != 0;
                    this.ListView.Items[i].StateIndex = this.GetFileState(ReFileInfo);
                } else {
                    this.FFileInfoList.Remove(this.ListView.Items[i].Data as TReFileInfo);
                    this.ListView.Items.Delete(i);
                }
            }
        }
    
        /// <summary>
        /// When the dialog is closing with OK, this vetoes the close if the manager is working only
        /// with local files and the selected file is outside the local folder.
        /// </summary>
        public void FormCloseQuery(object Sender, ref bool CanClose) {
            int i;
            if (this.ModalResult == Elrevia.Vcl.TModalResult.mrOk) {
                i = this.ListView.ItemIndex;
                if (i >= 0 && i < this.ListView.Items.Count) {
                    TReFileInfo ReFileInfo = this.ListView.Items[i].Data as TReFileInfo;
                    if (AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.State == SimpleCheckoutTypesUnit.TSimpleCheckoutState.scsLocalFilesFound && !AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInLocalPath(ReFileInfo.FilePath)) {
                        // The message only informs the user; its answer is ignored, and the close
                        // is always vetoed.
                        CYVEVIAMessagesUnit.TMEPMessages.AskMsg(100000, "Du arbejder lokalt med udtjekkede filer og så kan du ikke åbne filer uden for mappen \"TORRORIX lokala filer\" på skrivbordet.", CYVEVIAMessagesUnit.TAskMsgBtn.abAny);
                        CanClose = false;
                    }
                }
            }
        }

        public void FolderEditExit(object Sender) {
        }

        /// <summary>
        /// Clears the edit box's Modified flag each time the folder box gets focus.
        /// </summary>
        public void FolderEditEnter(object Sender) {
            this.FolderEdit.Modified = false;
        }

        /// <summary>
        /// Printing is enabled only while a row is selected.
        /// </summary>
        public void PrintActionUpdate(object Sender) {
            this.PrintAction.Enabled = !(this.ListView.ItemIndex == -1);
        }

        /// <summary>
        /// Hides the check-out controls and the state icons when simple check-out is not in use.
        /// </summary>
        internal void CheckUseOfSimpleCheckOut() {
            if (!AuditAppUnit.Units.AuditAppUnit.AuditApp.GetUseSimpleCheckOut()) {
                this.ShowCheckedOutFilesCheckBox.Visible = false;
                this.HandleCheckOutBitBtn.Visible = false;
                this.ListView.StateImages = null;
            }
        }

        /// <summary>
        /// Network save path used by all the check-out, check-in and undo checks.
        /// </summary>
        internal string GetNetworkPath() {
            return RePaths.Units.RePaths.GetSavePath(true, true);
        }

        internal void WriteShowRecursive(bool IsOn) {
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteBool(cFileListSection, cShowRecursive, IsOn, false);
        }

        /// <summary>
        /// The recursive option defaults to off when nothing has been stored.
        /// </summary>
        internal bool ReadShowRecursive() {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(cFileListSection, cShowRecursive, false, false);
        }

        /// <summary>
        /// Fills the filter combo box with one name per filter, in filter order, so that combo
        /// index equals filter index.
        /// </summary>
        internal void FillFilterList() {
            int i;
            this.FileFilterCheckBox.Clear();
            i = 0;
            while (i < this.FFilterList.FilterCount) {
                this.FileFilterCheckBox.Items.Add(this.FFilterList.get_FilterNames(i));
                ++i;
            }
        }

        /// <summary>
        /// Puts the check-out folder or the save path into the folder box, as the checkbox selects;
        /// with UpdatePath false it leaves the box untouched.
        /// </summary>
        internal void UpdateFolder(bool UpdatePath) {
            if (this.ShowCheckedOutFilesCheckBox.Checked) {
                if (UpdatePath) {
                    this.FolderEdit.Text = AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.GetCheckoutFolder(true);
                }
            } else {
                if (UpdatePath) {
                    this.FolderEdit.Text = RePaths.Units.RePaths.GetSavePath(true, false);
                }
            }
        }

        /// <summary>
        /// Rescans the folder and rebuilds the list. Rows are cleared before the info list they
        /// point to, and the finally block always restores the cursor, hides the panel and ends the
        /// list update, even if the scan throws.
        /// </summary>
        internal void UpdateFileList() {
            this.UpdateMsgPanel.Visible = true;
            this.ListView.Items.Clear();
            this.FFileInfoList.Clear();
            this.FDirCounter = 0;
            this.FFileCounter = 0;
            this.FTerminateListing = false;
            this.FListingFilesActive = true;
            this.ListView.Items.BeginUpdate();
            Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.TCursor.crHourglass;
            try {
                if (this.RecursiveCheckBox.Checked) {
                    Elrevia.Vcl.TStringList FolderList;
                    FolderList = new Elrevia.Vcl.TStringList();
                    try {
                        // GetDirs collects the start folder and its subfolders into FolderList; a
                        // false result means the scan was cancelled.
                        this.FTerminateListing = !(TFileInfo.GetDirs(TFileInfo.TLocType.ltCaller, Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(this.FolderEdit.Text), FolderList, ref this.FDirCounter, new TOnItemScand(this.FileScandEvent), new TOnCheckAbort(this.CheckAbortEvent)));
                        if (!this.FTerminateListing) {
                            for (int FolderIndex = 0; FolderIndex <= FolderList.Count - 1; FolderIndex++) {
                                if (!this.FTerminateListing) {
                                    // Each folder is scanned once for each mask of the active
                                    // filter, and the flag is checked before every call so that a
                                    // cancel stops further scans.
                                    for (int MaskIndex = 0; MaskIndex <= this.FFilterList.ActiveFilterMaskCount - 1; MaskIndex++) {
                                        if (this.FTerminateListing == false) {
                                            this.FTerminateListing = !(TFileInfo.ScanFilesInDir(TFileInfo.TLocType.ltCaller, FolderList.get_Strings(FolderIndex), this.FFilterList[MaskIndex], this.FFileInfoList, ref this.FFileCounter, new TOnItemScand(this.FileScandEvent), new TOnCheckAbort(this.CheckAbortEvent), new TOnInsertFileInfo(this.InsertFileInfoEvent)));
                                        }
                                    }
                                }
                            }
                        }
                    } finally {
                        FolderList.Free();
                    }
                } else {
                    // Without recursion only the folder in the box is scanned, once per mask.
                    for (int MaskIndex = 0; MaskIndex <= this.FFilterList.ActiveFilterMaskCount - 1; MaskIndex++) {
                        if (!(this.FTerminateListing)) {
                            this.FTerminateListing = !(TFileInfo.ScanFilesInDir(TFileInfo.TLocType.ltCaller, Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(this.FolderEdit.Text), this.FFilterList[MaskIndex], this.FFileInfoList, ref this.FFileCounter, new TOnItemScand(this.FileScandEvent), new TOnCheckAbort(this.CheckAbortEvent), new TOnInsertFileInfo(this.InsertFileInfoEvent)));
                        }
                    }
                }
                // Local check-out copies are looked for only when network and local files are both
                // found and the normal folder is shown.
                if ((AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.State == SimpleCheckoutTypesUnit.TSimpleCheckoutState.scsNetworkAndLocalFilesFound && !this.ShowCheckedOutFilesCheckBox.Checked)) {
                    this.UpdateCheckedOutFileExists(this.FFileInfoList);
                }
                this.GenerateListViewItems(this.FFileInfoList);
            } finally {
                this.FListingFilesActive = false;
                this.ListView.Items.EndUpdate();
                Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.TCursor.crDefault;
                this.UpdateMsgPanel.Visible = false;
                this.UpdateButtonStatus();
            }
        }

        /// <summary>
        /// Maps a file to a state icon index: 3 for the file in use, 0 for read-only with a
        /// checked-out copy, 1 for read-only without one, 2 for writable.
        /// </summary>
        internal int GetFileState(TReFileInfo ReFileInfo) {
            if (ReFileInfo.InUse) {
                return 3;
            } else {
                if (ReFileInfo.ReadOnly) {
                    if (ReFileInfo.CheckedOutFileExists) {
                        return 0;
                    } else {
                        return 1;
                    }
                } else {
                    return 2;
                }
            }
        }

        /// <summary>
        /// Resets CheckedOutFileExists on every entry, then sets it for files under the network
        /// path whose local counterpart exists on disk.
        /// </summary>
        internal void UpdateCheckedOutFileExists(SortedObjectListUnit.TSortedObjectList FileInfoList) {
            TReFileInfo ReFileInfo;
            int i;
            string NetworkPath;
            string LocalFilePath = "";
            NetworkPath = this.GetNetworkPath();
            for (i = 0; i <= FileInfoList.Count - 1; ++i) {
                ReFileInfo = (TReFileInfo)FileInfoList.get_Items(i);
                ReFileInfo.CheckedOutFileExists = false;
                if ((AuditAppUnit.Units.AuditAppUnit.AuditApp != null && AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager != null && AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.FileInNetworkPath(NetworkPath, ReFileInfo.FilePath))) {
                    AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.GetLocalFilePathFromNetworkFilePath(NetworkPath, ReFileInfo.FilePath, ref LocalFilePath);
                    ReFileInfo.CheckedOutFileExists = Elrevia.Vcl.Units.SysUtils.FileExists(LocalFilePath);
                }
            }
        }

        /// <summary>
        /// Fills a row from an entry: caption from the description, then sub-items for file name,
        /// folder and date, and Data pointing back to the entry.
        /// </summary>
        internal void UpdateListItemFromFileInfo(Elrevia.Vcl.TListItem ListItem, TReFileInfo ReFileInfo) {
            ListItem.StateIndex = this.GetFileState(ReFileInfo);
            ListItem.Caption = ReFileInfo.Description;
            ListItem.SubItems.Add(ReFileInfo.FileName);
            ListItem.SubItems.Add(ReFileInfo.Path);
            // If the timestamp cannot be formatted as a date, a fixed text is shown instead, so
            // one bad date does not stop the listing.
            try {
                ListItem.SubItems.Add(Elrevia.Vcl.Units.SysUtils.DateToStr(ReFileInfo.TimeStamp));
            } catch (Exception) {
                ListItem.SubItems.Add("Datumfel");
            }
            ListItem.Data = ReFileInfo;
        }

        /// <summary>
        /// Adds a row for each entry that was readable or is read-only, keeping the sort order of
        /// the list, so unreadable writable files stay in the info list without a row.
        /// </summary>
        internal void GenerateListViewItems(SortedObjectListUnit.TSortedObjectList FileInfoList) {
            int i;
            TReFileInfo ReFileInfo;
            int LastIndex;
            i = 0;
            LastIndex = FileInfoList.Count - 1;
            while (i <= LastIndex) {
                ReFileInfo = (TReFileInfo)FileInfoList.get_Items(i);
                if (ReFileInfo.OkToRead || ReFileInfo.ReadOnly) {
                    Elrevia.Vcl.TListItem ListItem = this.ListView.Items.Add();
                    this.UpdateListItemFromFileInfo(ListItem, ReFileInfo);
                }
                ++i;
            }
        }

        /// <summary>
        /// Ignores its arguments and shows the shared counters; the file count appears only once at
        /// least one file has been found.
        /// </summary>
        internal void FileScandEvent(bool IsDir, int Counter) {
            if (this.FFileCounter > 0) {
                this.UpdateMsgPanel.Caption = Elrevia.Vcl.Units.SysUtils.Format("Fundet %0:d bibliotek og %1:d filer.", new object[] { this.FDirCounter, this.FFileCounter });
                // Repaint draws the panel right away, because the scan keeps the message loop busy
                // between abort checks.
                this.UpdateMsgPanel.Repaint();
            } else {
                this.UpdateMsgPanel.Caption = Elrevia.Vcl.Units.SysUtils.Format("Fundet %0:d bibliotek", new object[] { this.FDirCounter });
                this.UpdateMsgPanel.Repaint();
            }
        }

        /// <summary>
        /// Pumps pending messages so that the cancel button can be clicked, then tells the scanner
        /// whether to stop.
        /// </summary>
        internal bool CheckAbortEvent() {
            Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
            return this.FTerminateListing;
        }

        /// <summary>
        /// Creates the entry for each file the scanner finds and reads its metadata to decide its
        /// description, readability, check-out and in-use flags.
        /// </summary>
        internal TFileInfo InsertFileInfoEvent(string Path, Elrevia.Vcl.TSearchRec SearchRec) {
            TReFileInfo Instance;
            StorageTypes.TStorageMetaData MetaData;
            StorageTypes.TArchiveStatus Status;
            TReFileInfo ReFileInfo;
            ReFileInfo = new TReFileInfo(Path, SearchRec.Name, (SearchRec.Attr & Elrevia.Vcl.Units.SysUtils.faReadOnly) != 0, Elrevia.Vcl.Units.SysUtils.FileDateToDateTime(SearchRec.Time));
            Instance = ReFileInfo;
            // OkToRead starts out false, so a file that cannot be opened stays hidden unless it is
            // read-only.
            ReFileInfo.OkToRead = false;
            Status = StorageTypes.TArchiveStatus.asOk;
            if (Elrevia.Vcl.Units.SysUtils.FileExists(ReFileInfo.FilePath)) {
                MetaData = new StorageTypes.TStorageMetaData();
                try {
                    try {
                        // If GetFileMetaData throws, Status keeps its initial asOk, so only a
                        // returned status can mark the file as in use below.
                        Status = StorageManagerUnit.TStorageManager.GetFileMetaData(ReFileInfo.FilePath, MetaData, new AuditAppUnit.TAuditMetaDataUtils(null, false));
                        ReFileInfo.Description = MetaData.Description;
                        ReFileInfo.OkToRead = (Status == StorageTypes.TArchiveStatus.asOk);
                    } catch (AuditExceptionUnit.EStorageCheckedOut) {
                        ReFileInfo.Description = MetaData.Description;
                        ReFileInfo.CheckedOut = true;
                        ReFileInfo.OkToRead = true;
                    } catch (AuditExceptionUnit.EStorageWrongPassword) {
                        ReFileInfo.Description = "* Password-beskyttet *";
                        ReFileInfo.OkToRead = true;
                    } catch (AuditExceptionUnit.EStorageTooNewVersion) {
                        ReFileInfo.OkToRead = false;
                        ReFileInfo.AddLog(Elrevia.Vcl.Units.SysUtils.Format("\"%0:s\" - Revisionfilen (.wka) du gemt i en senere version af programmet. Opdater til seneste version af programmet for at kunne åbne revisionsfilen.", new object[] { Elrevia.Vcl.Units.SysUtils.ExtractFileName(ReFileInfo.FilePath) }));
                    } catch (AuditExceptionUnit.EStorageOldVersion) {
                        ReFileInfo.OkToRead = false;
                        ReFileInfo.AddLog(Elrevia.Vcl.Units.SysUtils.Format("\"%0:s\" - Revisionsfilen er gemt i en tidligere version af programmet som ikke kan konverteres. Filen skal senest have været gemt i 2011.3 versionen for at kunne åbnes i programmet", new object[] { Elrevia.Vcl.Units.SysUtils.ExtractFileName(ReFileInfo.FilePath) }));
                    } catch (Exception E) {
                        ReFileInfo.OkToRead = false;
                        ReFileInfo.AddLog(Elrevia.Vcl.Units.SysUtils.ExtractFileName(ReFileInfo.FilePath) + " - " + E.Message);
                    }
                    // A returned status from asOffline up to, but not including, asTooNewVersion
                    // marks the file currently in use, gives it a fixed description and keeps it
                    // visible.
                    if (Status >= StorageTypes.TArchiveStatus.asOffline && Status < StorageTypes.TArchiveStatus.asTooNewVersion) {
                        ReFileInfo.InUse = true;
                        ReFileInfo.Description = "Aktuel revisionsfil";
                        ReFileInfo.OkToRead = true;
                    }
                } finally {
                    MetaData.Free();
                }
            }
            return Instance;
        }

        /// <summary>
        /// Orders entries by folder, then description, then file name, all ordinal. Entries with
        /// the same FilePath compare as 0 and count as duplicates. Example: same folder,
        /// descriptions "A" and "B" give -1; same folder and description with file names "x.wka"
        /// and "y.wka" give -1.
        /// </summary>
        internal int SortFileInfo(object Obj1, object Obj2) {
            TReFileInfo ReFileInfo1;
            TReFileInfo ReFileInfo2;
            ReFileInfo1 = (TReFileInfo)Obj1;
            ReFileInfo2 = (TReFileInfo)Obj2;
            if (string.CompareOrdinal(ReFileInfo1.FilePath, ReFileInfo2.FilePath) == 0) {
                return 0;
            } else {
                if (string.CompareOrdinal(ReFileInfo1.Path, ReFileInfo2.Path) == 0) {
                    if (string.CompareOrdinal(ReFileInfo1.Description, ReFileInfo2.Description) < 0) {
                        return -1;
                    } else {
                        if (string.CompareOrdinal(ReFileInfo1.Description, ReFileInfo2.Description) > 0) {
                            return 1;
                        } else {
                            if (string.CompareOrdinal(ReFileInfo1.FileName, ReFileInfo2.FileName) < 0) {
                                return -1;
                            } else {
                                if (string.CompareOrdinal(ReFileInfo1.FileName, ReFileInfo2.FileName) > 0) {
                                    return 1;
                                } else {
                                    return 0;
                                }
                            }
                        }
                    }
                } else {
                    // Different folders are ordered by folder alone, before description or name
                    // are looked at.
                    if (string.CompareOrdinal(ReFileInfo1.Path, ReFileInfo2.Path) < 0) {
                        return -1;
                    } else {
                        return 1;
                    }
                }
            }
        }

        /// <summary>
        /// Open is enabled only while a row is selected.
        /// </summary>
        internal void UpdateButtonStatus() {
            this.OpenFileButton.Enabled = !(this.ListView.ItemIndex == -1);
        }

        /// <summary>
        /// Shows the dialog modally and returns true with the selected row's folder and file name
        /// only when it closed with result 1 and a valid row was selected; otherwise both outputs
        /// stay empty.
        /// </summary>
        public static bool ExecuteDlg(out string Path, out string FileName) {
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{718AB099-1140-420F-8633-596AB0F3CE7D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TFileListForm.ExecuteDlg START [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
            TFileListForm FileListForm;
            int i;
            bool FileSelected;
            FileSelected = false;
            Path = "";
            FileName = "";
            FileListForm = new TFileListForm(null);
            try {
                // The application flag is set for as long as the dialog is open and is cleared in
                // the finally block, whatever happens.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.OnCreatingFilelist = true;
                if (FileListForm.ShowModal() == 1) {
                    i = FileListForm.ListView.ItemIndex;
                    if (i >= 0 && i < FileListForm.ListView.Items.Count) {
                        TReFileInfo ReFileInfo = FileListForm.ListView.Items[i].Data as TReFileInfo;
                        Path = ReFileInfo.Path;
                        FileName = ReFileInfo.FileName;
                        FileSelected = true;
                    }
                }
            } finally {
                AuditAppUnit.Units.AuditAppUnit.AuditApp.OnCreatingFilelist = false;
                FileListForm.Free();
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{EB811863-6958-412D-88C1-7F8A817FF87F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TFileListForm.ExecuteDlg END [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
            }
            return FileSelected;
        }

        /// <summary>
        /// Standard owner constructor used by ExecuteDlg.
        /// </summary>
        public TFileListForm(System.ComponentModel.Component AOwner)
            : base(AOwner) {
        }

        [Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
        public TFileListForm(System.ComponentModel.Component AOwner, 
                [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.TCustomForm.CustomFormCreateOption)0)] Elrevia.Vcl.TCustomForm.CustomFormCreateOption a)
            : base(AOwner, Dummy, a) {
        }

        /// <summary>
        /// Tells whether the currently selected row contains the upper-cased search text, using the
        /// same file name plus description text as FindActionExecute.
        /// </summary>
        private bool SelectedItemMatches(string SearchStr) {
            TReFileInfo ReFileInfo;
            string ChkStr;
            bool Matches = false;
            if (this.ListView.Selected != null) {
                ReFileInfo = this.ListView.Items[this.ListView.Selected.Index].Data as TReFileInfo;
                ChkStr = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(ReFileInfo.FileName + ReFileInfo.Description);
                if (Elrevia.Delphi.Units.System.Pos(SearchStr, ChkStr) > 0) {
                    Matches = true;
                }
            }
            return Matches;
        }
    }
}
