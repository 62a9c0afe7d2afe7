/*
 * Shows a modal dialog in which the user picks shared audit files to merge into a target storage.
 * ShowDlg sets the folder, the file mask, the current file name and the share guid from the
 * target. It then calls ReadFiles, which keeps only the files in that folder whose stored share
 * guid matches the target's, and lists them checked in a check list box. SearchButtonClick lets
 * the user choose another folder, and AllFiles_ButtonClick swaps between the original mask and an
 * all-files mask; both rescan through ReadFiles and refill the list. OkButtonClick gathers the
 * path plus name of each checked item, together with the completion choice, into a
 * TSharedFormResObj. ShowDlg returns that object only when OK closed the dialog and at least one
 * file was chosen, and null otherwise.
 */
namespace SharedFileListFormUnit
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using AuditAppRes.Properties;
    using AuditUtilsUnit;
    
    
    #region Types in SharedFileListFormUnit
    
    [TUnitName("SharedFileListFormUnit")]
    public partial class TSharedFormResObj
    {
        /// <summary>
        /// Full file names (path plus name) chosen in the dialog, as set by OkButtonClick.
        /// </summary>
        public TStringList FileList;
        
        /// <summary>
        /// Copied from the "do complete" radio button when OK is pressed.
        /// </summary>
        public bool Complete;
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(SharedFormResObjSelf Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(SharedFormResObjSelf Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(SharedFormResObjSelf Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(SharedFormResObjSelf Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(SharedFormResObjSelf Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(SharedFormResObjSelf Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(SharedFormResObjSelf Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TSharedFormResObj()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SharedFileListFormUnit.Units.SharedFileListFormUnit).TypeHandle);
        }
    }
    
    [TUnitName("SharedFileListFormUnit")]
    public partial class TSharedFileListForm : TForm
    {
        public TPageControl Guide_PageControl;
        public TTabSheet TabSheet1;
        public TPanel GuideButton_Panel;
        public TShape Shape3;
        public TButton HelpButton;
        public TButton CloseButton;
        public TButton OkButton;
        public TPanel SharedFileListPanel;
        public TMemo MergeInfo_Memo;
        public TCheckListBox CheckListBox;
        public TButton AllFiles_Button;
        public TButton SearchButton;
        public TRadioButton DoCompleteFileSharingRadioButton;
        public TRadioButton NotCompleteFileSharingRadioButton;

        /// <summary>
        /// Handler that only repaints the check list box; its section and width arguments are
        /// ignored.
        /// </summary>
        public void RepaintListBox(object Sender, int ASection, int AWidth)
        {
            CheckListBox.Repaint();
        }
        /// <summary>
        /// Created in ShowDlg and appended to by OkButtonClick. It becomes the FileList of the
        /// result object.
        /// </summary>
        internal TStringList FFileStringList;

        /// <summary>
        /// Result object created in ShowDlg; ShowDlg returns it after the form is freed.
        /// </summary>
        internal TSharedFormResObj FSharedFormResObj;

        public TSharedFileListForm(Component AOwner) : 
                base(AOwner)
        {
        }
        
        /// <summary>
        /// Walks the files matching InPath+InMask and returns a TFileListObj for each file whose
        /// "shareguid" metadata equals InTargetShareGuid. The file named InCurrFileName is always
        /// skipped, compared without regard to case. When the app forces shared-file merging, each
        /// remaining file is first offered to the user in a Yes/Cancel prompt and is only
        /// considered on Yes. An empty folder, or a folder with no match, gives an empty list
        /// rather than null.
        /// </summary>
        [TMethod(4u)]
        public static TObjectList ReadFiles(SharedFileListFormSelf Self, string InPath, string InCurrFileName, string InMask, string InTargetShareGuid)
        {
            TObjectList Result = default;
            StorageTypes.TStorageMetaData MetaData;
            string FileName;
            bool HasCorrectShareGuid;
            TFileListObj FLItem;
            TSearchRec Sr = default;
            
            // The first lookup passes the mask and true. Later lookups pass false and the same Sr
            // by ref, so the walk depends on Sr carrying the search between calls.
            FileName = TAuditUtils.GetDirFile(TAuditUtils.AuditUtilsClassRef.Instance, InPath+InMask, true, ref Sr);
            // One metadata object is reused for every file and freed in the finally block, even if
            // reading a file throws.
            MetaData = new StorageTypes.TStorageMetaData();
            try {
                Result = new TObjectList();
                // A null or empty name from GetDirFile ends the walk.
                while (!string.IsNullOrEmpty(FileName))
                {
                    HasCorrectShareGuid = false;
                    if (AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceMergeSharedFile)
                    {
                        if (!SysUtils.AnsiSameText(InCurrFileName, FileName))
                        {
                            if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("Shall this file be merged? ->  " + InPath + FileName, TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbCancel}, 0) == (int)TModalResult.mrYes)
                            {
                                // Metadata is read only after the user answers Yes; Cancel leaves
                                // HasCorrectShareGuid false for this file.
                                StorageManagerUnit.TStorageManager.GetFileMetaData(InPath + FileName, MetaData, new AuditAppUnit.TAuditMetaDataUtils(null, false));
                                MetaData.set_MetaData("shareguid", InTargetShareGuid);
                                if ((MetaData != null) && (InTargetShareGuid == MetaData.get_MetaData("shareguid")))
                                    HasCorrectShareGuid = true;
                            }
                        }
                    }
                    else
                    {
                        if (!SysUtils.AnsiSameText(InCurrFileName, FileName))
                        {
                            // Without forced merging, every file except the current one has its
                            // metadata read and its share guid compared, with no prompt.
                            StorageManagerUnit.TStorageManager.GetFileMetaData(InPath + FileName, MetaData, new AuditAppUnit.TAuditMetaDataUtils(null, false));
                            if ((MetaData != null) && (InTargetShareGuid == MetaData.get_MetaData("shareguid")))
                                HasCorrectShareGuid = true;
                        }
                    }
                        
                    // Each kept item stores the bare file name and the folder separately; the
                    // later steps join them by plain concatenation.
                    if (HasCorrectShareGuid)
                    {
                        FLItem = new TFileListObj();
                        FLItem.FileName = FileName;
                        FLItem.Path = InPath;
                        Result.Add(FLItem);
                    }
                    
                    // Asks for the next match, passing only the folder this time.
                    FileName = TAuditUtils.GetDirFile(TAuditUtils.AuditUtilsClassRef.Instance, InPath, false, ref Sr);
                }
            } finally
            { MetaData.Free(); }
            return Result;
        }
        /// <summary>
        /// The fields from here to TargetAccessManagerShareGuid back the F-named properties below;
        /// ShowDlg sets them and the button handlers read them when they rescan.
        /// </summary>
        internal string Path;
        
        internal string Mask;
        
        internal string FOrgMask;
        
        internal string CurrFileName;
        
        internal string TargetAccessManagerShareGuid;

        /// <summary>
        /// Forwards to HelpButtonClick only when the key code matches and the shift state is empty.
        /// </summary>
        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            if ((Key == 112) && (Shift == 0))
                HelpButtonClick(Sender);
        }
        
        public void HelpButtonClick(object Sender)
        {
            HelpSystemUnit.THelpSystem.ShowHelp("kkklll");
        }
        
        /// <summary>
        /// Records the completion choice and appends path plus name for every checked row to
        /// FileStringList. It then hands that list to the result object and sets the OK button's
        /// modal result so the dialog closes with mrOk.
        /// </summary>
        public void OkButtonClick(object Sender)
        {
            int Num;
            FSharedFormResObj.Complete = DoCompleteFileSharingRadioButton.Checked;
            for (Num = 0; Num <= CheckListBox.Count - 1; Num++)
            {
                if (CheckListBox.get_Checked(Num))
                {
                    // Each row's object is the TFileListObj that was added with it, so path and
                    // name come from that object, not from the displayed text.
                    string FName = (CheckListBox.Items.get_Objects(Num) as TFileListObj).FileName;
                    string p = (CheckListBox.Items.get_Objects(Num) as TFileListObj).Path;
                    FileStringList.Add(p + FName);
                }
            }
            // Replaces the empty list that ShowDlg assigned, so FileList ends up holding exactly
            // the checked files. With none checked it is an empty list, and ShowDlg then returns
            // null.
            FSharedFormResObj.FileList = FFileStringList;
            OkButton.ModalResult = TModalResult.mrOk;
        }
        
        /// <summary>
        /// Rescans only if the folder dialog returns true; the chosen folder replaces FPath and
        /// stays in use for later mask toggles.
        /// </summary>
        public void SearchButtonClick(object Sender)
        {
            TObjectList FileObjList;
            int I;
            string InOutDir = null;
            if (ShowPathUnit.TShowPath.ShowPathDlgBox(ref InOutDir, ""))
            {
                FPath = InOutDir;
                FileObjList = TSharedFileListForm.ReadFiles(TObjectHelper.ClassType(this) as SharedFileListFormSelf, FPath, FCurrFileName, FMask, FTargetAccessManagerShareGuid);
                CheckListBox.Clear();
                for (I = 0; I <= FileObjList.Count - 1; I++)
                {
                    CheckListBox.AddItem((FileObjList.get_Items(I) as TFileListObj).FileName, FileObjList.get_Items(I));
                    CheckListBox.set_Checked(I, true);
                }
            }
        }
        
        /// <summary>
        /// Toggles between the original mask and the all-files mask taken from the resources, and
        /// swaps the button caption to name the other choice. It then rescans the current folder
        /// with the new mask. Comparing against FOrgMask decides which way to go: if the masks are
        /// equal the broad mask is chosen, otherwise the original is restored.
        /// </summary>
        public void AllFiles_ButtonClick(object Sender)
        {
            TObjectList FileObjList;
            int I;
            if (FMask == FOrgMask)
            {
                FMask = Resources.SharedFileListForm_AllWKAFiles;
                (Sender as TButton).Caption = Resources.SharedFileListForm_OrgMaskCaption;
            }
            else
            {
                FMask = FOrgMask;
                (Sender as TButton).Caption = Resources.SharedFileListForm_AllMaskCaption;
            }
            Caption = "";
            // The window caption shows the mask now in use.
            Caption = Resources.SharedFileListForm_CaptionText + "" + FMask;
            FileObjList = TSharedFileListForm.ReadFiles(TObjectHelper.ClassType(this) as SharedFileListFormSelf, FPath, FCurrFileName, FMask, FTargetAccessManagerShareGuid);
            CheckListBox.Clear();
            for (I = 0; I <= FileObjList.Count - 1; I++)
            {
                CheckListBox.AddItem((FileObjList.get_Items(I) as TFileListObj).FileName, FileObjList.get_Items(I));
                CheckListBox.set_Checked(I, true);
            }
        }
        
        /// <summary>
        /// The two radio buttons are kept opposite: unchecking one checks the other.
        /// </summary>
        public void NotCompleteFileSharingRadioButtonClick(object Sender)
        {
            DoCompleteFileSharingRadioButton.Checked = !NotCompleteFileSharingRadioButton.Checked;
        }
        
        public void DoCompleteFileSharingRadioButtonClick(object Sender)
        {
            NotCompleteFileSharingRadioButton.Checked = !DoCompleteFileSharingRadioButton.Checked;
        }

        /// <summary>
        /// Builds the form, takes its settings from TargetAppStorage, fills the list and shows it
        /// modally. It returns the result object or null, and the form is freed in the finally
        /// block whatever happens.
        /// </summary>
        [TMethod(4u)]
        public static TSharedFormResObj ShowDlg(SharedFileListFormSelf Self, AuditStorageUnit.TAuditStorageUnit TargetAppStorage)
        {
            TSharedFormResObj Result;
            TSharedFileListForm SharedFileListForm;
            TObjectList FileObjList;
            int Num;
            SharedFileListForm = new TSharedFileListForm(null);
            try {
                Result = null;
                // The folder of the target storage becomes the search folder, so the files listed
                // are its siblings.
                SharedFileListForm.FPath = SysUtils.ExtractFilePath(TargetAppStorage.FileName);
                // The mask wraps the original file name, without its extension, in wildcards and
                // adds the extension. For example, an OriginalFileName of "Report.wka" gives
                // "*Report*.wka".
                SharedFileListForm.FMask = "*" + SysUtils.ChangeFileExt(TargetAppStorage.AccessManager.OriginalFileName, "") + "*" + ".wka";
                // Saved so that AllFiles_ButtonClick can tell which mask is active and can restore
                // it.
                SharedFileListForm.FOrgMask = SharedFileListForm.FMask;
                // The name only, without the folder, so that ReadFiles can skip the target file
                // itself when matching bare names.
                SharedFileListForm.FCurrFileName = SysUtils.ExtractFileName(TargetAppStorage.FileName);
                SharedFileListForm.FTargetAccessManagerShareGuid = TargetAppStorage.AccessManager.ShareGuid;
                SharedFileListForm.Guide_PageControl.ActivePage = SharedFileListForm.TabSheet1;
                SharedFileListForm.AllFiles_Button.Caption = Resources.SharedFileListForm_AllMaskCaption;
                // The working list filled by OkButtonClick; the FileList created two lines down is
                // an empty default that OkButtonClick replaces.
                SharedFileListForm.FFileStringList = new TStringList();
                SharedFileListForm.FSharedFormResObj = new TSharedFormResObj();
                SharedFileListForm.FSharedFormResObj.FileList = new TStringList();
                SharedFileListForm.MergeInfo_Memo.Text = Resources.SharedFileListForm_MergeInfo;
                SharedFileListForm.Caption = "";
                SharedFileListForm.Caption = Resources.SharedFileListForm_CaptionText + " " + SharedFileListForm.FMask;
                // The first scan is the same scan the Search and AllFiles handlers repeat, so the
                // dialog opens already listing the matching files, all checked.
                FileObjList = TSharedFileListForm.ReadFiles(TObjectHelper.ClassType(SharedFileListForm) as SharedFileListFormSelf, SharedFileListForm.FPath, SharedFileListForm.FCurrFileName, SharedFileListForm.FMask, SharedFileListForm.FTargetAccessManagerShareGuid);
                SharedFileListForm.CheckListBox.Clear();
                for (Num = 0; Num <= FileObjList.Count - 1; Num++)
                {
                    SharedFileListForm.CheckListBox.AddItem((FileObjList.get_Items(Num) as TFileListObj).FileName, FileObjList.get_Items(Num));
                    SharedFileListForm.CheckListBox.set_Checked(Num, true);
                }
                // Any close other than OK returns null. OK with an empty FileList also returns
                // null, so a non-null result always holds at least one file.
                if (SharedFileListForm.ShowModal() == (int)TModalResult.mrOk)
                    if ((SharedFileListForm.FSharedFormResObj.FileList != null) && (SharedFileListForm.FSharedFormResObj.FileList.Count > 0))
                        Result = SharedFileListForm.FSharedFormResObj;
                    else
                        Result = null;
            } finally
            { SharedFileListForm.Free(); }
            return Result;
        }
        
        /// <summary>
        /// Read-only access to the working list; OkButtonClick appends to it through this property.
        /// </summary>
        [Browsable(false)]
        public TStringList FileStringList
        {
            get
            {
                return FFileStringList;
            }
        }
        
        [Browsable(false)]
        public string FPath
        {
            get
            {
                return Path;
            }
            set
            {
                Path = value;
            }
        }
        
        [Browsable(false)]
        public string FMask
        {
            get
            {
                return Mask;
            }
            set
            {
                Mask = value;
            }
        }
        
        [Browsable(false)]
        public string FCurrFileName
        {
            get
            {
                return CurrFileName;
            }
            set
            {
                CurrFileName = value;
            }
        }
        
        [Browsable(false)]
        public string FTargetAccessManagerShareGuid
        {
            get
            {
                return TargetAccessManagerShareGuid;
            }
            set
            {
                TargetAccessManagerShareGuid = value;
            }
        }
        /// <summary>
        /// Forces the unit's class constructor to run before this form type is used.
        /// </summary>
        static TSharedFileListForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SharedFileListFormUnit.Units.SharedFileListFormUnit).TypeHandle);
        }

        /// <summary>
        /// Creation path named CreateNew that passes all its arguments straight to the base form
        /// constructor.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TSharedFileListForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption Option) : 
                base(AOwner, Dummy, Option)
        {
        }
    }
    
    [TUnitName("SharedFileListFormUnit")]
    public partial class TFileListObj
    {
        /// <summary>
        /// Bare file name as returned by the directory walk, and the text shown in the check list
        /// box.
        /// </summary>
        public string FileName;
        
        /// <summary>
        /// Folder the file was found in. It is joined to FileName without adding a separator, so it
        /// must already end in one for the full name to be correct.
        /// </summary>
        public string Path;
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(FileListObjSelf Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(FileListObjSelf Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(FileListObjSelf Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(FileListObjSelf Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(FileListObjSelf Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(FileListObjSelf Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(FileListObjSelf Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TFileListObj()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SharedFileListFormUnit.Units.SharedFileListFormUnit).TypeHandle);
        }
    }
    #endregion
}
