using AuditStepModelsUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateArchiveUnit;
using AuditWpTemplateAttributeUnit;
using AuditWpTemplateFunctionsUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using CompDataUnit;
using ConversionConstsUnit;
using DocumentGeneratorModelUnit;
using FinancialYearUnit;
using Cyvevia.System;
using Cyvevia.Web.TigerConnection;
using CYVEVIAMessagesUnit;
using CYVEVIAModelManagerUnit;
using CyveviaSystemTypes;
using ModifyedAuditReportHandlerUnit;
using MvAuditStepModelsUnit;
using MvCompanyDescriptionUnit;
using MvControlsDefinedTypesUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionModelUnit;
using MvRoutineDescriptionUnit;
using MvDocumentationGuideUnit;
using MvUtilsUnit;
using ReConvertAccountsUnit;
using ReSimpleTypesUnit;
using ReTypes;
using RiskFrameUnit;
using SortedObjectListUnit;
using System.Windows;
using System.Windows.Input;
using TemplatesUnit;
using TemplateManagerUnit;
using TemplateMetadataUnit;
using TemplateGuideTypeUnit;
using BasicFunctionsUnit;
using TigerConnectionUnit;
using TigerConnectionUnit.Tiger;
using tiCustomClientUnit;
using AuditReportDanDocumentUnit;
using VersionUnit;
using ViewUtils;
using WK.Analytics;
using System.IO;
using Elrevia.Vcl.Units;
using System.Xml;
using WeltaTix.Serviceplattform.Json.Baseclasses;
using WpSelectionListUnit;
using SharedSettingsUnit;
using TigerConnectionUnit.Units;
using static ConversionConstsUnit.VertokTools;
using MvModelUnit;
using WeltaTix.ViewModel;
using WeltaTix.Classes;
using System.Collections.ObjectModel;
using WeltaTix.Commands;
using System;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    /// <summary>
    /// Keeps all dialog state in private fields. The boolean properties raise NotifyChanged only
    /// when the value really changes, while the index properties store the value and notify on
    /// every set.
    /// </summary>
    internal class TemplateGuideWPFViewModel : ViewModelBase
    {

        #region private var
        /// <summary>
        /// These four fields are filled through the out parameters of TWpRoutines.WpTemplateExist
        /// with the version, template type, name and path of the Wp template already in the file.
        /// </summary>
        private TBuildVersion OldWpVersion;
        private TTemplateType OldTemplateType;
        private string OldWpTemplateName;
        private string OldWpFilePath;
        /// <summary>
        /// Version and template type of the archive last read into wpFileList by
        /// UpdateWPFileListFromTemplate. When no template is selected they are reset to -1 in every
        /// part and to the default type.
        /// </summary>
        private TBuildVersion ActiveWpVersion;
        private TTemplateType ActiveTemplateType;
        /// <summary>
        /// Shared state for the whole dialog: both views of the storage unit, how the dialog was
        /// opened, and the new chart, row manager and Wp values that FinalizeChanges applies.
        /// </summary>
        private TTemplateGuideStruct templateGuideStruct;

        private bool keepAccRowType;
        private bool keepAccRowTypeEnabled;
        private bool keepAccClassEnabled;
        private bool keepAccClass_Visible;
        private bool keepAccClass;
        private bool accountingClassEnabled;
        private bool accountRowTypeClassListEnabled;
        private bool keepWpTemplate;
        private bool keepWpTemplateEnabled;
        /// <summary>
        /// Path of the Wp archive, taken either from the file or from the country default.
        /// UpdateWpTemplate builds a file selection only when this is not empty, and
        /// FinalizeChanges passes it to SetWWWSystemFileName.
        /// </summary>
        private string LastActiveTemplateArchive;
        private bool wPCurrentFileListViewEnabled;
        private bool wPTeplateListEnabled;
        private bool atgListViewEnabled;
        private int selectedWPCurrentFileListIndex;
        private bool useSelectionQueries;
        private bool useSelectionQueries_Visible;
        private bool wPFileListViewEnabled;
        private bool businessFormEnabled;
        private bool clientenvironment;
        private bool clientenvironmentEnabled;
        private bool clientenvironment_Visible;
        private bool regulatoryEnabled;
        private bool regulatory_ComboBox_Visible;
        private bool cancelButton_Visible;
        private bool wpffileListItemSelected;
        private int wPFileListSelectedIndex;
        /// <summary>
        /// Text shown for the row type when the file has a row manager template whose description
        /// matches no list row, or the resource default when no template is loaded.
        /// </summary>
        private string defaultRomanagerText;

        private ObservableCollection<BusinessFormClass> businessFormList = new ObservableCollection<BusinessFormClass>(); // business forms list
        /// <summary>
        /// -1 means no business form is selected; IsOkToFinnish refuses OK in that state.
        /// </summary>
        private int selectedbusinessFormIndex = -1;
        private string choosenBusinessForm = "";

        //Danish Service-platform regulatory list
        private ObservableCollection<RegulatoryClass> regulatorylist = new ObservableCollection<RegulatoryClass>(); // RegulatoryClass list
        /// <summary>
        /// -1 means no regulatory is selected. choosenRegulatory holds the RegulatoryId of the
        /// selected row, and FinalizeChanges writes it to the regulatory node.
        /// </summary>
        private int selectedRegulatoryIndex = -1;
        private string choosenRegulatory = "";

        private ObservableCollection<AuditATGFileClass> atglist = new ObservableCollection<AuditATGFileClass>(); // atg files(Regulory based)
        private int selectedATGFileIndex = -1;
        /// <summary>
        /// Atgfilepath of the selected own-company ATG file, or an empty string while the index is
        /// -1.
        /// </summary>
        private string ChoosenATGFilePath = "";
        private ObservableCollection<ATGChoiseListClass> atgchoiselist = new ObservableCollection<ATGChoiseListClass>(); // atg file choise list
        private int selectedATGChoiseIndex = -1;
        /// <summary>
        /// Atg_ch_caption of the selected ATG choice, kept in step with selectedATGChoiseIndex by
        /// its property setter.
        /// </summary>
        private string ChoosenATGChoise = "";

        private ObservableCollection<AccountingClass> accountingClassList = new ObservableCollection<AccountingClass>(); // chart of account
        private int selectedAccountingClassIndex = -1;

        private ObservableCollection<AccountRowTypeClass> accountRowTypeClassList = new ObservableCollection<AccountRowTypeClass>(); //account row types
        private int selectedAccountRowTypeClassIndex = -1;
        private string ChoosenAccountRowTypeClass = "";

        /// <summary>
        /// Every item from assignment-type.xml, including repeated captions and rows whose
        /// wp-file-name is defaultwptemplate. AddAmountOfDoc and the default pass of
        /// AddWPTemplateList read it.
        /// </summary>
        private ObservableCollection<AssignmentTypeClass> compleeteassignmentTypeList = new ObservableCollection<AssignmentTypeClass>(); // assignment type + amount of documentattion list
        /// <summary>
        /// Dropdown list in which each caption appears once, taken only from rows whose
        /// wp-file-name is not defaultwptemplate.
        /// </summary>
        private ObservableCollection<AssignmentTypeClass> assignmentTypeList = new ObservableCollection<AssignmentTypeClass>(); // assignment type list
        private int selectedAssignmentTypeIndex = -1;
        /// <summary>
        /// Assignmenttype of the selected dropdown row. AddAmountOfDoc matches rows of the complete
        /// list against it.
        /// </summary>
        private string AssignmentTypeChoise = "";

        private ObservableCollection<AmountOfDocumentationClass> amountOfDocumentationList = new ObservableCollection<AmountOfDocumentationClass>(); // list
        private int selectedAmountOfDocumentationIndex = -1;
        /// <summary>
        /// GradeOfDocumentation of the selected row. FinalizeChanges writes it to the amount-of-doc
        /// node only while an index is selected.
        /// </summary>
        private string AmountOfDocumentationChoise = "";

        private ObservableCollection<WPTemplateListClass> wpTemplateList = new ObservableCollection<WPTemplateListClass>(); // All wp              templates list
        private int selectedWPTemplateIndex = -1;
        private string ChoosenWPTemplate = "";
        /// <summary>
        /// Every Wp template archive found by ReadWpTemplates, kept sorted by
        /// TWpTemplateItem.SelectCompare. AddWPTemplateList filters it into wpTemplateList.
        /// </summary>
        private TSortedObjectList WpColl = new TSortedObjectList(TWpTemplateItem.SelectCompare);

        /// <summary>
        /// Rows are built in the same order as the selected archive's Metadata.FileList, which lets
        /// UpdateWpTemplate map a row index back to the file entry.
        /// </summary>
        private ObservableCollection<WPFileListClass> wpFileList = new ObservableCollection<WPFileListClass>(); // Wp files in selected wp            template
        private int selectedWPFileListIndex = -1;
        private string ChoosenWPFileList = "";

        /// <summary>
        /// Dgd templates already in the file, one row per model in DgdModelManager, rebuilt by
        /// UpdateCurrentTemplateList.
        /// </summary>
        private ObservableCollection<WPFileCurrentListClass> wpCurrentFileList = new ObservableCollection<WPFileCurrentListClass>(); // Current wp in file
        private int selectedCurrnetWPFileListIndex = -1;

        /// <summary>
        /// Metadata of the row manager templates, in the same order as accountRowTypeClassList, so
        /// an index into one list addresses the matching entry of the other.
        /// </summary>
        private TObjectList FMetaDataList = new TObjectList();

        #endregion private var

        /// <summary>
        /// The order matters. InitStruct runs first because every later step reads
        /// templateGuideStruct. The fundamental data model is created before any fundamentaldata
        /// path is read. SetDefaultValues needs the lists filled by InitLists so it has something
        /// to match against.
        /// </summary>
        public TemplateGuideWPFViewModel(TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TCalledFromType CalledFrom)
        {
            // Each command pairs an action with a CanExecute check: OK needs IsOkToFinnish, cancel
            // is refused when the dialog was opened from the file menu or toolbar, and delete
            // needs at least one row in the current Wp list.
            okCommand = new DelegateCommand(FinnishDialog, IsOkToFinnish);
            cancelCommand = new DelegateCommand(CancelDialog, IsOkToCancel);
            deleteCurrWpCommand = new DelegateCommand(DeleteCurrWp, IsOkDeleteCurrWp);
            InitStruct(appStorageUnit, LockToNewestChartOfAccount, CalledFrom);
            TCompData.CreateFundamentalDataModel(templateGuideStruct.AppStorageUnit);
            InitLists();
            SetDefaultValues();
        }

        #region ICommand's

        private readonly ICommand okCommand;
        public ICommand OkCommand => okCommand;

        private readonly ICommand cancelCommand;
        public ICommand CancelCommand => cancelCommand;

        private readonly ICommand deleteCurrWpCommand;
        public ICommand DeleteCurrWpCommand => deleteCurrWpCommand;
        #endregion ICommand's

        #region public properties

       
        private bool okToContiniue;
        /// <summary>
        /// Set by FinalizeChanges: true unless the account conversion run there returns false. This
        /// setter raises no change notification.
        /// </summary>
        public bool OkToContiniue
        {
            get
            {
                return okToContiniue;
            }
            set
            {
                if (okToContiniue != value)
                {
                    okToContiniue = value;
                }
            }
        }
        /// <summary>
        /// Fills accountingClassList from chart-of-account.xml. The list is appended to and not
        /// cleared first.
        /// </summary>
        private void AddAccountingClassList()
        {

            LoadAccountingClass();
        }
        /// <summary>
        /// Returns the ATG file list built by AddAtgFiles. The setter only raises the change
        /// notification.
        /// </summary>
        public ObservableCollection<AuditATGFileClass> AtgList
        {
            get
            {
                return atglist;
            }
            set
            {
                NotifyChanged("AtgList");

            }
        }
        /// <summary>
        /// Visibility of the keep-chart checkbox; SetDefaultValues always sets it to true.
        /// </summary>
        public bool KeepAccClass_Visible
        {
            get
            {
                return keepAccClass_Visible;
            }
            set
            {
                if (keepAccClass_Visible != value)
                {
                    keepAccClass_Visible = value;
                    NotifyChanged("KeepAccClass_Visible");
                }
            }
        }
        /// <summary>
        /// True when the file's current chart of accounts is kept. SetDefaultValues sets it
        /// whenever the file already stores a chart GUID, and FinalizeChanges passes KeepAccRowType
        /// &amp;&amp; KeepAccClass to UpdateRowManagerTemplate.
        /// </summary>
        public bool KeepAccClass
        {
            get
            {
                return keepAccClass;
            }
            set
            {
                if (keepAccClass != value)
                {
                    keepAccClass = value;
                    NotifyChanged("KeepAccClass");
                }
            }
        }
        /// <summary>
        /// Called when the keep-chart checkbox changes. The chart list can be used only while the
        /// current chart is not kept.
        /// </summary>
        internal void KeepAccInterval_Click()
        {
            AccountingClassEnabled = !KeepAccClass;
        }
        internal void ChangedRegulatory()
        {

        }
        /// <summary>
        /// Reloads the row type list for the accounting class now selected. When the chart is not
        /// kept, the row type choice is reset for a fresh pick: the list is enabled, and keeping
        /// the old row type is switched off and disabled because the rows were just read again. The
        /// keep-chart box stays enabled only for Danish.
        /// </summary>
        public void UpdateAccountRowTypeSelection()
        {
            ReadRowmanagerFiles();
            if (!KeepAccClass)
            {
                if (App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.DAN, StringComparison.OrdinalIgnoreCase))
                    KeepAccClassEnabled = true;
                else
                    KeepAccClassEnabled = false;
                AccountRowTypeClassListEnabled = true;
                KeepAccRowType = false;
                KeepAccRowTypeEnabled = false;
            }
        }
        /// <summary>
        /// Called when the assignment type changes. It rebuilds the amount-of-documentation list
        /// for the new choice.
        /// </summary>
        internal void UpdateAmoutOfDoc()
        {
            AddAmountOfDoc();
        }
        /// <summary>
        /// The select-all checkbox handlers rebuild their list from its source with every row
        /// checked or unchecked, so single ticks made earlier are lost.
        /// </summary>
        internal void ChkWspSelectAll_Template_Unchecked()
        {
            UpdateWPFileList(false);
        }
        internal void ChkWspSelectAll_Template_Checked()
        {
            UpdateWPFileList(true);
        }
        /// <summary>
        /// Rebuilding the current list reads DgdModelManager again, so templates deleted meanwhile
        /// disappear from it.
        /// </summary>
        internal void ChkCurrWspSelectAll_Template_Unchecked()
        {

            UpdateCurrentTemplateList(false);
        }
        internal void ChkCurrWspSelectAll_Template_Checked()
        {

            UpdateCurrentTemplateList(true);
        }
        /// <summary>
        /// Enabled state of the keep-chart checkbox. SetDefaultValues computes it from the
        /// language, the lock flag and how the dialog was opened.
        /// </summary>
        public bool KeepAccClassEnabled
        {
            get
            {
                return keepAccClassEnabled;
            }
            set
            {
                if (keepAccClassEnabled !=value)
                {
                    keepAccClassEnabled = value;
                    NotifyChanged("KeepAccClassEnabled");
                }
            }
        }

        //For updating visablity based on selection
        public bool KeepAccRowType
        {
            get
            {
                return keepAccRowType;

            }
            set
            {
                if (keepAccRowType != value)
                {
                    keepAccRowType = value;
                    NotifyChanged("KeepAccRowType");
                }
            }
        }
        public bool KeepAccRowTypeEnabled
        {
            get
            {
                return keepAccRowTypeEnabled;

            }
            set
            {
                if (keepAccRowTypeEnabled != value)
                {
                    keepAccRowTypeEnabled = value;
                    NotifyChanged("KeepAccRowTypeEnabled");
                }
            }
        }


        /// <summary>
        /// True when the Wp template already in the file is kept. UpdateWpTemplate then builds no
        /// file selection, and FinalizeChanges skips loading templates.
        /// </summary>
        public bool KeepWpTemplate
        {
            get
            {
                return keepWpTemplate;

            }
            set
            {
                if (keepWpTemplate != value)
                {
                    keepWpTemplate = value;
                    NotifyChanged("KeepWpTemplate");
                }
            }
        }
        public bool KeepWpTemplateEnabled
        {
            get
            {
                return keepWpTemplateEnabled;

            }
            set
            {
                if (keepWpTemplateEnabled != value)
                {
                    keepWpTemplateEnabled = value;
                    NotifyChanged("KeepWpTemplateEnabled");
                }
            }
        }
        /// <summary>
        /// Mirrors the clientenvironment node. Clientenvironment_ClickUpdate writes it back and
        /// then locks the tree items according to it.
        /// </summary>
        public bool Clientenvironment
        {
            get
            {
                return clientenvironment;

            }
            set
            {
                if (clientenvironment != value)
                {
                    clientenvironment = value;
                    NotifyChanged("Clientenvironment");
                }
            }
        }
        /// <summary>
        /// Enabled only when the file has at least one Dgd model. Otherwise SetDefaultValues forces
        /// Clientenvironment to false.
        /// </summary>
        public bool ClientenvironmentEnabled
        {
            get
            {
                return clientenvironmentEnabled;

            }
            set
            {
                if (clientenvironmentEnabled != value)
                {
                    clientenvironmentEnabled = value;
                    NotifyChanged("ClientenvironmentEnabled");
                }
            }
        }
        public bool Clientenvironment_Visible
        {
            get
            {
                return clientenvironment_Visible;

            }
            set
            {
                if (clientenvironment_Visible != value)
                {
                    clientenvironment_Visible = value;
                    NotifyChanged("Clientenvironment_Visible");
                }
            }
        }
        /// <summary>
        /// Set once in SetDefaultValues for Swedish files. It has a private setter and raises no
        /// notification.
        /// </summary>
        public bool SWE_K2K3_Info_Visible { get; private set; }
        
        /// <summary>
        /// Visibility of the cancel button; SetDefaultValues always sets it to true.
        /// </summary>
        public bool CancelButton_Visible
        {
            get
            {
                return cancelButton_Visible;

            }
            set
            {
                if (cancelButton_Visible != value)
                {
                    cancelButton_Visible = value;
                    NotifyChanged("CancelButton_Visible");
                }
            }
        }
        /// <summary>
        /// Shown only when GetUseAptaDocumentation is true for the file. FinalizeChanges compares
        /// this flag with the selection queries already present.
        /// </summary>
        public bool UseSelectionQueries
        {
            get
            {
                return useSelectionQueries;

            }
            set
            {
                if (useSelectionQueries != value)
                {
                    useSelectionQueries = value;
                    NotifyChanged("UseSelectionQueries");
                }
            }
        }
        public bool UseSelectionQueries_Visible
        {
            get
            {
                return useSelectionQueries_Visible;

            }
            set
            {
                if (useSelectionQueries_Visible != value)
                {
                    useSelectionQueries_Visible = value;
                    NotifyChanged("UseSelectionQueries_Visible");
                }
            }
        }
        /// <summary>
        /// Returns a fixed Danish text and not a resource string.
        /// </summary>
        public string HelpText
        {
            get
            {
                return "Undgå så vidt muligt at sende os personlige oplysninger i forbindelse med support. Hvis vi modtager og behandler personlige oplysninger, behandles disse i overensstemmelse med vores politik for beskyttelse af personlige oplysninger.\r\nIndsendte filer slettes kontinuerligt og gemmes i maksimalt 3 måneder.\r\nMarker feltet, hvis du accepterer vores fortrolighedserklæring og ønsker at sende denne fil til Support";
            }
        }
        /// <summary>
        /// Returns the name of the Wp template stored in the file, or an empty string when the file
        /// has none.
        /// </summary>
        public string CurrentWpTemplate
        {
            get
            {
                
                if (TWpRoutines.WpTemplateExist(templateGuideStruct.AppStorageUnit, out OldWpVersion, out OldTemplateType, out OldWpTemplateName, out OldWpFilePath))
                    return OldWpTemplateName;
                else
                    return "";
            }
        }
        /// <summary>
        /// Joins the audit step description ID that LoadATGFile stores with the version of the
        /// audit step template file, and puts a fixed Danish label in front.
        /// </summary>
        public string CurrentActionDatabase
        {
            get
            {
                string currentActionDatabase = templateGuideStruct.AuditStorageUnit.GetMetadataValue(TReMetaData.mdAuditStepDescriptionID) + " " + TAuditStepHandler.FindAuditStepTemplateFileVersion(templateGuideStruct.AppStorageUnit);
                if (currentActionDatabase != "")
                    return currentActionDatabase = "Nuværende handlinger: " + currentActionDatabase;
                else
                    return "";
            }
        }
        /// <summary>
        /// Returns a fixed Danish label when the row manager came from a closing-accounts import,
        /// and an empty string otherwise.
        /// </summary>
        public string CurrentRowmanagerImported
        {
            get
            {
                if (TCompData.ClosingAccAccManFileImport_IsImported(templateGuideStruct.AppStorageUnit))
                    return "Import fra Årsafslutning";
                return "";
            }
        }
        public ObservableCollection<AccountRowTypeClass> AccountRowTypeClassList
        {
            get
            {
                return accountRowTypeClassList;
            }
            set
            {
                NotifyChanged("AccountRowTypeClassList");
            }
        }
        public ObservableCollection<ATGChoiseListClass> ATGChoiseClassList
        {
            get
            {
                return atgchoiselist;
            }
            set
            {
                NotifyChanged("ATGChoiseClassList");
            }
        }


        public bool BusinessFormEnabled
        {
            get
            {
                return businessFormEnabled;
            }
            set
            {
                if (businessFormEnabled != value)
                {
                    businessFormEnabled = value;
                    NotifyChanged("BusinessFormEnabled");
                }
            }
        }
        public ObservableCollection<BusinessFormClass> BusinessFormList
        {
            get
            {
                return businessFormList;
            }
            set
            {
                NotifyChanged("BusinessFormList");
            }
        }
        public ObservableCollection<AccountingClass> AccountingClassList
        {
            get
            {
                return accountingClassList;
            }
            set
            {
                NotifyChanged("AccountingClassList");
            }
        }

        public ObservableCollection<RegulatoryClass> Regulatorylist
        {
            get
            {
                return regulatorylist;
            }
            set
            {
                NotifyChanged("Regulatorylist");
            }
        }
        /// <summary>
        /// Setting the index also derives choosenRegulatory. For example, index 2 gives
        /// regulatorylist[2].RegulatoryId and -1 gives an empty string. An index at or beyond Count
        /// throws from the collection indexer.
        /// </summary>
        public int SelectedRegulatoryIndex
        {
            get
            {
                return selectedRegulatoryIndex;
            }
            set
            {
                selectedRegulatoryIndex = value;

                choosenRegulatory = (selectedRegulatoryIndex >= 0) ? regulatorylist[selectedRegulatoryIndex].RegulatoryId : string.Empty;
                NotifyChanged("SelectedRegulatoryIndex");
            }
        }
        /// <summary>
        /// SetRegulatory disables this when the regulatory comes from client data and enables it
        /// when the value comes from the file or the XML default.
        /// </summary>
        public bool RegulatoryEnabled
        {
            get
            {
                return regulatoryEnabled;
            }
            set
            {
                if (regulatoryEnabled != value)
                {
                    regulatoryEnabled = value;
                    NotifyChanged("RegulatoryEnabled");
                }
            }
        }
        /// <summary>
        /// Hidden for Swedish files by SetRegulatory.
        /// </summary>
        public bool Regulatory_ComboBox_Visible
        {
            get
            {
                return regulatory_ComboBox_Visible;
            }
            set
            {
                if (regulatory_ComboBox_Visible != value)
                {
                    regulatory_ComboBox_Visible = value;
                    NotifyChanged("Regulatory_ComboBox_Visible");
                }
            }
        }
        public ObservableCollection<AssignmentTypeClass> AssignmentTypeList
        {
            get
            {
                return assignmentTypeList;
            }
            set
            {
                NotifyChanged("AssignmentTypeList");
            }
        }
        /// <summary>
        /// Setting the index derives AssignmentTypeChoise, which is empty for -1. It does not
        /// rebuild the amount-of-documentation list; the view calls UpdateAmoutOfDoc for that.
        /// </summary>
        public int SelectedAssignmentTypeIndex
        {
            get
            {
                return selectedAssignmentTypeIndex;
            }
            set
            {
                selectedAssignmentTypeIndex = value;

                AssignmentTypeChoise = (selectedAssignmentTypeIndex >= 0) ? assignmentTypeList[selectedAssignmentTypeIndex].Assignmenttype : string.Empty;
                NotifyChanged("SelectedAssignmentTypeIndex");
            }
        }
        public ObservableCollection<AmountOfDocumentationClass> AmountOfDocumentationList
        {
            get
            {
                return amountOfDocumentationList;
            }
            set
            {
                NotifyChanged("AmountOfDocumentationList");
            }
        }
        /// <summary>
        /// Derives AmountOfDocumentationChoise from GradeOfDocumentation. The view calls
        /// AmountOfDocumentationIsUpdated to refresh the Wp templates that depend on this choice.
        /// </summary>
        public int SelectedAmountOfDocumentationIndex
        {
            get
            {
                return selectedAmountOfDocumentationIndex;
            }
            set
            {
                selectedAmountOfDocumentationIndex = value;

                AmountOfDocumentationChoise = (selectedAmountOfDocumentationIndex >= 0) ? AmountOfDocumentationList[selectedAmountOfDocumentationIndex].GradeOfDocumentation : string.Empty;
                NotifyChanged("SelectedAmountOfDocumentationIndex");
            }           
        }
        public ObservableCollection<WPTemplateListClass> WPTemplateList
        {
            get
            {
                return wpTemplateList;
            }
            set
            {
                NotifyChanged("WPTemplateList");
            }
        }
        /// <summary>
        /// Only the index is stored. PopulateWpDropBoxes, UpdateWPFileListFromTemplate and
        /// UpdateWpTemplate read wpTemplateList at this index.
        /// </summary>
        public int SelectedWPTemplateIndex
        {
            get
            {
                return selectedWPTemplateIndex;
            }
            set
            {
                selectedWPTemplateIndex = value;
                NotifyChanged("SelectedWPTemplateIndex");
            }
        }
        /// <summary>
        /// Disabled while the existing Wp template is kept, so the archive choice cannot change.
        /// </summary>
        public bool WPTeplateListEnabled
        {
            get
            {
                return wPTeplateListEnabled;
            }
            set
            {
                if (wPTeplateListEnabled != value)
                {
                    wPTeplateListEnabled = value;
                    NotifyChanged("WPTeplateListEnabled");
                }
            }
        }
        public int SelectedWPFileListIndex
        {
            get
            {
                return selectedWPFileListIndex;

            }
            set
            {
                selectedWPFileListIndex = value;
                NotifyChanged("SelectedWPFileListIndex");
            }
        }
        /// <summary>
        /// UpdateCurrentTemplateList sets this to true whenever the file has Dgd models; nothing in
        /// this class sets it back to false.
        /// </summary>
        public bool WPCurrentFileListViewEnabled
        {
            get
            {
                return wPCurrentFileListViewEnabled;

            }
            set
            {
                if (wPCurrentFileListViewEnabled != value)
                {
                    wPCurrentFileListViewEnabled = value;
                    NotifyChanged("WPCurrentFileListViewEnabled");
                }
            }
        }

        public bool WPFileListViewEnabled
        {
            get
            {
                return wPFileListViewEnabled;

            }
            set
            {
                if (wPFileListViewEnabled != value)
                {
                    wPFileListViewEnabled = value;
                    NotifyChanged("WPFileListViewEnabled");
                }
            }
        }
        public ObservableCollection<WPFileCurrentListClass> WPCurrentFileList
        {
            get
            {
                return wpCurrentFileList;
            }
            set
            {
                NotifyChanged("WPCurrentFileList");
            }
        }
        /// <summary>
        /// Selected row of the current Wp list. DeleteCurrWp works on the check marks and not on
        /// this index.
        /// </summary>
        public int SelectedWPCurrentFileListIndex
        {
            get
            {
                return selectedWPCurrentFileListIndex;

            }
            set
            {
                selectedWPCurrentFileListIndex = value;
                NotifyChanged("SelectedWPCurrentFileListIndex");
            }
        }
        /// <summary>
        /// Setting the index derives ChoosenATGFilePath from the row's Atgfilepath, or an empty
        /// string for -1.
        /// </summary>
        public int SelectedATGFileIndex
        {
            get
            {
                return selectedATGFileIndex;

            }
            set
            {
                selectedATGFileIndex = value;
                ChoosenATGFilePath = (selectedATGFileIndex >= 0) ? atglist[selectedATGFileIndex].Atgfilepath : string.Empty;
                NotifyChanged("SelectedATGFileIndex");
            }
        }
        /// <summary>
        /// Returns the same collection as ATGChoiseClassList, under a second binding name.
        /// </summary>
        public ObservableCollection<ATGChoiseListClass> SelectedATGChoiseClassList
        {
            get
            {
                return atgchoiselist;
            }
            set
            {
                NotifyChanged("SelectedATGChoiseClassList");
            }
        }
        /// <summary>
        /// Setting the index derives ChoosenATGChoise from the row's caption. UpdateATG and
        /// IsOkToFinnish use the index itself.
        /// </summary>
        public int SelectedATGChoiseIndex
        {
            get
            {
                return selectedATGChoiseIndex;

            }
            set
            {
                selectedATGChoiseIndex = value;
                ChoosenATGChoise = (selectedATGChoiseIndex >= 0) ? atgchoiselist[selectedATGChoiseIndex].Atg_ch_caption : string.Empty;
                NotifyChanged("SelectedATGChoiseIndex");
            }
        }
        /// <summary>
        /// True only while the own-company choice is selected. IsOkToFinnish then also requires an
        /// ATG file.
        /// </summary>
        public bool AtgListViewEnabled
        {
            get
            {
                return atgListViewEnabled;
            }
            set
            {
                if (atgListViewEnabled != value)
                {
                    atgListViewEnabled = value;
                    NotifyChanged("AtgListViewEnabled");
                }
            }
        }

        /// <summary>
        /// Only the index is stored. UpdateBusinessForm reads BusinessFormList at it when the
        /// dialog finishes.
        /// </summary>
        public int SelectedbusinessFormIndex
        {
            get
            {
                return selectedbusinessFormIndex;

            }
            set
            {
                selectedbusinessFormIndex = value;
                NotifyChanged("SelectedbusinessFormIndex");
            }
        }

        public int WPFileListSelectedIndex
        {
            get
            {
                return wPFileListSelectedIndex;
            }
            set
            {
                wPFileListSelectedIndex = value;
                NotifyChanged("WPFileListSelectedIndex");
            }
        }
        /// <summary>
        /// Setting this also writes the opposite value into WpffileChecked of the row at
        /// WPFileListSelectedIndex, so that index must point at an existing row. For example,
        /// setting true unchecks that row.
        /// </summary>
        public bool WpffileListItemSelected
        {
            get
            {
                return wpffileListItemSelected;
            }
            set
            {
                wpffileListItemSelected = value;

                WPFileList[WPFileListSelectedIndex].WpffileChecked = !wpffileListItemSelected;
                NotifyChanged("WpffileListItemSelected");
            }

        }
        /// <summary>
        /// SetDefaultValues assigns the backing field directly, so the first selection raises no
        /// notification from here. GetAccountRowManagerLawStr indexes the list with it, and -1
        /// throws there.
        /// </summary>
        public int SelectedAccountingClassIndex
        {
            get
            {
                return selectedAccountingClassIndex;

            }
            set
            {
                selectedAccountingClassIndex = value;
                NotifyChanged("SelectedAccountingClassIndex");
            }
        }
        /// <summary>
        /// Toggled by KeepAccInterval_Click as the opposite of KeepAccClass.
        /// </summary>
        public bool AccountingClassEnabled
        {
            get
            {
                return accountingClassEnabled;
            }
            set
            {
                if (accountingClassEnabled != value)
                {
                    accountingClassEnabled = value;
                    NotifyChanged("AccountingClassEnabled");
                }
            }
        }
        /// <summary>
        /// Derives ChoosenAccountRowTypeClass from the row's Description. SetNewRowmanager uses the
        /// same index into FMetaDataList.
        /// </summary>
        public int SelectedAccountRowTypeClassIndex
        {
            get
            {
                return selectedAccountRowTypeClassIndex;

            }
            set
            {
                selectedAccountRowTypeClassIndex = value;
                ChoosenAccountRowTypeClass = (selectedAccountRowTypeClassIndex >= 0) ? accountRowTypeClassList[selectedAccountRowTypeClassIndex].Description : string.Empty;
                NotifyChanged("SelectedAccountRowTypeClassIndex");
            }
        }
        public bool AccountRowTypeClassListEnabled
        {
            get
            {
                return accountRowTypeClassListEnabled;
            }
            set
            {
                if (accountRowTypeClassListEnabled != value)
                {
                    accountRowTypeClassListEnabled = value;
                    NotifyChanged("AccountRowTypeClassListEnabled");
                }
            }
        }
        /// <summary>
        /// Stored without a change notification, so the view sees it only when it reads the
        /// property.
        /// </summary>
        public string DefaultRomanagerText
        {
            get
            {
                return defaultRomanagerText;
            }
            set
            {             
                defaultRomanagerText = value;

            }
        }

        #endregion public properties
        public ObservableCollection<WPFileListClass> WPFileList
        {
            get
            {
                return wpFileList;
            }
            set
            {
                NotifyChanged("WPFileList");
            }
        }
        /// <summary>
        /// True when the file already contains an audit step template.
        /// </summary>
        public bool HaveATG
        {
            get
            {
                return TAuditStepHandler.FindAuditStepTemplate(templateGuideStruct.AppStorageUnit) != null;
            }
        }
        #region Commands
        /// <summary>
        /// Rebuilds the file list of the selected Wp archive with every row set to the given check
        /// state.
        /// </summary>
        internal void UpdateWPFileList(bool selected)
        {
            UpdateWPFileListFromTemplate(selected);
        }


        /// <summary>
        /// Reads the archive metadata from disk on every call and adds the rows in
        /// Metadata.FileList order, which UpdateWpTemplate relies on when it maps a checked row
        /// index back to the same FileList entry.
        /// </summary>
        private void UpdateWPFileListFromTemplate(bool selected)
        {
            
            wpFileList.Clear();
            
            if (SelectedWPTemplateIndex != -1)
            {
                
                WpFileUnit.TWpFile wpff;
                TWpTemplateArchive wpTemplateArchive = new TWpTemplateArchive();
                
                wpTemplateArchive.LoadMetadata(wpTemplateList[SelectedWPTemplateIndex].TemplatePath);
                        
                for (int f = 0; f < wpTemplateArchive.Metadata.FileList.Count; f++)
                {
                    wpff = wpTemplateArchive.Metadata.FileList[f];
                    WPFileListClass.AddToWPTemplate(wpff.Caption, wpff.FileName, wpff.Guid, false, wpFileList);
                }

                ActiveWpVersion = wpTemplateArchive.Metadata.Version;
                ActiveTemplateType = wpTemplateArchive.Metadata.TemplateType;
            }
            else
            {
                // With no template selected the list stays empty and the active version is marked
                // -1 in all four parts.
                ActiveWpVersion.Init(-1, -1, -1, -1);
                ActiveTemplateType = default(TTemplateType);
            }

            // Check states are applied after every row exists, and then the view is told the list
            // changed.
            SelecAlltWpFiles(selected);
            NotifyChanged("WPFileList");

        }
        /// <summary>
        /// Passes the client environment flag to LockTreeItems so that the documentation guide tree
        /// follows the checkbox.
        /// </summary>
        private void Locknodes()
        {
            TMvDocumentationGuideModel.LockTreeItems(templateGuideStruct.AppStorageUnit, Clientenvironment);
        }
        /// <summary>
        /// Reads the reg-list/reg-item elements of regulatory.xml from the program folder. Each
        /// item must contain regulatory-caption, regulatory-id and default-regulatory, because
        /// SelectSingleNode returns null for a missing child and reading InnerText then throws. A
        /// default-regulatory text of exactly "t" marks the default row.
        /// </summary>
        private void InitateRegulatorylist()
        {
            regulatorylist.Clear();
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(TMEPGlobal.GetInstance().ProgramPath + "regulatory.xml");
            XmlNode modelroot = doc.DocumentElement;

            XmlNodeList nodeRoomList = modelroot.SelectNodes("reg-list/reg-item");
            foreach (XmlNode node in nodeRoomList)
            {
                var caption = node.SelectSingleNode("regulatory-caption").InnerText;
                var id = node.SelectSingleNode("regulatory-id").InnerText;
                var defReg = node.SelectSingleNode("default-regulatory").InnerText;
                regulatorylist = RegulatoryClass.AddToRegulatoryList(
                caption,
                id,
                defReg == "t",
                regulatorylist);
            }
            NotifyChanged("Regulatorylist");
        }

        /// <summary>
        /// Reads ass-type-list/ass-type-item from assignment-type.xml and feeds two lists. The
        /// complete list gets every item, and the dropdown gets only the first item per caption
        /// whose wp-file-name is not defaultwptemplate.
        /// </summary>
        private void InitateAssignmetList()
        {
            assignmentTypeList.Clear();
            compleeteassignmentTypeList.Clear();
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(TMEPGlobal.GetInstance().ProgramPath + "assignment-type.xml");
            XmlNode modelroot = doc.DocumentElement;

            XmlNodeList nodeRoomList = modelroot.SelectNodes("ass-type-list/ass-type-item");
            foreach (XmlNode node in nodeRoomList)
            {
                var caption = node.SelectSingleNode("assignment-type").InnerText;
                var amDoctypecaption = node.SelectSingleNode("am-doc-type-caption").InnerText;
                var amDoctypeid = node.SelectSingleNode("am-doc-type-id").InnerText;
                var atgfilename = node.SelectSingleNode("atg-file-name").InnerText;
                var wpfilename = node.SelectSingleNode("wp-file-name").InnerText;
                var wpfilenamedef = node.SelectSingleNode("wp-file-name-def").InnerText;

                // For example, the items (A, x.wpt), (A, y.wpt) and (B, defaultwptemplate) give a
                // dropdown with only A, while the complete list keeps all three, so choosing A
                // later yields two amount-of-documentation rows.
                if (!ExistAssignmenttypeInDropbox(caption) && wpfilename != "defaultwptemplate" )
                    assignmentTypeList = AssignmentTypeClass.AddToAssignmentTypeList(
                    caption,
                    amDoctypecaption,
                    amDoctypeid,
                    atgfilename,
                    wpfilename, 
                    wpfilenamedef,
                    assignmentTypeList);

                compleeteassignmentTypeList = AssignmentTypeClass.AddToAssignmentTypeList(
                    caption,
                    amDoctypecaption,
                    amDoctypeid,
                    atgfilename,
                    wpfilename,
                    wpfilenamedef,
                    compleeteassignmentTypeList);
            }
            NotifyChanged("AssignmentTypeList");
        }

        /// <summary>
        /// A linear scan with an exact, case-sensitive comparison of captions. It keeps scanning
        /// after a hit, which does not change the result.
        /// </summary>
        private bool ExistAssignmenttypeInDropbox(string _assignmenttype)
        {
            bool exists = false;
            for (int i = 0; i < assignmentTypeList.Count; i++)
            {
                if (assignmentTypeList[i].Assignmenttype==_assignmenttype)
                {
                    exists = true;
                }
            }
            return exists;
        }

        /// <summary>
        /// Adds one row for each complete-list entry whose caption equals the chosen assignment
        /// type, with its documentation caption, id, ATG file name and Wp file name. With no
        /// assignment type selected, the list is only cleared and no notification is raised.
        /// </summary>
        private void AddAmountOfDoc()
        {
            amountOfDocumentationList.Clear();
            if (SelectedAssignmentTypeIndex != -1)
            {
                for (int i = 0; i < compleeteassignmentTypeList.Count; i++)
                {
                    if (compleeteassignmentTypeList[i].Assignmenttype == AssignmentTypeChoise)
                        amountOfDocumentationList = AmountOfDocumentationClass.AddToAmountOfDocumentationList(
                            compleeteassignmentTypeList[i].AmDoctypecaption,
                            compleeteassignmentTypeList[i].AmDoctypeid,
                            true,
                            compleeteassignmentTypeList[i].Atgfilename,
                            compleeteassignmentTypeList[i].Wpfilename,
                            amountOfDocumentationList);
                    
                }
                NotifyChanged("AmountOfDocumentationList");
            }            
        }
        /// <summary>
        /// Called when the amount of documentation changes, because the Wp template choices depend
        /// on the Wp file name of the selected row.
        /// </summary>
        internal void AmountOfDocumentationIsUpdated()
        {
            PopulateWpDropBoxes();
        }

        /// <summary>
        /// Builds the template dropdown from the archive collection. When no amount of
        /// documentation is selected, the dropdown is left empty.
        /// </summary>
        private void AddWPTemplateList(TSortedObjectList _WpColl)
        {
            wpTemplateList.Clear();
            if (SelectedAmountOfDocumentationIndex != -1)//if nothing selected in previos dropbox = no wp file selection
            {

                TWpTemplateItem tempWpItem;

                for (int i = 0; i < _WpColl.Count ; i++)
                {
                    tempWpItem = _WpColl[i] as TWpTemplateItem;

                    string filename = Path.GetFileName(tempWpItem.FileName);

                    // Reads as (system file and names match) or not a system file. Archives
                    // outside the program folder are always offered, while an archive inside it is
                    // offered only when its file name equals the selected row's Wpfilename,
                    // ignoring case; for example, C:\Prog\STD.wpt matches std.wpt.
                    if (IsSystemFile(tempWpItem.FileName) && filename.ToUpper() == amountOfDocumentationList[SelectedAmountOfDocumentationIndex].Wpfilename.ToUpper()
                        || (!IsSystemFile(tempWpItem.FileName)))
                        wpTemplateList = WPTemplateListClass.AddToWPTemplate(tempWpItem.MallName, tempWpItem.FileName, wpTemplateList);

                }
                // Next, for each complete-list entry marked defaultwptemplate with a non-empty
                // Wpfilenamedef, the same filter runs over the whole collection against that name,
                // and its results are appended after those of the first pass.
                for (int j = 0; j < compleeteassignmentTypeList.Count;j++)
                {
                    if (compleeteassignmentTypeList[j].Wpfilenamedef != "" && compleeteassignmentTypeList[j].Wpfilename== "defaultwptemplate") //if in default list/dropbox
                    {
                        for (int i = 0; i < _WpColl.Count; i++)
                        {
                            tempWpItem = _WpColl[i] as TWpTemplateItem;

                            string filename = Path.GetFileName(tempWpItem.FileName);

                            if (IsSystemFile(tempWpItem.FileName) && filename.ToUpper() == compleeteassignmentTypeList[j].Wpfilenamedef.ToUpper()
                                || (!IsSystemFile(tempWpItem.FileName)))
                                wpTemplateList = WPTemplateListClass.AddToWPTemplate(tempWpItem.MallName, tempWpItem.FileName, wpTemplateList);

                        }
                    }
                }
            }
            NotifyChanged("WPTemplateList");
        }
        /// <summary>
        /// Compares the file's folder plus a backslash with ProgramPath, ignoring case. For
        /// example, C:\Prog\a.wpt gives C:\Prog\, which matches a ProgramPath of c:\prog\. File
        /// names elsewhere in this class are appended straight to ProgramPath, so it is expected to
        /// end in a separator.
        /// </summary>
        private bool IsSystemFile(string _path)
        {
            string extractDir = Path.GetDirectoryName( _path)+"\\";
            string sysDir = TMEPGlobal.GetInstance().ProgramPath;

            if (extractDir.ToUpper() == sysDir.ToUpper())
                return true;
            else
                return false;
        }
        /// <summary>
        /// Applies a check state from the view to one row of the Wp file list. An index of -1 is
        /// ignored.
        /// </summary>
        internal void WPListCheckedUpdate(int selectedIndex,bool state)
        {
            if (wpFileList != null && selectedIndex != -1 && wpFileList[selectedIndex].WpffileChecked != !wpFileList[selectedIndex].WpffileChecked)
                wpFileList[selectedIndex].WpffileChecked = state;
        }
        /// <summary>
        /// Adds to WpColl every Wp archive of the template types that the country-specific settings
        /// allow. The byte array is passed by ref only because the call needs one.
        /// </summary>
        public void ReadWpTemplates()
        {
            TTemplateTypes wpTemplateTypes = templateGuideStruct.AuditStorageUnit.CountrySpecific.PossibleWpTemplateTypes();
            byte[] dummy = null;
            TWpTemplateFunctions.Instance.AddMallToCollection(WpColl, wpTemplateTypes, ref dummy);
        }


        /// <summary>
        /// Does nothing when WpColl is empty. Otherwise it rebuilds the template list, selects the
        /// first template whose file name matches the Wpfilename of the selected
        /// amount-of-documentation row (ignoring case), and refreshes the current-file list
        /// unchecked. The loop reads SelectedAmountOfDocumentationIndex only when wpTemplateList
        /// has rows, and AddWPTemplateList fills it only when that index is not -1.
        /// </summary>
        private void PopulateWpDropBoxes()
        {
            if (WpColl != null && WpColl.Count > 0)
            {

                AddWPTemplateList(WpColl);
                for (int i = 0; i < wpTemplateList.Count; i++)
                {
                    if (System.IO.Path.GetFileName(wpTemplateList[i].TemplatePath).ToUpper() == System.IO.Path.GetFileName(amountOfDocumentationList[SelectedAmountOfDocumentationIndex].Wpfilename).ToUpper())
                    {
                        SelectedWPTemplateIndex = i;
                        break;
                    }
                }
              
                UpdateCurrentTemplateList(false);
            }
        }
        /// <summary>
        /// Lists the Dgd templates in the file with the caption shown as document caption, two
        /// spaces, a dash, two spaces and the archive name. When the file has no models, the list
        /// stays empty and the enable flag is left as it was.
        /// </summary>
        private void UpdateCurrentTemplateList(bool selected)
        {
            wpCurrentFileList.Clear();
            
            bool canDelete = true;
            if (templateGuideStruct.AuditStorageUnit.DgdModelManager.ModelsCount > 0)
            {
                WPCurrentFileListViewEnabled = true;
                for (int i = 0; i < templateGuideStruct.AuditStorageUnit.DgdModelManager.ModelsCount; i++)
                {
                    TDocumentGeneratorModel dgT = templateGuideStruct.AuditStorageUnit.DgdModelManager.Models[i];

                    TAuditWpTemplateAttribute wpTemplateAttribute = TWpRoutines.GetWpTemplateAttribute(dgT);

                    // canDelete is worked out again for each model and is false when the
                    // template's document GUID identifies an audit report.
                    canDelete = !TMvAuditReportDanModel.IsAuditReport(wpTemplateAttribute.TemplateDocIdGuid );

                    wpCurrentFileList = WPFileCurrentListClass.AddToCurrentWPList(
                        wpTemplateAttribute.TemplateDocCaption + "  -  " + wpTemplateAttribute.TemplateArchiveName,
                        wpTemplateAttribute.TemplateArchiveFileName,
                        wpTemplateAttribute.TemplateDocIdGuid,
                        false,
                        canDelete,
                        wpCurrentFileList);
                }
                SelecAllCurrWpFiles(selected);
                NotifyChanged("WPCurrentFileList");
            }
        }
        /// <summary>
        /// Writes the company type of the selected business form to the file.
        /// selectedbusinessFormIndex must point at an existing row.
        /// </summary>
        internal void UpdateBusinessForm()
        {
            TCompData.SetCompanyType(templateGuideStruct.AppStorageUnit,
                    BusinessFormList[selectedbusinessFormIndex].CompanyType);
        }
        /// <summary>
        /// Fills the business form list and selects an entry. The list is filtered by the client's
        /// person type when client data could be read, and taken in full otherwise. The stored
        /// company type is selected when present, else the default entry, which is also written to
        /// the file.
        /// </summary>
        private void UpdateBusinessFormList()
        {

            businessFormList.Clear();
            TObjectList compClientList;
            TPersonType personType = TPersonType.pytUnknown;
            int regulatoryId = 0;
            bool success = false;
            string clId;
            // Client data is looked up for a bureau file using Klient_Id, or for a standalone file
            // that has a TgPreKlient_Id.
            if(templateGuideStruct.AuditStorageUnit.IsBureauFile || !string.IsNullOrEmpty(App.auditApp.CurrentClientIDS.TgPreKlient_Id))//standalone with bureau
            {
                if (templateGuideStruct.AuditStorageUnit.IsBureauFile)
                    clId = App.auditApp.CurrentClientIDS.Klient_Id;
                else
                    clId = App.auditApp.CurrentClientIDS.TgPreKlient_Id;


                success = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetDataFromClient(templateGuideStruct.AuditStorageUnit, clId, ref personType,ref regulatoryId);
                // The person type from the client is stored on CurrentClientIDS, where
                // GetCompanyList reads it below.
                App.auditApp.CurrentClientIDS.TgPersonType_id = personType;

                // For every language except Swedish, the company type is also set from the lists
                // for that person type.
                if (!App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.SVE, StringComparison.OrdinalIgnoreCase))
                    TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.SetCompanyTypeFromLists(templateGuideStruct.AuditStorageUnit, personType);
            }
            // With client data, a list of a single entry leaves nothing to choose, so the box is
            // disabled. Without client data, the full list is offered and the box stays enabled.
            if ( templateGuideStruct.AuditStorageUnit.IsBureauFile || success)
            {                
                compClientList = TReTigerConnection.GetCompanyList(App.auditApp.CurrentClientIDS.TgPersonType_id);
                if (compClientList.Count == 1  )//if no companytype in list
                    BusinessFormEnabled = false;
                else
                    BusinessFormEnabled = true;
            }
            else//account row file is not from client = not connected to tiger database
            {
                compClientList = TReTigerConnection.GetCompanyList();
                BusinessFormEnabled = true;
            }
            // Swedish files always keep the business form box enabled, even when only one entry
            // exists.
            if (!BusinessFormEnabled)
            {
                BusinessFormEnabled = App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.SVE, StringComparison.OrdinalIgnoreCase);
            }
            for (int i = 0; i < compClientList.Count; i++)
            {
                businessFormList = BusinessFormClass.AddToBusinessFormList(
                    (compClientList.List[i] as TCompanyObj).CompanyType,
                    (compClientList.List[i] as TCompanyObj).PersonType,
                    (compClientList.List[i] as TCompanyObj).DefaultCompany,
                    (compClientList.List[i] as TCompanyObj).OldCompanyType,
                    businessFormList);
            }
            // The stored company type must match a CompanyType exactly. If it matches no entry,
            // the index stays as it was.
            string currentCompType = TCompData.GetCompanyType(templateGuideStruct.AppStorageUnit);
            if (currentCompType != "")
            {
                 //a dialog has been opend and closed previously, and there is a connection in databasefile with current companytype. Select    this compType as current compType
                for (int i = 0; i < businessFormList.Count; i++)
                {                    
                    if (currentCompType == businessFormList[i].CompanyType)
                    {
                        SelectedbusinessFormIndex = i;
                        break;
                    }                    
                }

            }
            else
            {
                //no companytype in current file and no current client or broken connection
                for (int i = 0; i < businessFormList.Count; i++)
                {
                    // Only the first default entry is used. With no default entry, nothing is
                    // selected and IsOkToFinnish blocks OK.
                    if (businessFormList[i].DefaultCompany)
                    {
                        TCompData.SetCompanyType(templateGuideStruct.AppStorageUnit, businessFormList[i].CompanyType);
                        SelectedbusinessFormIndex = i;
                        break;
                    }
                }

            }
            NotifyChanged("BusinessFormList");
        }
        /// <summary>
        /// Applies the dialog's choices in order: account conversion, row manager, ATG, selection
        /// queries and Wp templates, then the documentation-guide nodes, the business form and the
        /// shared closing steps.
        /// </summary>
        private void FinalizeChanges()
        {
            OkToContiniue = true;
            // Converts accounts only when the stored chart GUID equals one fixed value, the new
            // chart equals another fixed value, the first financial year has a start date, and the
            // dialog was opened for year conversion or from anywhere but the file menu or toolbar.
            if ((templateGuideStruct.CalledFromType == TCalledFromType.tcfYearConversion && AnyFinancialYears(templateGuideStruct.AuditStorageUnit) &&
                templateGuideStruct.AuditStorageUnit.GetMetadataValue(TReMetaData.mdAccountingClassGuid) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}" &&
                templateGuideStruct.NewChartOfAccounts == "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}")
                ||
                (templateGuideStruct.CalledFromType != TCalledFromType.tcfFileMenuOrToolbar && templateGuideStruct.NewChartOfAccounts == "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}"
                && AnyFinancialYears(templateGuideStruct.AuditStorageUnit) &&
                templateGuideStruct.AuditStorageUnit.GetMetadataValue(TReMetaData.mdAccountingClassGuid) == "{8B553F4E-3A1E-4A35-A598-23FE092199C4}"))
            {
                OkToContiniue = TReConvertAccounts.Convert();
            }
            // When the conversion returns false, the template steps below are skipped, but the
            // documentation-guide nodes, the business form and CommonEndingDialog still run.
            if (OkToContiniue)
            {
                // SetNewRowmanager fills the path only when a new row type was chosen, so an empty
                // path means the row manager is left alone.
                SetNewRowmanager();
                if (templateGuideStruct.NewAccountsManagerFilePath != "")
                {

                    templateGuideStruct.AuditStorageUnit.UpdateRowManagerTemplate(templateGuideStruct.NewAccountsManagerFilePath, (KeepAccRowType && KeepAccClass));

                    // The chart GUID written here is the one GetAccountRowManagerLawStr stored in
                    // templateGuideStruct when the row types were last read.
                    templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAccountingClassGuid, templateGuideStruct.NewChartOfAccounts);

                    templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAccountClassPersonSelectedLawID, TCompData.GetCompanyType(templateGuideStruct.AppStorageUnit));

                    templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAccountListPersonTypeFilter, templateGuideStruct.NewChartOfAccountsFilter);

                    templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAccountRowManagerTemplateDescription, templateGuideStruct.NewAccountsManagerDescription);

                    templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAccountRowManagerTemplateName, templateGuideStruct.NewAccountsManagerTemplateName);
                    

                    TCompData.SetClosingAccRowMFileImport_DateOfFileImport(templateGuideStruct.AppStorageUnit, true);
                }
                // UpdateATG runs before the selection queries are handled, so those steps act on
                // the audit step template that is now loaded.
                UpdateATG();
                // When queries exist and the box is unchecked, they are removed only after a yes
                // to the confirmation. When none exist and the box is checked, template
                // connections are inserted for all posts.
                if (UseSelectionQueries_Visible)
                {
                    if (TAuditStepHandler.SelectionQueriesExists(templateGuideStruct.AuditStorageUnit))
                    {
                        if (!UseSelectionQueries && TMEPMessages.AskMsg((int)TTagIndex.ptiRemoveSelectionFromTemplate, "Alle Udvalgs-spørgsmål vil blive fjernet fra Udførelse - Regnskabsposter. Tilpasninger og rapporter vil blive slettet.\r\nVil du fortsætte?", TAskMsgBtn.ambYesNo) == TAskMsgResult.amrYes)
                        {
                            TAuditStepHandler.RemoveAllSelectionQueries(templateGuideStruct.AuditStorageUnit);
                        }
                    }
                    else
                    {
                        if (UseSelectionQueries)
                            TAuditStepHandler.InsertTemplateConnectionsForAllPosts(templateGuideStruct.AuditStorageUnit, false);
                    }
                }

                // A reload happens only when UpdateWpTemplate picked an archive and the existing
                // template is not kept. All views are closed and the start page is activated
                // before templates change.
                UpdateWpTemplate();
                if (templateGuideStruct.NewWpFilePath != "" && templateGuideStruct.DocSelect != null && !KeepWpTemplate)
                {
                    TViewUtils.CloseAllViews();
                    NavigationViewInterface.TNavigationViewServices.NavigationView.ActivateStartPage();
                    // Existing Dgd templates are deleted first only when every file row was
                    // checked. Otherwise, the chosen files are loaded next to those already in the
                    // file.
                    if (templateGuideStruct.DocSelect.AllFiles)
                        TWpRoutines.DeleteAllDgdTemplates(templateGuideStruct.AuditStorageUnit);

                    TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(templateGuideStruct.AuditStorageUnit, templateGuideStruct.NewWpFilePath, templateGuideStruct.DocSelect);
                }
                // Drops the modified audit report model and points the WWW system file name at the
                // Wp archive chosen at start-up.
                TModifyedAuditReportHandler.DeleteModel(templateGuideStruct.AuditStorageUnit);
                TModifyedAuditReportHandler.SetWWWSystemFileName(templateGuideStruct.AuditStorageUnit, LastActiveTemplateArchive);
            }
            // The choices are written to the documentation-guide nodes of year 1, where
            // SetDefaultValues and SetRegulatory read them the next time.
            TStrMd nodeBusinessForm = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/assignement-type") as TStrMd;
            nodeBusinessForm.Value = AssignmentTypeChoise;

            nodeBusinessForm = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/regulatory") as TStrMd;
            nodeBusinessForm.Value = choosenRegulatory;

            nodeBusinessForm = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc") as TStrMd;
            if(SelectedAmountOfDocumentationIndex!=-1)
                nodeBusinessForm.Value = AmountOfDocumentationChoise;
            //Business form is placed here so the XSL transform is done when updated values from other nodes. 
            UpdateBusinessForm();
            CommonEndingDialog();
        }
        /// <summary>
        /// Year conversion shows its task dialog before the changes are applied.
        /// </summary>
        public void FinnishDialog()
        {
            if (templateGuideStruct.CalledFromType == TCalledFromType.tcfYearConversion)
                YearConvTaskDialog.TYearConvTaskDialog.Execute();
            FinalizeChanges();
        }

        /// <summary>
        /// Builds DocSelect from the checked rows of wpFileList. It is a new empty list whenever
        /// the template is kept, no archive is known or no template is selected.
        /// </summary>
        private void UpdateWpTemplate()
        {
            bool allFiles = true;
            templateGuideStruct.DocSelect = new TWpSelectionList();
            if (!KeepWpTemplate)
            {
                if (LastActiveTemplateArchive != "")
                {
                    if (SelectedWPTemplateIndex >= 0)
                    {
                        TWpTemplateArchive choosenWpTemplate = new TWpTemplateArchive();
                        choosenWpTemplate.LoadMetadata(wpTemplateList[SelectedWPTemplateIndex].TemplatePath);

                        templateGuideStruct.NewWpMallName = (wpTemplateList[SelectedWPTemplateIndex]).TemplateName;
                        templateGuideStruct.NewWpFilePath = (wpTemplateList[SelectedWPTemplateIndex]).TemplatePath;


                        // For example, with three rows of which rows 0 and 2 are checked,
                        // DocSelect gets copies of FileList[0] and FileList[2] and AllFiles is
                        // false, so FinalizeChanges loads them without deleting the existing
                        // templates.
                        for (int i = 0; i < wpFileList.Count; i++)
                        {
                            if (wpFileList[i].WpffileChecked)
                            {
                                WpFileUnit.TWpFile wpff = choosenWpTemplate.Metadata.FileList[i];
                                templateGuideStruct.DocSelect.Add(wpff.Duplicate());
                            }
                            else
                                allFiles = false;
                        }
                        templateGuideStruct.DocSelect.AllFiles = allFiles;
                    }
                }
            }
        }

        /// <summary>
        /// True only when there is at least one financial year and year 1 starts after the zero
        /// date. It reads templateGuideStruct.AppStorageUnit.
        /// </summary>
        private bool AnyFinancialYears(AuditStorageUnit.TAuditStorageUnit auditStorageUnit)
        {
            if (TCompData.GetFinancialYearCount(templateGuideStruct.AppStorageUnit) > 0)
                return TCompData.GetStartFinancialYearTDateTime(templateGuideStruct.AppStorageUnit, 1) > TDateTime.Zero;
            else return false;
        }

        /// <summary>
        /// Acts on the ATG choice. It relies on both the choice index and the
        /// amount-of-documentation index being valid, as IsOkToFinnish requires before OK is
        /// enabled. The keep choice changes nothing.
        /// </summary>
        private void UpdateATG()
        {
            ATGChoiseListClass itemATG = atgchoiselist[SelectedATGChoiseIndex];

            string atgFilePath = amountOfDocumentationList[SelectedAmountOfDocumentationIndex].Atgfilename;
            string atgidString = itemATG.Atg_ch_id;
            bool haveAsTemplate = TAuditStepHandler.FindAuditStepTemplate(templateGuideStruct.AppStorageUnit) != null;


            if (atgidString == "asoKeepAuditSteps")
            {
            }
            else if (atgidString == "asoOpenStdAuditStepTemplate" || atgidString == "asoAarsoppgjoerAuditStepTemplate" || atgidString == "asoAarsregnskapOgLignAuditStepTemplate")
            {
                // The || chain short-circuits, so the confirmation is asked only when the file
                // already has an audit step template and the dialog was not opened from the file
                // menu or toolbar.
                if (!haveAsTemplate || templateGuideStruct.CalledFromType == TCalledFromType.tcfFileMenuOrToolbar ||
                     TMEPMessages.AskMsg((int)TTagIndex.ptiYesOrNoAtgSwap, "Du har valgt ny skabelon. Dette vil nulstille dine bemærkninger, status m.v.. Vil du fortsætte?", TAskMsgBtn.ambYesNo) == TAskMsgResult.amrYes)
                {
                    // Norwegian files load the file named by the ATG choice itself; other
                    // languages load the ATG file of the selected amount-of-documentation row.
                    if(App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.NOR, StringComparison.OrdinalIgnoreCase))
                    {
                        LoadATGFile(TMEPGlobal.GetInstance().ProgramPath + itemATG.Atg_file_name);
                    }
                    else
                    {
                        LoadATGFile(TMEPGlobal.GetInstance().ProgramPath + atgFilePath);
                    }
                }
            }
            else if (atgidString == "asoOpenOwnCompanyTemplate")
            {
                // Needs at least one entry in atglist. The selected entry is loaded from its full
                // path without prefixing the program folder.
                if (atglist.Count > 0 && (!haveAsTemplate || templateGuideStruct.CalledFromType == TCalledFromType.tcfFileMenuOrToolbar || TMEPMessages.AskMsg((int)TTagIndex.ptiYesOrNoAtgSwap, "Du har valgt ny skabelon. Dette vil nulstille dine bemærkninger, status m.v.. Vil du fortsætte?", TAskMsgBtn.ambYesNo) == TAskMsgResult.amrYes))
                {
                    LoadATGFile(atglist[SelectedATGFileIndex].Atgfilepath);
                }
            }
            else if (atgidString == "asoMarkAllSteps")
            {
                // Marking all steps first loads the standard template for the amount of
                // documentation when the file has none, so there are steps to mark.
                if (!haveAsTemplate)
                {
                    LoadATGFile(TMEPGlobal.GetInstance().ProgramPath + atgFilePath);
                }
                TAuditStepHandler.MarkAllStepsInAllPosts(templateGuideStruct.AppStorageUnit, true);
            }
            else if (atgidString == "asoUnmarkAllSteps")
            {
                if (!haveAsTemplate)
                {
                    LoadATGFile(TMEPGlobal.GetInstance().ProgramPath + atgFilePath);
                }
                TAuditStepHandler.UnMarkAllStepsInAllPosts(templateGuideStruct.AppStorageUnit, true);
            }
        }

        /// <summary>
        /// Loads the audit step template and records its full file name. The description ID is
        /// updated only when the file's metadata can be read, so on failure the previous ID stays.
        /// </summary>
        private void LoadATGFile(string filename)
        {
            TAuditStepHandler.LoadTemplateFile(templateGuideStruct.AppStorageUnit, filename);
            templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAuditStepDescriptionFullFileName, filename);

            TTemplateMetaDataRec md = new TTemplateMetaDataRec();
            if (TTemplateHandler.GetMetaDataFromFile(filename, ref md))
            {
                string tempName = md.Name;

                templateGuideStruct.AuditStorageUnit.SetMetadataValue(TReMetaData.mdAuditStepDescriptionID, tempName);
            }
        }

        /// <summary>
        /// Selects the first template whose path equals the given one exactly, including case. If
        /// none matches, the index is left unchanged and false is returned.
        /// </summary>
        private bool SetWpTemplateInDropBox(string template)
        {
            bool templateFound = false;
            for (int i = 0; i < wpTemplateList.Count; i++)
            {
                if (wpTemplateList[i].TemplatePath == template)
                {
                    SelectedWPTemplateIndex = i;
                    templateFound = true;
                    break;
                }
            }
            if (templateFound)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sets every row of the Wp file list to the same check state.
        /// </summary>
        private void SelecAlltWpFiles(bool value)
        {
            for (int i = 0; i < wpFileList.Count; i++)
            {
                wpFileList[i].WpffileChecked = value;
            }
        }
        /// <summary>
        /// Sets every row of the current Wp list to the same check state.
        /// </summary>
        private void SelecAllCurrWpFiles(bool value)
        {
            for (int i = 0; i < wpCurrentFileList.Count; i++)
            {
                wpCurrentFileList[i].WpffileChecked = value;
            }
        }


        /// <summary>
        /// Chooses the regulatory, trying client data first, then the stored node, then the XML
        /// default. Indexes are assigned to the backing fields directly, so no change notification
        /// is raised for them.
        /// </summary>
        private void SetRegulatory()
        {
            BusinessFormEnabled = true;

            TPersonType personType = TPersonType.pytUnknown;
            // Client data is only read for Danish files that are bureau files or have a pre-client
            // id. Otherwise success stays false, and the regulatoryId of 1 is not used.
            int regulatoryId = 1;
            bool success = false; ;
            string clId;
            if ((templateGuideStruct.AuditStorageUnit.IsBureauFile || App.auditApp.CurrentClientIDS.TgPreKlient_Id != "") && App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.DAN, StringComparison.OrdinalIgnoreCase))//Standalone/bureauclient
            {
                if (templateGuideStruct.AuditStorageUnit.IsBureauFile)
                    clId = App.auditApp.CurrentClientIDS.Klient_Id;
                else
                    clId = App.auditApp.CurrentClientIDS.TgPreKlient_Id;

                success = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetDataFromClient(templateGuideStruct.AuditStorageUnit, clId, ref personType, ref regulatoryId);
            }
            Regulatory_ComboBox_Visible = !App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.SVE, StringComparison.OrdinalIgnoreCase);
            // The client's numeric regulatory is compared as text with RegulatoryId. When it
            // matches, the combobox is locked to it.
            if (success)//Set regulatoryComboBox to client regulatory id
            {

                for (int i = 0; i < regulatorylist.Count; i++)
                {
                    if (regulatorylist[i].RegulatoryId == regulatoryId.ToString())
                    {
                        selectedRegulatoryIndex = i;
                        choosenRegulatory = regulatorylist[i].RegulatoryId;
                        RegulatoryEnabled = false;
                        break;
                    }
                }
            }
            else
            {
                //Select from xml file

                TStrMd nodeBusinessForm = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/regulatory") as TStrMd;
                // Without client data the user may change the regulatory. An empty stored value
                // falls back to the first row marked default.
                RegulatoryEnabled = true;
                if (nodeBusinessForm.Value != "")
                {
                    for (int i = 0; i < regulatorylist.Count; i++)
                    {
                        if (regulatorylist[i].RegulatoryId == nodeBusinessForm.Value)
                        {
                            selectedRegulatoryIndex = i;

                            choosenRegulatory = regulatorylist[i].RegulatoryId;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < regulatorylist.Count; i++)
                    {
                        if (regulatorylist[i].DefaultRegulatory)
                        {
                            selectedRegulatoryIndex = i;

                            choosenRegulatory = regulatorylist[i].RegulatoryId;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Preselects every list. Row types must be read for the matched chart before their
        /// descriptions can be matched, and the amount-of-documentation list must be rebuilt after
        /// the assignment type is restored.
        /// </summary>
        public void SetDefaultValues()
        {

            bool firstTime = false;

            // Makes one tree item, found by a fixed GUID, visible or hidden according to the
            // stored client environment flag.
            TBoolMd nodeBool = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/clientenvironment") as TBoolMd;

            if (nodeBool != null)
            {
                TItemMd itemTemp = null;
                itemTemp = TItemMd.FindItemMdFromGuid("{003E982A-CD34-4E4D-A8B0-EFD78C638687}", App.auditApp.ActiveStorageUnit.GetTreeModel(false));
                if (itemTemp != null)
                    itemTemp.SetVisibleManually(nodeBool.Value);
            }

            SetRegulatory();

            // Files that already have an audit step template default to keeping their steps,
            // unless the dialog was opened from the file menu or toolbar; in every other case the
            // standard template is the default.
            if (TAuditStepHandler.FindAuditStepTemplate(templateGuideStruct.AppStorageUnit) != null && templateGuideStruct.CalledFromType != TCalledFromType.tcfFileMenuOrToolbar)
            {
                SetATGChoise("asoKeepAuditSteps");
                templateGuideStruct.AuditStepOptions = TAuditStepOptions.asoKeepAuditSteps;
            }
            else
            {
                SetATGChoise("asoOpenStdAuditStepTemplate");
                templateGuideStruct.AuditStepOptions = TAuditStepOptions.asoOpenStdAuditStepTemplate;
            }

            templateGuideStruct.IncomingATGTemplate = TAuditStepHandler.GetAuditStepVersion(templateGuideStruct.AppStorageUnit);

            string accountingClassGuid = templateGuideStruct.AuditStorageUnit.GetMetadataValue(TReMetaData.mdAccountingClassGuid);
            
            // A chart matches on its primary id, or on its second id when that is not empty, and
            // the first match reloads the row types for that chart.
            for (int i = 0; i < accountingClassList.Count; i++)
            {
                if (accountingClassList[i].CoaId == accountingClassGuid || ( accountingClassList[i].CoaId_2 != "" && accountingClassList[i].CoaId_2 == accountingClassGuid))
                {
                    selectedAccountingClassIndex = i;
                    ReadRowmanagerFiles();
                    break;
                }                
            }
            // A file opened from the file menu without a stored chart, and any dialog locked to
            // the newest chart, start at index 0.
            if(templateGuideStruct.CalledFromType == TCalledFromType.tcfFileMenuOrToolbar && accountingClassGuid == "")
            {
                selectedAccountingClassIndex = 0;//show NEW accountsmanager
                ReadRowmanagerFiles();
            }
            if (templateGuideStruct.LockToNewestChartOfAccount)
            {
                selectedAccountingClassIndex = 0;//show NEW amg.                
                ReadRowmanagerFiles();
            }

            // firstTime is true when index 0 is selected outside the file menu. Outside Danish it
            // disables keeping the chart.
            if (selectedAccountingClassIndex == 0 && templateGuideStruct.CalledFromType != TCalledFromType.tcfFileMenuOrToolbar)
                firstTime = true;

            KeepAccClass = accountingClassGuid != "" ;
            if (App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.DAN, StringComparison.OrdinalIgnoreCase))
            {
                KeepAccClassEnabled = true;
            }
            else
                KeepAccClassEnabled = !templateGuideStruct.LockToNewestChartOfAccount && (
                    templateGuideStruct.CalledFromType == TCalledFromType.tcfFileMenuOrToolbar ||
                    accountingClassGuid != "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}") && !firstTime;

            string templatename = templateGuideStruct.AuditStorageUnit.GetMetadataValue(TReMetaData.mdAccountRowManagerTemplateDescription);
            bool success = false;
            // The stored row manager description is compared exactly with each row's Description;
            // the first match is selected.
            for (int i = 0; i < accountRowTypeClassList.Count; i++)
            {
                if (accountRowTypeClassList[i].Description ==
                    templatename)
                {
                    selectedAccountRowTypeClassIndex = i;
                    success = true;
                    break;
                }
            }
            // With no row manager template loaded, the first row type is preselected and keeping
            // is switched off, because there is nothing to keep.
            if (!templateGuideStruct.AuditStorageUnit.AccountRowModelManager.IsTemplateLoaded())
            {
                KeepAccRowType = false;
                KeepAccRowTypeEnabled = false;

                selectedAccountRowTypeClassIndex = 0;
                AccountRowTypeClassListEnabled = true;

                DefaultRomanagerText = Properties.Resources.TemplateGuideWPF_AccountRowType_Defaulttext;
            }
            else
            {

                string rowManDefText = "";
                KeepAccRowType = true;
                KeepAccRowTypeEnabled = true;
                // A loaded template that matches no row shows its own description, or an empty
                // text, in place of a selection.
                if (!success)
                {
                    selectedAccountRowTypeClassIndex = -1;
                    if (templateGuideStruct.AuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description != null)
                        rowManDefText = templateGuideStruct.AuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description;

                    if (rowManDefText != "")
                        DefaultRomanagerText = rowManDefText;
                    else
                        DefaultRomanagerText = "";
                }
            }

            TStrMd nodeBusinessForm = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/assignement-type") as TStrMd;

            TStrMd nodeBusinessForm2 = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc") as TStrMd;


            // An older file may store only the amount of documentation. In that case the
            // assignment type is found through the complete-list entry whose AmDoctypeid equals
            // the stored value, and then matched by caption in the dropdown.
            if (nodeBusinessForm.Value == "" && nodeBusinessForm2.Value != "")
            {
                for (int i = 0; i < compleeteassignmentTypeList.Count; i++)
                {
                    if (compleeteassignmentTypeList[i].AmDoctypeid == nodeBusinessForm2.Value)
                    {
                        for (int j = 0; j < assignmentTypeList.Count; j++)
                        {
                            if (assignmentTypeList[j].Assignmenttype == compleeteassignmentTypeList[i].Assignmenttype)
                            {
                                selectedAssignmentTypeIndex = j;
                                AssignmentTypeChoise = assignmentTypeList[j].Assignmenttype;
                                break;
                            }
                        }
                        // The amount-of-documentation row is then matched by GradeOfDocumentation,
                        // the value FinalizeChanges stores.
                        if (selectedAssignmentTypeIndex != -1)
                        {
                            AddAmountOfDoc();
                            for (int j = 0; j < amountOfDocumentationList.Count; j++)
                            {
                                if (amountOfDocumentationList[j].GradeOfDocumentation == nodeBusinessForm2.Value)
                                {
                                    SelectedAmountOfDocumentationIndex = j;
                                    AmountOfDocumentationChoise = amountOfDocumentationList[j].GradeOfDocumentation;
                                    break;
                                }

                            }


                        }
                    }
                }

            }
            else
            {
                // Otherwise the stored caption is matched directly. AddAmountOfDoc runs either
                // way, and it leaves the list empty when no caption matched.
                for (int i = 0; i < assignmentTypeList.Count; i++)
                {
                    if (assignmentTypeList[i].Assignmenttype == nodeBusinessForm.Value)
                    {
                        selectedAssignmentTypeIndex = i;
                        AssignmentTypeChoise = assignmentTypeList[i].Assignmenttype;
                        break;
                    }

                }
                AddAmountOfDoc();
                if (nodeBusinessForm2.Value != "")
                {
                    for (int i = 0; i < amountOfDocumentationList.Count; i++)
                    {
                        if (amountOfDocumentationList[i].GradeOfDocumentation == nodeBusinessForm2.Value)
                        {
                            SelectedAmountOfDocumentationIndex = i;
                            AmountOfDocumentationChoise = amountOfDocumentationList[i].GradeOfDocumentation;
                            break;
                        }
                    }
                }
            }
            // WpTemplateExist fills the Old* fields (out). CurrentWpTemplate calls it again on
            // every read.
            KeepWpTemplate = TWpRoutines.WpTemplateExist(templateGuideStruct.AppStorageUnit, out OldWpVersion, out OldTemplateType, out OldWpTemplateName, out OldWpFilePath);
            TTemplateType templateTypeDummy = default(TTemplateType);
            // A kept template selects its own path in the dropdown; otherwise the country default
            // archive, if one is found, is selected.
            if (KeepWpTemplate)
            {
                LastActiveTemplateArchive = OldWpFilePath;
                SetWpTemplateInDropBox(LastActiveTemplateArchive);
            }
            else
            {
                string templateFileDummy = null;
                if (templateGuideStruct.AuditStorageUnit.CountrySpecific.GetDefaultWpTemplateArchive(out templateFileDummy, out templateTypeDummy))
                {
                    LastActiveTemplateArchive = templateFileDummy;
                    SetWpTemplateInDropBox(LastActiveTemplateArchive);
                }
            }

            // The keep box can only be ticked when a template exists, and the template choices are
            // locked while it is kept.
            KeepWpTemplateEnabled = KeepWpTemplate;

            WPTeplateListEnabled = !KeepWpTemplate;
            WPFileListViewEnabled = !KeepWpTemplate;
            // Selection queries are pre-checked only when they are in use for the file and already
            // exist.
            UseSelectionQueries = App.auditApp.GetUseAptaDocumentation(templateGuideStruct.AuditStorageUnit) && TAuditStepHandler.SelectionQueriesExists(templateGuideStruct.AuditStorageUnit);
            UseSelectionQueries_Visible = App.auditApp.GetUseAptaDocumentation(templateGuideStruct.AuditStorageUnit);
            UpdateBusinessFormList();

            KeepAccClass_Visible = true;

            Clientenvironment_Visible = App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.DAN, StringComparison.OrdinalIgnoreCase);

            SWE_K2K3_Info_Visible = App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.SVE,StringComparison.OrdinalIgnoreCase);

            CancelButton_Visible = true;

            // Client environment is offered only to Danish files and only when Dgd models exist;
            // otherwise its value is cleared.
            if (Clientenvironment_Visible)
            {
                ClientenvironmentEnabled = templateGuideStruct.AuditStorageUnit.DgdModelManager.ModelsCount > 0;
                if (!ClientenvironmentEnabled)
                    Clientenvironment = false;
                else
                {
                    TBoolMd nodespecial = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/clientenvironment") as TBoolMd;
                    Clientenvironment = nodespecial.Value;
                }
            }
        }
        /// <summary>
        /// Selects the ATG choice with the given id and enables the ATG file list only for the
        /// own-company choice. An unknown id selects -1 and leaves the list's enabled state as it
        /// was.
        /// </summary>
        public void SetATGChoise(string atgchid)
        {
            bool foundChId = false;
            for (int i = 0; i < atgchoiselist.Count; i++)
            {
                if (atgchoiselist[i].Atg_ch_id == atgchid)
                {
                    SelectedATGChoiseIndex = i;
                    foundChId = true;
                    if (atgchid == "asoOpenOwnCompanyTemplate")
                        AtgListViewEnabled = true;
                    else
                        AtgListViewEnabled = false;
                    break;
                }
            }
            if (!foundChId)
                SelectedATGChoiseIndex = -1;
        }
        /// <summary>
        /// Resets every pending value to empty. The cast to TAuditStorageUnit throws when the
        /// storage unit is of another type.
        /// </summary>
        public void InitStruct(TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TCalledFromType CalledFrom)
        {
            templateGuideStruct.AppStorageUnit = appStorageUnit;
            templateGuideStruct.AuditStorageUnit = (TAuditStorageUnit)appStorageUnit;

            templateGuideStruct.CalledFromNew = false;
            templateGuideStruct.CalledFromType = CalledFrom;
            templateGuideStruct.LockToNewestChartOfAccount = LockToNewestChartOfAccount;

            templateGuideStruct.NewChartOfAccounts = "";
            templateGuideStruct.NewChartOfAccountsFilter = "";
            templateGuideStruct.NewAccountsManagerTemplateName = "";
            templateGuideStruct.NewAccountsManagerFilePath = "";
            templateGuideStruct.NewAccountsManagerDescription = "";

            templateGuideStruct.NewWpMallName = "";
            templateGuideStruct.NewWpFilePath = "";
            templateGuideStruct.DocSelect = null;
            templateGuideStruct.IncomingATGTemplate = TAuditStepHandler.GetAuditStepVersion(templateGuideStruct.AuditStorageUnit);
        }

        /// <summary>
        /// Appends to atglist one row per standard audit step template of the types the country
        /// allows, with its metadata name and file path. The list is not cleared first.
        /// </summary>
        public void AddAtgFiles()
        {
            WeltaTix.Classes.LogFunctionCount.Add("{0C431A78-D301-4756-AC49-C909F035E6AD}");
            string templateTypeString = ReSimpleTypesUnit.Units.ReSimpleTypesUnit.TemplateTypesToString(templateGuideStruct.AuditStorageUnit.CountrySpecific.PossibleAuditStepTemplateTypes());
            TObjectList templateFilesList = TTemplateHandler.GetTemplateList(TTemplate.ttcStd, templateTypeString);
            TTemplateFile templtformat;
            string pathtemp;
            for (int i = 0; i < templateFilesList.Count; i++)
            {
                pathtemp = (templateFilesList.List[i] as TTemplateFile).FileName;
                templtformat = templateFilesList.List[i] as TTemplateFile;
                atglist = AuditATGFileClass.AddATGFile(
                    templtformat.TemplateMetaDataRec.Name,
                    pathtemp, atglist);
            }
            NotifyChanged("AtgList");
        }

        /// <summary>
        /// Reads acc-list/acc-item from chart-of-account.xml. Every child must exist, or reading
        /// InnerText throws, even for children whose values are read but not passed on.
        /// </summary>
        public void LoadAccountingClass()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(TMEPGlobal.GetInstance().ProgramPath + "chart-of-account.xml");
            XmlNode modelroot = doc.DocumentElement;

            XmlNodeList nodeRoomList = modelroot.SelectNodes("acc-list/acc-item");
            foreach (XmlNode node in nodeRoomList)
            {
                var def = node.SelectSingleNode("default").InnerText;
                var caption = node.SelectSingleNode("caption").InnerText;
                var hint = node.SelectSingleNode("hint").InnerText;
                var law = node.SelectSingleNode("law-of-template").InnerText;
                var coaId = node.SelectSingleNode("coa-id").InnerText;
                var coaId2 = node.SelectSingleNode("coa-id-2").InnerText;

                accountingClassList = AccountingClass.AddAccountingClass(
                    caption,
                    law,
                    coaId,
                    coaId2,
                    accountingClassList);
            }
            NotifyChanged("AccountingClassList");
        }
        /// <summary>
        /// Reads atg-ch-list/atg-ch-item from atg-choise-list.xml. A default text of exactly "t"
        /// marks the default choice.
        /// </summary>
        private void AddATGChoiseList()
        {
            atgchoiselist.Clear();
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(TMEPGlobal.GetInstance().ProgramPath + "atg-choise-list.xml");
            XmlNode modelroot = doc.DocumentElement;

            XmlNodeList nodeRoomList = modelroot.SelectNodes("atg-ch-list/atg-ch-item");
            foreach (XmlNode node in nodeRoomList)
            {
                var def = node.SelectSingleNode("default").InnerText;
                var caption = node.SelectSingleNode("caption").InnerText;
                var hint = node.SelectSingleNode("hint").InnerText;
                var id = node.SelectSingleNode("atg-id").InnerText;
                var fnacti = node.SelectSingleNode("atg-file-name").InnerText;
                var fnaswt = node.SelectSingleNode("dgd-template-file-name").InnerText;

                atgchoiselist = ATGChoiseListClass.AddATGChoise(
                def == "t",
                caption,
                hint,
                id,
                fnacti,
                fnaswt,
                atgchoiselist);
            }
            NotifyChanged("ATGChoiseClassList");
        }

        /// <summary>
        /// Builds the law filter for row manager templates and, as a side effect, stores the chart
        /// id and filter in templateGuideStruct. It needs a valid selectedAccountingClassIndex,
        /// since -1 throws.
        /// </summary>
        public string GetAccountRowManagerLawStr()
        {
            string temp = "";
            if (App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.NOR, StringComparison.OrdinalIgnoreCase))
            {
                string s = TCompData.GetCompanyType(templateGuideStruct.AppStorageUnit);
                string converted;
                // For example, a Norwegian company type of Allmennaksjeselskap (ASA) appends ASA
                // to the chart's Lawstring; any type other than the two listed appends AS.
                if (s.Equals("Aksjeselskap (AS)"))
                    converted = "AS";
                else if (s.Equals("Allmennaksjeselskap (ASA)"))
                    converted = "ASA";
                else
                    converted = "AS";
                temp = accountingClassList[selectedAccountingClassIndex].Lawstring + converted;
            }
            else if (App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.SVE, StringComparison.OrdinalIgnoreCase))
            {

                temp = accountingClassList[selectedAccountingClassIndex].Lawstring;
            }
            else if (App.auditApp.ActiveStorageUnit.LocalLanguage.Equals(AvalibleLanguageStrings.DAN, StringComparison.OrdinalIgnoreCase))
            {

                temp = accountingClassList[selectedAccountingClassIndex].Lawstring;
            }
            else
                temp = "";
            templateGuideStruct.NewChartOfAccounts = accountingClassList[selectedAccountingClassIndex].CoaId;
            templateGuideStruct.NewChartOfAccountsFilter = temp;
            return temp;
        }
        /// <summary>
        /// Takes the file name, name and description of the chosen row type from FMetaDataList at
        /// the same index. When the row type is kept or nothing is selected, all three are cleared.
        /// </summary>
        private void SetNewRowmanager()
        {

            if (!KeepAccRowType && SelectedAccountRowTypeClassIndex > -1)
            {
                TTemplateMetadata templatemetadataTemp = FMetaDataList.List[selectedAccountRowTypeClassIndex] as TTemplateMetadata;
                templateGuideStruct.NewAccountsManagerFilePath= templatemetadataTemp.Filename;
                templateGuideStruct.NewAccountsManagerTemplateName= templatemetadataTemp.Name;
                templateGuideStruct.NewAccountsManagerDescription = templatemetadataTemp.Description;
            }
            else
            {

                templateGuideStruct.NewAccountsManagerFilePath= "";
                templateGuideStruct.NewAccountsManagerTemplateName= "";
                templateGuideStruct.NewAccountsManagerDescription= "";
            }
        }
        /// <summary>
        /// Clears both parallel lists and refills them from the *.arm files in the program folder
        /// that match the current law filter, keeping one row per metadata entry in the same order.
        /// </summary>
        public void ReadRowmanagerFiles()
        {
            FMetaDataList.Clear();
            accountRowTypeClassList.Clear();
            string law = GetAccountRowManagerLawStr();
            TTemplateManager.GetTemplateList(TMEPGlobal.GetInstance().ProgramPath, "*.arm", "AccountRowManager", law, TTemplateKind.tk_File, FMetaDataList, "");
            TTemplateMetadata templatemetadata;
            for (int i = 0; i < FMetaDataList.Count; i++)
            {
                templatemetadata = FMetaDataList.List[i] as TTemplateMetadata;
                AccountRowTypeClass.AddToAccountRowTypeClassList(templatemetadata.Description, accountRowTypeClassList);
            }
            NotifyChanged("AccountRowTypeList");
        }
        /// <summary>
        /// Enables deletion whenever the current Wp list has rows.
        /// </summary>
        private bool IsOkDeleteCurrWp()
        {
            return wpCurrentFileList.Count > 0;
        }
        /// <summary>
        /// Deletes, after a yes to the confirmation, every current template that is both checked
        /// and enabled. This takes effect in the file at once, even if the dialog is then
        /// cancelled, and the list is rebuilt unchecked afterwards.
        /// </summary>
        private void DeleteCurrWp()
        {
            if (wpCurrentFileList.Count > 0 && TMEPMessages.AskMsg((int)TTagIndex.ptiDeleteCurrentWp, "Dokumentskabelonen slettes permanent fra filen. Dette kan ikke fortrydes, selvom du vælger at annullere dialogen, uden at hente skabelonen igen.", TAskMsgBtn.ambYesNo) == TAskMsgResult.amrYes)
            {
                for (int i = 0; i < wpCurrentFileList.Count; i++)
                {
                    if (wpCurrentFileList[i].WpffileChecked && wpCurrentFileList[i].WpffileEnabled)
                    {
                        TWpRoutines.DeleteDgdTemplate(templateGuideStruct.AuditStorageUnit, wpCurrentFileList[i].WPfileCaption);
                    }
                }
                UpdateCurrentTemplateList(false);
            }
        }
        /// <summary>
        /// Every group needs a choice or its keep flag. The ATG choice needs a file as well when
        /// the own-company list is enabled, and a Wp template must be selected even when the
        /// template is kept.
        /// </summary>
        private bool IsOkToFinnish()
        {
            if (SelectedbusinessFormIndex != -1 && (SelectedAccountingClassIndex != -1 || KeepAccClass) && (SelectedAccountRowTypeClassIndex != -1 || KeepAccRowType)
                && SelectedAssignmentTypeIndex != -1 && SelectedAmountOfDocumentationIndex != -1 &&
                ((SelectedATGChoiseIndex != -1 && !AtgListViewEnabled) || (SelectedATGChoiseIndex != -1 && AtgListViewEnabled && SelectedATGFileIndex != -1))
                 && SelectedWPTemplateIndex != -1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Cancel is allowed only when the dialog was not opened from the file menu or toolbar.
        /// </summary>
        private bool IsOkToCancel()
        {
            return templateGuideStruct.CalledFromType != TCalledFromType.tcfFileMenuOrToolbar;
        }

        /// <summary>
        /// Ticking keep locks both Wp lists; either way the template and current lists are rebuilt.
        /// </summary>
        internal void KeepWpTemplate_ClickUpdate()
        {
            WPFileListViewEnabled = !KeepWpTemplate;
            WPTeplateListEnabled = !KeepWpTemplate;
            PopulateWpDropBoxes();
        }
        /// <summary>
        /// The row type list can be used only while the current row type is not kept.
        /// </summary>
        internal void KeepRowmanager_ClickUpdate()
        {
            AccountRowTypeClassListEnabled = !KeepAccRowType;
        }
        /// <summary>
        /// Enables the ATG file list only for the own-company choice. It requires a valid choice
        /// index, since -1 throws.
        /// </summary>
        internal void UpdateATGChoiseSelection()
        {
            if (atgchoiselist[SelectedATGChoiseIndex].Atg_ch_id == "asoOpenOwnCompanyTemplate")
                AtgListViewEnabled = true;
            else
                AtgListViewEnabled = false;
        }
        /// <summary>
        /// When opened from the file menu or toolbar, cancelling still finishes the dialog so that
        /// the choices are applied.
        /// </summary>
        internal void CancelDialog()
        {
            if (templateGuideStruct.CalledFromType == TCalledFromType.tcfFileMenuOrToolbar)
            {
                FinnishDialog();
            }
        }
        /// <summary>
        /// Runs after every finish: sends an analytics event with the audit step template version,
        /// regenerates the menu and converts post connections.
        /// </summary>
        private void CommonEndingDialog()
        {
            WK.Analytics.AnalyticsService.SendSingleEvent("TemplateGuide_NewATG", TAuditStepHandler.FindAuditStepTemplateFileVersion(templateGuideStruct.AuditStorageUnit));



            App.auditApp.MainForm.MenuBarGenerator.GenerateMenuFromRootItem();

            TBasicFunction.ConvertPostConnectionList();
            // When this dialog changed the file from a non-Mv to an Mv audit step template, the
            // risks of the company description and routine description forms are converted.
            if (templateGuideStruct.IncomingATGTemplate == TAuditStepTempVersion.ast_nonMvAuditStepTemp &&
                TAuditStepHandler.GetAuditStepVersion(templateGuideStruct.AuditStorageUnit) == TAuditStepTempVersion.ast_MvAuditStepTemp)
            {
                TRisk_Frame.ConvertRisks(templateGuideStruct.AuditStorageUnit,
                    TMvCompanyDescriptionModel.GetGroupSortedFormList(templateGuideStruct.AuditStorageUnit));
                TRisk_Frame.ConvertRisks(templateGuideStruct.AuditStorageUnit,
                    TMvRoutineDescriptionModel.GetGroupSortedFormList(templateGuideStruct.AuditStorageUnit));


            }

            // If the documentation-guide form exists in the tree, it is made the active page and
            // opened through a queued command using its address string.
            TMvFormItemMd documentationGuideFormItem = TMvFormItemMd.FindMvForm(templateGuideStruct.AuditStorageUnit.GetTreeModel(true), "documentation-guide");
            if (documentationGuideFormItem != null)
            {
                documentationGuideFormItem.SetActivePage = true;
                string strAddr = documentationGuideFormItem.GetAddress().GetAsString();
                App.auditApp.EnqueueCommand("ExecuteItemMdCommand", strAddr);
            }
        }
        #endregion Commands

        #region init's
        /// <summary>
        /// At this point no assignment type is selected, so AddAmountOfDoc only clears its list.
        /// Archives are read last, ready for PopulateWpDropBoxes.
        /// </summary>
        public void InitLists()
        {
            InitateRegulatorylist();
            InitateAssignmetList();
            AddAmountOfDoc();
            AddATGChoiseList();
            AddAtgFiles();

            AddAccountingClassList();

            ReadWpTemplates();
        }
        /// <summary>
        /// Writes the checkbox to the clientenvironment node before locking, so LockTreeItems and
        /// the stored value agree.
        /// </summary>
        internal void Clientenvironment_ClickUpdate()
        {

            TBoolMd nodeBool = MvUtilsUnit.TMvUtil.GetModel(templateGuideStruct.AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/clientenvironment") as TBoolMd;
            nodeBool.Value = Clientenvironment;
            Locknodes();
        }

        #endregion init's

    }
}
