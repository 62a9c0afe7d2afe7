/*
 * Lets the user pick a workpaper template archive from a combo box, tick which of its documents to
 * take, and writes that choice into a TTemplateGuideRec. Init runs first. It records the template
 * already in storage in the FOld fields, fills the combo from the item list, preselects either
 * that template or a country default, and lists its documents. Combo index i stands for
 * FTemplateArchives.Items[i], and check-list row i stands for Metadata.FileList[i] of the selected
 * archive, so every handler relies on both lists being filled in the same order. Selection changes
 * reload the rows through UpdateDocumentsInArchive, which also refreshes the FActive fields, and
 * UpdateTemplate reads the final state back.
 */
namespace TemplateFileListFrameUnit
{
    using AuditStorageUnit;
    using AuditWpRoutinesUnit;
    using AuditWpTemplateArchiveUnit;
    using AuditWpTemplateFunctionsUnit;
    using BaseAppStorageUnit;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using CYVEVIAModelManagerUnit;
    using MvAuditStepModelsUnit;
    using ReSimpleTypesUnit;
    using SortedObjectListUnit;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using TemplateGuideTypeUnit;
    using VersionUnit;
    using WpFileUnit;
    using WpSelectionListUnit;

    [TUnitName("TemplateFileListFrameUnit")]
    public partial class TTemplateFileList_Frame : Elrevia.Vcl.TFrame
    {
        /// <summary>
        /// Set to true at the end of the first Init; the current-template caption is written only
        /// while this is still false.
        /// </summary>
        internal bool FInitOnce;
        public Elrevia.Vcl.TPanel Panel1;
        public Elrevia.Vcl.TCheckBox LeaveTemplate_CheckBox;
        public Elrevia.Vcl.TComboBox TemplateArchivesComboBox;
        public Elrevia.Vcl.TCheckListBox FilesInArchiveCheckListBox;
        public Elrevia.Vcl.TGridPanel GridPanel;
        public Elrevia.Vcl.TButton SelectNoneButton;
        public Elrevia.Vcl.TButton SelectAllButton;
        public Elrevia.Vcl.TShape Shape1;
        public Elrevia.Vcl.TLabel CurrentTemplateLabel;
        public Elrevia.Vcl.TLabel Label1;
        public Elrevia.Vcl.TLabel Label2;
        internal TBaseAppStorageUnit FAppStorageUnit;
        internal TTemplateGuideRec FTemplateGuideRec;
        internal TSortedObjectList FTemplateArchives;
        /// <summary>
        /// File path of the archive last chosen. While empty, Init still performs its first-time
        /// discovery and preselection. TemplateArchivesComboBoxClick also compares against it to
        /// ignore re-selecting the same archive.
        /// </summary>
        internal string FLastActiveTemplateArchive;
        /// <summary>
        /// Snapshot of the template already present in storage, filled by WpTemplateExist only
        /// while FLastActiveTemplateArchive is empty. FOldExists then decides whether the
        /// leave-template checkbox is enabled and which preselection path Init takes.
        /// </summary>
        internal TBuildVersion FOldWpVersion;
        internal TTemplateType FOldTemplateType;
        internal string FOldWpMallName;
        internal string FOldWpFilePath;
        internal bool FOldExists;
        /// <summary>
        /// Version and type read from the metadata of the archive whose documents are listed; set
        /// to −1 parts and ttNoType when nothing is selected.
        /// </summary>
        internal TBuildVersion FActiveWpVersion;
        internal TTemplateType FActiveTemplateType;

        /// <summary>
        /// Ticking the box switches the selection back to the stored template's path, reloads its
        /// document rows and unticks them all. Unticking leaves the current selection alone. Either
        /// way the selection controls end up enabled.
        /// </summary>
        public void LeaveTemplate_CheckBoxClick(object Sender)
        {
            if ((Sender as Elrevia.Vcl.TCheckBox).Checked)
            {
                this.FLastActiveTemplateArchive = this.FOldWpFilePath;
                this.ActivateTemplate(this.FLastActiveTemplateArchive);
                this.UpdateDocumentsInArchive();
                this.SetAllFiles(false);
            }
            this.SelectNoneButton.Enabled = true;
            this.SelectAllButton.Enabled = true;
            this.FilesInArchiveCheckListBox.Enabled = true;
            this.TemplateArchivesComboBox.Enabled = true;
        }

