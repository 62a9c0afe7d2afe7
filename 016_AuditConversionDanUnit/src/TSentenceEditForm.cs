/*
 * Modal dialog for browsing and editing a TSentenceList that the caller supplies through ShowDlg.
 * GetSentenceTree rebuilds a tree of stage nodes, optional category nodes below them, and leaf
 * nodes whose Data points at the sentence objects. Clicking a node copies its values into the
 * stage and category combo boxes, the description edit and the text memo. The buttons then add an
 * entry, edit the selected one or remove it, and the tree and combo lists are rebuilt from the
 * list afterwards. DataOk decides which buttons are enabled and whether the form may close, and
 * the form only changes the list in memory, never a file.
 */
using System;
using Elrevia.Delphi;using Elrevia.Vcl;using SentenceEditFormUnit;namespace SentenceEditFormUnit
{
[TUnitName("SentenceEditFormUnit")]
public partial class TSentenceEditForm:TForm{public TComboBox CategoryComboBox;public TEdit DescriptionEdit;public TMemo TextMemo;public TButton SaveAndCloseButton;public TButton MakeAnotherButton;public TButton Button3;public TButton HelpButton;public TLabel Label1;public TLabel Label2;public TLabel Label3;public TTreeView SentenceTreeView;public TLabel Label4;public TButton UpdateButton;public TButton DeleteButton;public TBevel Bevel1;public TComboBox StageComboBox;public TLabel Label5;
    /// <summary>
    /// Borrowed from the caller in ShowDlg; the form neither creates nor frees it.
    /// </summary>
    internal SentenceHandlerUnit.TSentenceList FSentenceList;
    /// <summary>
    /// Selecting another node only refreshes the button states; SentenceTreeViewClick is what fills
    /// the fields.
    /// </summary>
    public void SentenceTreeViewChange(object Sender, TTreeNode Node) => CategoryComboBoxChange(null);
    /// <summary>
    /// Applies the field values to the sentence behind the selected leaf; stage and category nodes
    /// carry no Data and are ignored.
    /// </summary>
    public void UpdateButtonClick(object Sender) {
        if (SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null) {
            try {
                // The wait cursor pushed here is popped in the finally block, even if Edit or the
                // rebuild throws.
                ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor((TCursor)(-11)); //HourGlass
                SentenceHandlerUnit.TSentence aSentence;
                aSentence = SentenceTreeView.Selected.Data as SentenceHandlerUnit.TSentence;
                // The index is looked up right before Edit because earlier re-sorts may have moved
                // the entry.
                FSentenceList.Edit(FSentenceList.IndexOf(aSentence), StageComboBox.Text, CategoryComboBox.Text, DescriptionEdit.Text, TextMemo.Text);
                SetStageList();
                // Rebuilt because after the edit the old leaf may sit in the wrong group or order.
                GetSentenceTree();
                StageComboBox.Text = "";
                CategoryComboBox.Text = "";
                DescriptionEdit.Text = "";
                TextMemo.Text = "";
            } finally { ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor(); }
        }
    }
    /// <summary>
    /// Removes the sentence behind the selected leaf by reference, rebuilds the tree and clears the
    /// four fields.
    /// </summary>
    public void DeleteButtonClick(object Sender) {
        if (SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null) {
            SentenceHandlerUnit.TSentence aSentence;
            aSentence = SentenceTreeView.Selected.Data as SentenceHandlerUnit.TSentence;
                FSentenceList.Remove(aSentence);
                GetSentenceTree();
                StageComboBox.Text = "";
                CategoryComboBox.Text = "";
                DescriptionEdit.Text = "";
                TextMemo.Text = "";
        }
    }
    /// <summary>
    /// Three cases: a leaf copies all four values; a level-0 stage node sets only the stage; any
    /// other node without Data is a category node, whose parent supplies the stage.
    /// </summary>
    public void SentenceTreeViewClick(object Sender) {
        if (SentenceTreeView.Selected != null) {
            if (SentenceTreeView.Selected.Data != null) {
                SentenceHandlerUnit.TSentence aSentence;
                aSentence = SentenceTreeView.Selected.Data as SentenceHandlerUnit.TSentence;
                StageComboBox.Text = aSentence.Stage;
                CategoryComboBox.Text = aSentence.Category;
                DescriptionEdit.Text = aSentence.Description;
                TextMemo.Text = aSentence.Text;
            } else if ((Sender as TTreeView).Selected.Level == 0) {
                StageComboBox.Text = SentenceTreeView.Selected.Text;
                CategoryComboBox.Text = "";
                DescriptionEdit.Text = "";
                TextMemo.Text = "";
            } else {
                StageComboBox.Text = SentenceTreeView.Selected.Parent.Text;
                CategoryComboBox.Text = SentenceTreeView.Selected.Text;
                DescriptionEdit.Text = "";
                TextMemo.Text = "";
            }
        }
    }
    /// <summary>
    /// Button states are worked out while the tree is still empty, so Update and Delete start
    /// disabled; after that the tree and both combo lists are filled.
    /// </summary>
    public void FormShow(object Sender) {
        try {
            ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor((TCursor)(-11)); //HourGlass
            CategoryComboBoxChange(null);
            GetSentenceTree();
            SetStageList();
            SetCategoryList();
        } finally { ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor(); }
    }
    /// <summary>
    /// Shared by the category box and tree selection: Save and Make Another need DataOk, Update
    /// also needs a selected leaf, and Delete needs only a selected leaf.
    /// </summary>
    public void CategoryComboBoxChange(object Sender) {
        SaveAndCloseButton.Enabled = DataOk();
        MakeAnotherButton.Enabled = DataOk();
        UpdateButton.Enabled = SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null && DataOk();
        DeleteButton.Enabled = SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null;
    }
    /// <summary>
    /// Adds the fields as a new sentence and clears only description and text, so stage and
    /// category stay filled for entering several sentences into one group in a row.
    /// </summary>
    public void MakeAnotherButtonClick(object Sender) {
        SaveData();
        GetSentenceTree();
        SetStageList();
        SetCategoryList();
        DescriptionEdit.Text = "";
        TextMemo.Text = "";
    }
    /// <summary>
    /// Cancel always closes without saving. Any other close is allowed only when DataOk holds, and
    /// then the fields are added as a new sentence; for example, an empty text memo blocks the
    /// close.
    /// </summary>
    public void FormCloseQuery(object Sender, ref bool CanClose) {
        CanClose = (ModalResult == TModalResult.mrCancel) || DataOk();
        if (DataOk() && ModalResult != TModalResult.mrCancel)
            SaveData();
    }
    /// <summary>
    /// Refills the stage drop-down with each distinct stage in list order; IsInList ignores case,
    /// so Audit and AUDIT appear only once.
    /// </summary>
    public void SetStageList() {
        int i;
        string aType = "";
        SentenceHandlerUnit.TSentence aSentence;
        StageComboBox.Items.Clear();
        for (i = 0; i <= FSentenceList.Count - 1; i++) {
            aSentence = FSentenceList[i];
            if (!IsInList(StageComboBox, aSentence.Stage))
                StageComboBox.Items.Add(aSentence.Stage);
        }
    }
    /// <summary>
    /// Same as SetStageList but for categories; an empty category shows up once as an empty item.
    /// </summary>
    public void SetCategoryList() {
        int i;
        string aType = "";
        SentenceHandlerUnit.TSentence aSentence;
        CategoryComboBox.Items.Clear();
        for (i = 0; i <= FSentenceList.Count - 1; i++) {
            aSentence = FSentenceList[i];
            if (!IsInList(CategoryComboBox, aSentence.Category))
                CategoryComboBox.Items.Add(aSentence.Category);
        }
    }
    public void HelpButtonClick(object Sender) => HelpSystemUnit.THelpSystem.ShowHelp("SentenceEdit_DLG");
    public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
        // Reacts only to a bare F1; with Shift, Ctrl or Alt held, the key is ignored here.
        if (Key == 0x70 /*VK_F1*/ && Shift == new TShiftState())
            HelpButtonClick(Sender);
    }
    /// <summary>
    /// Like CategoryComboBoxChange, except that Update and Delete also require a non-empty stage.
    /// </summary>
    public void StageComboBoxChange(object Sender) {
        SaveAndCloseButton.Enabled = DataOk();
        MakeAnotherButton.Enabled = DataOk();
        UpdateButton.Enabled = SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null && DataOk() && (Elrevia.Delphi.Units.System.WStrCmp(StageComboBox.Text, "") != 0);
        DeleteButton.Enabled = SentenceTreeView.Selected != null && SentenceTreeView.Selected.Data != null && (Elrevia.Delphi.Units.System.WStrCmp(StageComboBox.Text, "") != 0);
    }
    /// <summary>
    /// Switches only the four input controls; the buttons are left as they are.
    /// </summary>
    public void EnableDisable(bool b) {
        StageComboBox.Enabled = b;
        CategoryComboBox.Enabled = b;
        DescriptionEdit.Enabled = b;
        TextMemo.Enabled = b;
    }
    /// <summary>
    /// Rebuilds the tree from scratch. A sentence with a stage but no category goes directly under
    /// its stage node, and one with both goes under a category child. A sentence with an empty
    /// stage gets no node at all. Node texts are trimmed and matched case-sensitively, so stages
    /// that differ only in case get separate roots.
    /// </summary>
    internal void GetSentenceTree() {
        int i;
        bool found;
        TTreeNode aNode = null;
        TTreeNode aNode2;
        SentenceHandlerUnit.TSentence aSentence;
        SentenceTreeView.Items.Clear();
        for (i = 0; i <= FSentenceList.Count - 1; i++) {
            found = false;
            aNode = null;
            aNode2 = null;
            aSentence = FSentenceList[i];
            if (Elrevia.Delphi.Units.System.WStrCmp(aSentence.Stage, "") != 0 && (Elrevia.Delphi.Units.System.WStrCmp(aSentence.Category, "") == 0)) {
                aNode = FindRootNode(SentenceTreeView, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Stage));
                if (aNode == null) {
                    // Stage nodes are created without Data, which is how the click handlers tell
                    // them apart from leaves.
                    aNode = SentenceTreeView.Items.Add(null, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Stage));
                    SentenceTreeView.Items.AddChildObject(aNode, aSentence.Description, aSentence);
                } else {
                    SentenceTreeView.Items.AddChildObject(aNode, aSentence.Description, aSentence);
                }
                found = true;
            }
            if (!found && Elrevia.Delphi.Units.System.WStrCmp(aSentence.Stage, "") != 0 && Elrevia.Delphi.Units.System.WStrCmp(aSentence.Category, "") != 0) {
                aNode = FindRootNode(SentenceTreeView, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Stage));
                if (aNode == null)
                    aNode = SentenceTreeView.Items.Add(null, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Stage));
                // The category search covers only this stage's children, so the same category
                // under two stages yields two nodes.
                aNode2 = FindChildNode(aNode, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Category));
                if (aNode2 == null) {
                    aNode2 = SentenceTreeView.Items.AddChild(aNode, Elrevia.Vcl.Units.SysUtils.Trim(aSentence.Category));
                    SentenceTreeView.Items.AddChildObject(aNode2, aSentence.Description, aSentence);
                } else {
                    SentenceTreeView.Items.AddChildObject(aNode2, aSentence.Description, aSentence);
                }
                found = true;
            }
        }
        SentenceTreeView.FullExpand();
    }
    /// <summary>
    /// Stage, description and text must be non-empty, but category may be blank; e.g. stage Intro,
    /// empty category, description Opening and text Hello give true. Whitespace-only text counts as
    /// non-empty.
    /// </summary>
    internal bool DataOk() => !(Elrevia.Delphi.Units.System.WStrCmp(StageComboBox.Text, "") == 0 || Elrevia.Delphi.Units.System.WStrCmp(DescriptionEdit.Text, "") == 0 || Elrevia.Delphi.Units.System.WStrCmp(TextMemo.Text, "") == 0);
    /// <summary>
    /// Always appends a new entry, even when the fields were filled from an existing sentence.
    /// </summary>
    internal void SaveData() => FSentenceList.Add(StageComboBox.Text, CategoryComboBox.Text, DescriptionEdit.Text, TextMemo.Text);
    /// <summary>
    /// Linear search of the combo items with AnsiSameText, ignoring case; an empty box gives false.
    /// </summary>
    internal bool IsInList(TComboBox aComboBox, string aString) {
        int aType;
        bool Result = default;
        Result = false;
        for (aType = 0; aType <= aComboBox.Items.Count - 1; aType++) {
            Result = Elrevia.Vcl.Units.SysUtils.AnsiSameText(aComboBox.Items.get_Strings(aType), aString);
            if (Result)
                break;
        }
        return Result;
    }
    [TMethod(4u)]
    public static void ShowDlg(TSentenceEditForm.TSentenceEditFormClassType Self, SentenceHandlerUnit.TSentenceList SentenceList, [System.Runtime.InteropServices.In] string StartText = "") {
        TSentenceEditForm ASentenceEditForm;
        ASentenceEditForm = new TSentenceEditForm(null);
        try {
            ASentenceEditForm.EnableDisable(true);
            ASentenceEditForm.FSentenceList = SentenceList;
            ASentenceEditForm.TextMemo.Text = StartText;
            ASentenceEditForm.ShowModal();
        } finally { ASentenceEditForm.Free(); }
    }
    static TSentenceEditForm() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceEditFormUnit.Units.SentenceEditFormUnit).TypeHandle);
    public TSentenceEditForm(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
    [TIdentifier("CreateNew")]
    public TSentenceEditForm(System.ComponentModel.Component AOwner, int Dummy = 0, [System.Runtime.InteropServices.In] TCustomForm.CustomFormCreateOption a = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, a) {
    }
    /// <summary>
    /// Matches only StartNode's direct children, exactly and case-sensitively; returns null when
    /// none matches.
    /// </summary>
    static TTreeNode FindChildNode(TTreeNode StartNode, string aText) {
        int i;
        TTreeNode Result = default;
        string aString = "";
        Result = null;
        for (i = 0; i <= StartNode.Count - 1; i++) {
            aString = StartNode[i].Text;
            if (Elrevia.Delphi.Units.System.WStrCmp(aString, aText) == 0) {
                Result = StartNode[i];
                break;
            }
        }
        return Result;
    }
    /// <summary>
    /// Walks every node but accepts only a level-0 node whose text equals SucheItem exactly;
    /// returns null for a null tree, an empty search text or no match.
    /// </summary>
    static TTreeNode FindRootNode(TTreeView TV, string SucheItem) {
        int i;
        TTreeNode Result = default;
        string aString = "";
        if (TV == null || Elrevia.Delphi.Units.System.WStrCmp(SucheItem, "") == 0) {
        } else {
            for (i = 0; i <= TV.Items.Count - 1; i++) {
                aString = TV.Items[i].Text;
                if (TV.Items[i].Level == 0 && Elrevia.Delphi.Units.System.WStrCmp(SucheItem, aString) == 0) {
                    Result = TV.Items[i];
                    break;
                } else {
                    Result = null;
                }
            }
        }
        return Result;
    }
}
}