        /// <summary>
        /// Requires a selected combo item. Picking the archive that is already active, matched by
        /// path case-insensitively, does nothing, so the user's ticks survive. Picking a different
        /// archive replaces the rows and ticks every one.
        /// </summary>
        public void TemplateArchivesComboBoxClick(object Sender)
        {
            string fileName = (this.FTemplateArchives.Items[this.TemplateArchivesComboBox.ItemIndex] as TWpTemplateItem).FileName;
            if (!Elrevia.Vcl.Units.SysUtils.SameText(fileName, this.FLastActiveTemplateArchive))
            {
                this.FLastActiveTemplateArchive = fileName;
                this.LeaveTemplate_CheckBox.Enabled = this.FOldExists;
                this.UpdateDocumentsInArchive();
                this.SelectNoneButton.Enabled = true;
                this.SelectAllButton.Enabled = true;
                if (this.FOldExists)
                {
                    this.SetAllFiles(true);
                }
                else
                {
                    this.SetAllFiles(true);
                }
            }
        }

        public void SelectAllButtonClick(object Sender)
        {
            this.SetAllFiles(true);
        }

        public void SelectNoneButtonClick(object Sender)
        {
            this.SetAllFiles(false);
        }

        /// <summary>
        /// Rebuilds the combo from the given list in list order, adding one MallName per item. It
        /// stores the list so later handlers can map a combo index back to its item. An empty list
        /// leaves the combo empty.
        /// </summary>
        internal void UpdateTemplateArchives(TSortedObjectList TemplateArchives)
        {
            this.TemplateArchivesComboBox.Clear();
            this.FTemplateArchives = TemplateArchives;
            int num = 0;
            // This loop and the ones below compute the last index, skip the body when it is below
            // zero (an empty list), then raise it to an exclusive bound. With Count 3 the body
            // runs for 0, 1 and 2.
            int num2 = this.FTemplateArchives.Count - 1;
            int num3 = num;
            if (num2 >= num3)
            {
                num2++;
                do
                {
                    this.TemplateArchivesComboBox.Items.Add((this.FTemplateArchives.Items[num3] as TWpTemplateItem).MallName);
                    num3++;
                }
                while (num3 != num2);
            }
        }

        /// <summary>
        /// Lists the documents of the selected archive by loading its metadata from the item's file
        /// path. Rows are added in FileList order, which UpdateTemplate depends on. The archive
        /// object is freed in finally even when loading throws; in that case the FActive fields
        /// keep their previous values and the exception propagates.
        /// </summary>
        internal void UpdateDocumentsInArchive()
        {
            this.FilesInArchiveCheckListBox.Clear();
            int itemIndex = this.TemplateArchivesComboBox.ItemIndex;
            if (itemIndex >= 0)
            {
                TWpTemplateItem item = this.FTemplateArchives.Items[itemIndex] as TWpTemplateItem;
                TWpTemplateArchive archive = new TWpTemplateArchive();
                try
                {
                    archive.LoadMetadata(item.FileName);
                    int num = 0;
                    int num3 = archive.Metadata.FileList.Count - 1;
                    int index = num;
                    if (num3 >= index)
                    {
                        num3++;
                        do
                        {
                            TWpFile file = archive.Metadata.FileList[index];
                            this.FilesInArchiveCheckListBox.Items.Add(file.TemplateName);
                            index++;
                        }
                        while (index != num3);
                    }
                    this.FActiveWpVersion = archive.Metadata.Version;
                    this.FActiveTemplateType = archive.Metadata.TemplateType;
                }
                finally
                {
                    archive.Free();
                }
            }
            else
            {
                // No selection, so the active version and type are marked as unknown.
                this.FActiveWpVersion.Init(-1, -1, -1, -1);
                this.FActiveTemplateType = TTemplateType.ttNoType;
            }
        }

        /// <summary>
        /// Ticks or unticks every row; does nothing on an empty list.
        /// </summary>
        internal void SetAllFiles(bool OnOff)
        {
            int num = 0;
            int num2 = this.FilesInArchiveCheckListBox.Count - 1;
            int index = num;
            if (num2 >= index)
            {
                num2++;
                do
                {
                    if (OnOff)
                    {
                        this.FilesInArchiveCheckListBox.set_State(index, Elrevia.Vcl.TCheckBoxState.cbChecked);
                    }
                    else
                    {
                        this.FilesInArchiveCheckListBox.set_State(index, Elrevia.Vcl.TCheckBoxState.cbUnchecked);
                    }
                    index++;
                }
                while (index != num2);
            }
        }

        /// <summary>
        /// Selects the first archive whose file path matches case-insensitively and returns true;
        /// otherwise it returns false and leaves the selection unchanged. It only moves the combo
        /// index, so callers reload the document rows themselves.
        /// </summary>
        internal bool ActivateTemplate(string TemplateArchive)
        {
            int num;
            TWpTemplateItem item;
            bool flag = false;
            int num2 = 0;
            num = this.FTemplateArchives.Count - 1;
            num2 = 0;
            if (num >= num2)
            {
                num++;
                do
                {
                    item = this.FTemplateArchives.Items[num2] as TWpTemplateItem;
                    if (Elrevia.Vcl.Units.SysUtils.SameText(item.FileName, TemplateArchive))
                    {
                        this.TemplateArchivesComboBox.ItemIndex = num2;
                        flag = true;
                        break;
                    }
                    num2++;
                }
                while (num2 != num);
            }
            return flag;
        }

        /// <summary>
        /// Same search as ActivateTemplate but matched on MallName, first match in list order. Init
        /// uses it as a fallback when the stored template's path is not in the list.
        /// </summary>
        internal bool ActiveteTempleteByMallName(string MallName)
        {
            int num;
            TWpTemplateItem item;
            bool flag = false;
            int num2 = 0;
            num = this.FTemplateArchives.Count - 1;
            num2 = 0;
            if (num >= num2)
            {
                num++;
                do
                {
                    item = this.FTemplateArchives.Items[num2] as TWpTemplateItem;
                    if (Elrevia.Vcl.Units.SysUtils.SameText(item.MallName, MallName))
                    {
                        this.TemplateArchivesComboBox.ItemIndex = num2;
                        flag = true;
                        break;
                    }
                    num2++;
                }
                while (num2 != num);
            }
            return flag;
        }

        public TTemplateFileList_Frame(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // An empty FLastActiveTemplateArchive makes the first Init perform full setup.
            this.FInitOnce = false;
            this.FLastActiveTemplateArchive = "";
            // Above 96 pixels per inch, the label, checkbox, shape, combo, grid panel and check
            // list are restacked from top to bottom. Each offset is proportional to PixelsPerInch,
            // and each position depends on the ones computed before it, so the order of these
            // lines matters. The checkbox height is scaled by PixelsPerInch/96, so 20 at 144 DPI
            // becomes 30.
            if (Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch > 0x60)
            {
                this.CurrentTemplateLabel.Left = (int) ((this.Label2.Left + this.Label2.Width) + Convert.ToInt64((double) (0.052083333333333336 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.LeaveTemplate_CheckBox.Top = (int) ((this.Label2.Top + this.Label2.Height) + Convert.ToInt64((double) (0.0625 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.LeaveTemplate_CheckBox.Height = Convert.ToInt32((double) ((((double) ((double) this.LeaveTemplate_CheckBox.Height)) / 96.0) * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch));
                this.Shape1.Height = (int) ((this.Label2.Height + this.LeaveTemplate_CheckBox.Height) + Convert.ToInt64((double) (0.10416666666666667 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.Label1.Top = (int) ((this.Shape1.Top + this.Shape1.Height) + Convert.ToInt64((double) (0.052083333333333336 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.TemplateArchivesComboBox.Top = (int) ((this.Label1.Top + this.Label1.Height) + Convert.ToInt64((double) (0.052083333333333336 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.GridPanel.Top = (int) ((this.TemplateArchivesComboBox.Top + this.TemplateArchivesComboBox.Height) + Convert.ToInt64((double) (0.052083333333333336 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
                this.FilesInArchiveCheckListBox.ItemHeight = (int) Convert.ToInt64((double) (0.13541666666666666 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch));
                // The check list shrinks by about the distance its top moves down on the next
                // line, which keeps its bottom edge near where it was. This uses the old Top, so
                // it has to come before Top is reassigned.
                this.FilesInArchiveCheckListBox.Height = (int) (this.FilesInArchiveCheckListBox.Height - (((this.GridPanel.Top + this.GridPanel.Height) + Convert.ToInt64((double) (0.0625 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch))) - this.FilesInArchiveCheckListBox.Top));
                this.FilesInArchiveCheckListBox.Top = (int) ((this.GridPanel.Top + this.GridPanel.Height) + Convert.ToInt64((double) (0.052083333333333336 * Elrevia.Vcl.Units.Forms.Screen.PixelsPerInch)));
            }
        }

        /// <summary>
        /// Keeps the storage unit and the guide record. The discovery and preselection block runs
        /// only while FLastActiveTemplateArchive is empty. Calls after the first, or calls made
        /// after the property was set to a non-empty value, therefore keep the current choice.
        /// </summary>
        public void Init(TBaseAppStorageUnit AppStorageUnit, string aPathToTemplates, TSortedObjectList _WpColl, ref TTemplateGuideRec TemplateGuideRec)
        {
            this.FAppStorageUnit = AppStorageUnit;
            this.FTemplateGuideRec = TemplateGuideRec;
            bool flag = false;
            if (string.IsNullOrEmpty(this.FLastActiveTemplateArchive))
            {
                // Fills the FOld snapshot from storage, with the out parameters written directly
                // into the fields.
                this.FOldExists = TWpRoutines.WpTemplateExist(this.FAppStorageUnit, out this.FOldWpVersion, out this.FOldTemplateType, out this.FOldWpMallName, out this.FOldWpFilePath);
            }
            if (!this.FInitOnce)
            {
                if (this.FOldExists)
                {
                    this.CurrentTemplateLabel.Caption = this.FOldWpMallName;
                }
                else
                {
                    this.CurrentTemplateLabel.Caption = "Ingen skabelon indlæst";
                }
            }
            this.LeaveTemplate_CheckBox.Enabled = this.FOldExists;
            if (string.IsNullOrEmpty(this.FLastActiveTemplateArchive))
            {
                string templateArchive = "";
                this.UpdateTemplateArchives(_WpColl);
                this.LeaveTemplate_CheckBox.Checked = this.FTemplateGuideRec.LeaveWpTemplate;
                if (this.FOldExists)
                {
                    this.FLastActiveTemplateArchive = this.FOldWpFilePath;
                    // Preselects the stored template by path, then by mall name. If both fail,
                    // ActivateTemplate with an empty path selects only an item whose FileName is
                    // itself empty.
                    if (!this.ActivateTemplate(this.FLastActiveTemplateArchive) && !this.ActiveteTempleteByMallName(this.FOldWpMallName))
                    {
                        this.ActivateTemplate(templateArchive);
                    }
                    this.UpdateDocumentsInArchive();
                    // The stored template's rows start unticked.
                    this.SetAllFiles(false);
                    int num2 = 0;
                    // flag becomes true only when the template is not being left and the listed
                    // archive has the same type and an equal version as the stored one.
                    if ((!this.LeaveTemplate_CheckBox.Checked && (this.FActiveTemplateType == this.FOldTemplateType)) && this.FActiveWpVersion.Equal(this.FOldWpVersion))
                    {
                        num2 = 1;
                    }
                    flag = num2 != 0;
                }
                else
                {
                    TTemplateType ttNoType;
                    // No stored template, so the country-specific settings are asked for a default
                    // archive. If one is returned it is preselected with all rows ticked.
                    // Otherwise the combo keeps no selection and the list stays empty.
                    if ((this.FAppStorageUnit as TAuditStorageUnit).CountrySpecific.GetDefaultWpTemplateArchive(out templateArchive, out ttNoType))
                    {
                        this.FLastActiveTemplateArchive = templateArchive;
                        this.ActivateTemplate(this.FLastActiveTemplateArchive);
                        this.UpdateDocumentsInArchive();
                        this.SetAllFiles(true);
                    }
                }
            }
            this.FilesInArchiveCheckListBox.Enabled = this.FOldExists & flag;
            this.SelectNoneButton.Enabled = true;
            this.SelectAllButton.Enabled = true;
            this.FilesInArchiveCheckListBox.Enabled = true;
            this.TemplateArchivesComboBox.Enabled = true;
            base.ParentBackground = true;
            base.ParentColor = true;
            // Marks the caption as written so that later Init calls leave it alone.
            this.FInitOnce = true;
            this.CurrentTemplateLabel.Left = 100;
        }

        /// <summary>
        /// Keeps the existing selection when an audit step template is found and the selected combo
        /// text already contains FindText, or when FindText is empty. Otherwise it selects the
        /// first combo item whose text contains FindText, matched case-sensitively, and runs the
        /// click handler so the rows are reloaded and ticked. When no audit step template is found,
        /// the search always runs. An empty FindText never searches.
        /// </summary>
        public void ChooseTemplate(string FindText)
        {
            int num;
            bool flag;
            bool flag2 = false;
            if (TAuditStepHandler.FindAuditStepTemplate(this.FAppStorageUnit) == null)
            {
                flag2 = true;
            }
            else if (!string.IsNullOrEmpty(FindText) && (this.TemplateArchivesComboBox.ItemIndex > -1))
            {
                if (!Elrevia.Vcl.Units.StrUtils.AnsiContainsStr(this.TemplateArchivesComboBox.Items[this.TemplateArchivesComboBox.ItemIndex], FindText))
                {
                    flag2 = true;
                }
            }
            if (flag2)
            {
                num = 0;
                flag = false;
                while (!flag && (!string.IsNullOrEmpty(FindText) && (num < this.TemplateArchivesComboBox.Items.Count)))
                {
                    if (Elrevia.Vcl.Units.StrUtils.AnsiContainsStr(this.TemplateArchivesComboBox.Items[num], FindText))
                    {
                        this.TemplateArchivesComboBox.ItemIndex = num;
                        this.TemplateArchivesComboBoxClick(this.TemplateArchivesComboBox);
                        flag = true;
                    }
                    num++;
                }
            }
        }

        /// <summary>
        /// Always gives TemplateGuideRec a fresh DocSelect and the leave flag. Documents are
        /// collected only when the template is not being left and at least one of these holds: a
        /// stored template exists, the guide was called from new, there is at most one archive, or
        /// the model manager holds no models. Otherwise DocSelect stays empty.
        /// </summary>
        public void UpdateTemplate(ref TTemplateGuideRec TemplateGuideRec)
        {
            int num;
            int num2;
            TWpTemplateArchive archive;
            bool flag = true;
            TemplateGuideRec.DocSelect = new TWpSelectionList();
            TemplateGuideRec.LeaveWpTemplate = this.LeaveTemplate_CheckBox.Checked;
            if (!this.LeaveTemplate_CheckBox.Checked)
            {
                if ((this.FOldExists || TemplateGuideRec.CalledFromNew) || ((this.FTemplateArchives.Count <= 1) || (FAppStorageUnit as TAuditStorageUnit).DgdModelManager.ModelsCount == 0))
                {
                    archive = new TWpTemplateArchive();
                    try
                    {
                        // The metadata is loaded again because the rows hold only names; row i
                        // maps to FileList[i]. Each ticked row adds a Duplicate of its file, and
                        // any unticked row clears AllFiles. Example: three rows with two ticked
                        // give two entries and AllFiles false. With no rows, AllFiles stays true.
                        num2 = this.TemplateArchivesComboBox.ItemIndex;
                        if (num2 >= 0)
                        {
                            TWpTemplateItem item = this.FTemplateArchives.Items[num2] as TWpTemplateItem;
                            archive.LoadMetadata(item.FileName);
                            TemplateGuideRec.NewWpMallName = item.MallName;
                            TemplateGuideRec.NewWpFilePath = item.FileName;
                            int num3 = 0;
                            int num5 = this.FilesInArchiveCheckListBox.Items.Count - 1;
                            num = num3;
                            if (num5 >= num)
                            {
                                num5++;
                                do
                                {
                                    if (this.FilesInArchiveCheckListBox.get_State(num) == Elrevia.Vcl.TCheckBoxState.cbChecked)
                                    {
                                        TWpFile DocumentTemplate = archive.Metadata.FileList[num];
                                        if (num2 >= 0)
                                        {
                                            TemplateGuideRec.DocSelect.Add(DocumentTemplate.Duplicate());
                                        }
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                    num++;
                                }
                                while (num != num5);
                            }
                            TemplateGuideRec.DocSelect.AllFiles = flag;
                        }
                    }
                    finally
                    {
                        archive.Free();
                    }
                }
            }
        }

        public bool TemlateFileItems()
        {
            return (this.TemplateArchivesComboBox.Items.Count > -1);
        }

        /// <summary>
        /// Exposes the active-archive path. Setting it to a non-empty value before Init makes Init
        /// skip its discovery and preselection.
        /// </summary>
        [Browsable(false)]
        public string LastActiveTemplateArchive
        {
            get
            {
                return this.FLastActiveTemplateArchive;
            }
            set
            {
                this.FLastActiveTemplateArchive = value;
            }
        }
    }
}
