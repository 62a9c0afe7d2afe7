/*
 * Edits checklist templates as a set of metadata fields plus an ordered list of questions, where
 * each list box entry carries a TCheckListItem in its Objects slot. ShowDlg creates the form,
 * calls Init, shows it modally and frees it; Destroy then frees the item objects through
 * ClearListboxObjects. LoadTemplateFile gets a stream from TTemplateHandler, parses the XML and
 * fills the controls and the list. SaveTemplateFile does the reverse: it builds the XML from the
 * controls and passes the stream and a metadata record to TTemplateHandler.SaveTemplate. The list
 * buttons act on QuestionListBox.ItemIndex, using values held in the item editor controls.
 */
namespace GenericCheckListEditorFormUnit {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using AuditBasicUnit;
    using System;
    using AuditAppUnit.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi.Units;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    
    
    [TUnitNameAttribute("GenericCheckListEditorFormUnit")]
    public partial class TGenericCheckListEditorForm : TForm {
        
        public TEdit FileNameEdit;
        
        public TLabel FileNameLabel;
        
        public TButton OpenButton;
        
        public TButton SaveButton;
        
        public TButton NewButton;
        
        public TButton CloseButton;
        
        public TPageControl PageControl1;
        
        public TTabSheet MetadataTabSheet;
        
        public TTabSheet ItemsTabSheet;
        
        public TSaveDialog SaveDialog;
        
        public TOpenDialog OpenDialog;
        
        /// <summary>
        /// Each entry's Objects slot holds the TCheckListItem for that question, and the form frees
        /// these objects in DeleteButtonClick, ClearListboxObjects and Destroy; the displayed
        /// string mirrors the item's FText.
        /// </summary>
        public TListBox QuestionListBox;
        
        public TBitBtn MoveUpBitBtn;
        
        public TBitBtn MoveDownBitBtn;
        
        public TButton DeleteButton;
        
        public TButton ChangeButton;
        
        public TButton InsertAfterButton;
        
        public TMemo QuestionMemo;
        
        public TLabel QuestionLabel;
        
        public TComboBox ColumnsComboBox;
        
        public TEdit HelpKeyWordEdit;
        
        public TMemo HelpTextMemo;
        
        public TEdit ConclusionCaptionEdit;
        
        public TEdit NoteCaptionEdit;
        
        public TLabel Label1;
        
        public TLabel ConclusionCaptionLabel;
        
        public TLabel NoteCaptionLabel;
        
        public TCheckBox MenuCheckBox;
        
        public TLabel Label2;
        
        public TCheckBox IsDefaultCheckBox;
        
        public TEdit VersionEdit;
        
        public TUpDown UpDown1;
        
        public TLabel Label3;
        
        public TEdit IdEdit;
        
        public TLabel IdLabel;

        public TLabel Label4;
        
        public TLabel Label5;
        
        public TButton GenerateNewIdButton;
        
        public TButton UseDefaultCaptionNoteButton;
        
        public TButton UseDefaultConclusionCaptionButton;

        public TButton DoNotUseNoteButton;

        public TButton DoNotUseConclusionButton;
        
        /// <summary>
        /// Owner-draw handler for the question list. Menu items get a different brush color when
        /// bit 0 of State is clear, and other items keep the brush as it is. Then the rectangle is
        /// filled and the entry string is drawn two pixels in from the left edge.
        /// </summary>
        public void QuestionListBoxDrawItem(global::System.Windows.Forms.Control Control, int Index, TRect Rect, TOwnerDrawState State) {
            TListBox LB = ((TListBox)(Control));
            // The as cast yields null for an entry without a TCheckListItem, and the check below
            // tolerates that.
            TCheckListItem FItem = QuestionListBox.Items.get_Objects(Index) as TCheckListItem;
            if (((FItem != null) 
                        && (FItem.FIsMenu
                        && ((((int)(State)) & 1) == 0)))) {
                LB.Canvas.Brush.Color = unchecked((TColor)(-16777201));
            }
            LB.Canvas.FillRect(Rect);
            LB.Canvas.TextRect(Rect, (Rect.Left + 2), Rect.Top, LB.Items.get_Strings(Index));
        }
        
        /// <summary>
        /// Swaps the selected entry with the one above it and keeps the selection on it. With index
        /// 0 or no selection (-1) nothing happens. Exchange moves the string and its attached
        /// object together.
        /// </summary>
        public void MoveUpBitBtnClick(object Sender) {
            int i = QuestionListBox.ItemIndex;
            if ((i > 0)) {
                QuestionListBox.Items.Exchange(i, (i - 1));
                QuestionListBox.ItemIndex = (i - 1);
            }
        }
        
        public void MoveDownBitBtnClick(object Sender) {
            int i = QuestionListBox.ItemIndex;
            // The upper bound keeps the last entry in place; with 5 entries, only indices 0..3 can
            // move down to 1..4.
            if (((i >= 0) 
                        && (i < (QuestionListBox.Count - 1)))) {
                QuestionListBox.Items.Exchange(i, (i + 1));
                QuestionListBox.ItemIndex = (i + 1);
            }
        }
        
        /// <summary>
        /// Copies the selected item's fields into the editing controls, so the Change and Insert
        /// after buttons work from them.
        /// </summary>
        public void QuestionListBoxClick(object Sender) {
            int i = QuestionListBox.ItemIndex;
            if ((i >= 0)) {
                TCheckListItem FItem = QuestionListBox.Items.get_Objects(i) as TCheckListItem;
                if ((FItem != null)) {
                    VersionEdit.Text = SysUtils.IntToStr(FItem.FVersion);
                    MenuCheckBox.Checked = FItem.FIsMenu;
                    IsDefaultCheckBox.Checked = FItem.FDefault;
                    QuestionMemo.Text = FItem.FText;
                }
            }
        }
        
        /// <summary>
        /// Builds a new item from the editing controls with a fresh id and inserts it just below
        /// the selection. With no selection ItemIndex is -1, so the item goes to index 0. StrToInt
        /// raises on non-numeric VersionEdit text before anything is inserted.
        /// </summary>
        public void InsertAfterButtonClick(object Sender) {
            int Index;
            TCheckListItem FItem;
            FItem = new TCheckListItem(TAuditBasic.CreateGUID(false), SysUtils.StrToInt(VersionEdit.Text), IsDefaultCheckBox.Checked, QuestionMemo.Text, MenuCheckBox.Checked);
            Index = QuestionListBox.ItemIndex;
            QuestionListBox.Items.InsertObject((Index + 1), FItem.FText, FItem);
            QuestionListBox.ItemIndex = (Index + 1);
        }
        
        /// <summary>
        /// Writes back only the text and the menu flag of the selected item and refreshes its
        /// displayed string; the item's version and default flag stay as they were.
        /// </summary>
        public void ChangeButtonClick(object Sender) {
            int Index;
            TCheckListItem FItem;
            Index = QuestionListBox.ItemIndex;
            if ((Index >= 0)) {
                FItem = QuestionListBox.Items.get_Objects(Index) as TCheckListItem;
                if ((FItem != null)) {
                    FItem.FText = QuestionMemo.Text;
                    FItem.FIsMenu = MenuCheckBox.Checked;
                    QuestionListBox.Items.set_Strings(Index, FItem.FText);
                }
            }
        }
        
        public void DeleteButtonClick(object Sender) {
            int Index;
            Index = QuestionListBox.ItemIndex;
            if ((Index >= 0)) {
                // The attached object is freed before its entry is removed, because after Delete
                // nothing in the form refers to it.
                TObjectHelper.Free(QuestionListBox.Items.get_Objects(Index));
                QuestionListBox.Items.Delete(Index);
            }
        }
        
        public void OpenButtonClick(object Sender) {
            // The open dialog starts in the executable's folder with the default extension xcl.
            PageControl1.ActivePage = MetadataTabSheet;
            OpenDialog.DefaultExt = "xcl";
            OpenDialog.InitialDir = SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName);
            if (OpenDialog.Execute()) {
                LoadTemplateFile(OpenDialog.FileName);
            }
            // These two lines run whatever the dialog result; PageControl1 is enabled here and in
            // NewButtonClick.
            FileNameEdit.Text = SysUtils.ExtractFileName(OpenDialog.FileName);
            PageControl1.Enabled = true;
        }
        
        public void SaveButtonClick(object Sender) {
            SaveDialog.DefaultExt = "xcl";
            // Saving starts in a Customer subfolder of the executable's folder, with the current
            // file name filled in.
            SaveDialog.InitialDir = SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Customer";
            SaveDialog.FileName = FileNameEdit.Text;
            if (SaveDialog.Execute()) {
                SaveTemplateFile(SaveDialog.FileName);
            }
            FileNameEdit.Text = SysUtils.ExtractFileName(SaveDialog.FileName);
        }
        
        /// <summary>
        /// Resets every metadata control, gives a new id, and frees and clears the existing items.
        /// It also seeds the item editors with version 1, default on and menu off. Combo index 0 is
        /// saved as "YesNo".
        /// </summary>
        public void NewButtonClick(object Sender) {
            PageControl1.ActivePage = MetadataTabSheet;
            FileNameEdit.Text = "";
            IdEdit.Text = TAuditBasic.CreateGUID(false);
            HelpTextMemo.Text = "";
            HelpKeyWordEdit.Text = "";
            NoteCaptionEdit.Text = GetDefaultNoteCaption();
            ConclusionCaptionEdit.Text = GetDefaultConclusionCaption();
            ColumnsComboBox.ItemIndex = 0;
            ClearListboxObjects();
            VersionEdit.Text = "1";
            MenuCheckBox.Checked = false;
            IsDefaultCheckBox.Checked = true;
            QuestionMemo.Text = "";
            PageControl1.Enabled = true;
        }
        
        /// <summary>
        /// An emptied caption is saved as an empty string; the Use default buttons restore the
        /// fixed captions from GetDefaultNoteCaption and GetDefaultConclusionCaption.
        /// </summary>
        public void DoNotUseNoteButtonClick(object Sender) {
            NoteCaptionEdit.Text = SysUtils.EmptyStr;
        }
        
        public void DoNotUseConclusionButtonClick(object Sender) {
            ConclusionCaptionEdit.Text = SysUtils.EmptyStr;
        }
        
        public void UseDefaultCaptionNoteButtonClick(object Sender) {
            NoteCaptionEdit.Text = GetDefaultNoteCaption(); 
        }

        public void UseDefaultConclusionCaptionButtonClick(object Sender) {
            ConclusionCaptionEdit.Text = GetDefaultConclusionCaption();
        }
        
        public void GenerateNewIdButtonClick(object Sender) {
            IdEdit.Text = TAuditBasic.CreateGUID(false);
        }
        
        /// <summary>
        /// Writes the editor into a checklist XML document with a metadata element built from the
        /// controls. A list element follows, with one item per list entry in list order. The XML
        /// goes into a memory stream, which SaveTemplate receives together with record R.
        /// </summary>
        internal void SaveTemplateFile([In] string TemplateName) {
            TCheckListItem FItem;
            int z, i;
            IXMLNode MetaNode;
            // R describes the template for the handler: checklist type, current internal app
            // version and the current time, with the remaining text fields empty.
            TemplatesUnit.TTemplateMetaDataRec R = default(TemplatesUnit.TTemplateMetaDataRec);
            R.AppVersion = AuditAppUnit.AuditApp.Version.Internal.ToString();
            R.Name = "";
            R.CreationDate = SysUtils.Now();
            R.LawOfTemplate = "";
            R.TemplateType = TemplatesUnit.TTemplate.tpCheckList;
            R.Description = "";
            TStream Stream = new TMemoryStream();
            IXMLDocument XmlDoc = new TXMLDocument(null);
            XmlDoc.SetOptions(0);
            XmlDoc.SetParseOptions((TParseOptions)4);
            XmlDoc.SetActive(true);
            XmlDoc.SetEncoding("ISO-8859-1");
            XmlDoc.SetDocumentElement(XmlDoc.CreateElement("checklist", ""));
            IXMLNode Node = XmlDoc.GetDocumentElement().AddChild("metadata", -1);
            Node.AddChild("id", -1).SetText(IdEdit.Text);
            Node.AddChild("help-text", -1).SetText(HelpTextMemo.Text);
            Node.AddChild("help-keyword", -1).SetText(HelpKeyWordEdit.Text);

            Node.AddChild("note-caption", -1).SetText(NoteCaptionEdit.Text);
            Node.AddChild("conclusion-caption", -1).SetText(ConclusionCaptionEdit.Text);

            // The columns element stores a name, not the combo index; TranslateColumnsStr maps the
            // name back to an index on load.
            Node.AddChild("columns", -1).SetText(TranslateComboBoxIndex(ColumnsComboBox.ItemIndex));

            Node = XmlDoc.GetDocumentElement().AddChild("list", -1);
            // z runs from 0 to Count-1, with i holding the last index. Each entry's object
            // supplies the id, default flag, version, menu flag and caption, with the booleans
            // written as "t" or "f".
            for (z = 0,i = (QuestionListBox.Count - 1); z <= i; z++) {
                FItem = QuestionListBox.Items.get_Objects(z) as TCheckListItem;
                MetaNode = Node.AddChild("item", -1);
                MetaNode.AddChild("id", -1).SetText(FItem.FId);
                MetaNode.AddChild("default", -1).SetText(StrUtils.IfThen(FItem.FDefault, "t", "f"));
                MetaNode.AddChild("ver", -1).SetText(SysUtils.IntToStr(FItem.FVersion));
                MetaNode.AddChild("menu", -1).SetText(StrUtils.IfThen(FItem.FIsMenu, "t", "f"));
                MetaNode.AddChild("caption", -1).SetText(FItem.FText);
            }
            // The finished document must be written into Stream before the stream is passed on.
            XmlDoc.SaveToStream(Stream);
            TemplatesUnit.TTemplateHandler.SaveTemplate(TemplateName, R, Stream);
        }
        
        /// <summary>
        /// Replaces the current items with those in the named template file. An empty name, or a
        /// null stream from GetDataStreamFromFile, leaves the list empty and the metadata controls
        /// unchanged.
        /// </summary>
        internal void LoadTemplateFile([In] string TemplateName) {
            TStream Stream;
            string TmpId;
            int TmpVer;
            bool TmpIsDefault, TmpIsMenu;
            string TmpCaption, TmpName;
            ClearListboxObjects();
            TmpName = TemplateName;
            if ((!string.IsNullOrEmpty(TmpName))) {
                Stream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(TmpName);
                if ((Stream != null)) {
                    try {
                        IXMLNode CL, Item;
                        IXMLDocument XMLContent = new TXMLDocument(null);
                        XMLContent.SetOptions(0);
                        XMLContent.SetParseOptions((TParseOptions)4);
                        XMLContent.LoadFromStream(Stream, 0);
                        // If the metadata element is missing, every LoadNode call returns an empty
                        // string. The fields then become empty and the columns combo falls back to
                        // index 0.
                        if (!(XMLContent.GetDocumentElement() == null)) {
                            CL = XMLContent.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
                            IdEdit.Text = LoadNode(CL, "id");
                            HelpTextMemo.Text = LoadNode(CL, "help-text");
                            HelpKeyWordEdit.Text = LoadNode(CL, "help-keyword");
                            NoteCaptionEdit.Text = LoadNode(CL, "note-caption");
                            ConclusionCaptionEdit.Text = LoadNode(CL, "conclusion-caption");
                            ColumnsComboBox.ItemIndex = TranslateColumnsStr(LoadNode(CL, "columns"));
                            CL = XMLContent.GetDocumentElement().GetChildNodes().FindNode("list", "");
                            // Walks every child of list and skips children with other names; each
                            // item's values come from its own child elements.
                            Item = CL.GetChildNodes().First();
                            if ((Item != null)) {
                                do {
                                    if ((Item.GetLocalName() == "item")) {
                                        TmpId = LoadNode(Item, "id");
                                        // Missing values get defaults: a missing or non-numeric
                                        // ver gives 1, default is true unless it is exactly "f",
                                        // and menu is true only for exactly "t". An item with
                                        // neither element therefore loads as default on, menu off.
                                        TmpVer = SysUtils.StrToIntDef(LoadNode(Item, "ver"), 1);
                                        TmpIsDefault = (LoadNode(Item, "default") != "f");
                                        TmpIsMenu = (LoadNode(Item, "menu") == "t");
                                        TmpCaption = LoadNode(Item, "caption");
                                        // The caption serves both as the displayed string and as
                                        // the item's FText.
                                        QuestionListBox.Items.AddObject(TmpCaption, new TCheckListItem(TmpId, TmpVer, TmpIsDefault, TmpCaption, TmpIsMenu));
                                    }
                                    Item = Item.NextSibling();
                                } while ((Item != null));
                            }
                        }
                    }
                    finally {
                        // The stream is freed even if parsing throws.
                        Stream.Free();
                    }
                }
            }
        }
        
        /// <summary>
        /// Frees each attached item from the last index down to 0, skipping entries without a
        /// TCheckListItem, and then clears the strings.
        /// </summary>
        internal void ClearListboxObjects() {
            int i;
            TCheckListItem FItem;
            for (i = (QuestionListBox.Count - 1); i >= 0; i--) {
                FItem = QuestionListBox.Items.get_Objects(i) as TCheckListItem;
                if ((FItem != null)) {
                    FItem.Free();
                }
            }
            QuestionListBox.Clear();
        }
        
        /// <summary>
        /// Runs after construction and before the form is shown: it gives the file name edit the
        /// scheme's disabled color and opens the form on the metadata page.
        /// </summary>
        internal void Init() {
            FileNameEdit.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            PageControl1.ActivePage = MetadataTabSheet;
        }
        
        internal string GetDefaultNoteCaption() {
            string result;
            result = "Sammanfattning";
            return result;
        }
        
        internal string GetDefaultConclusionCaption() {
            string result;
            result = "Slutsats";
            return result;
        }
        
        /// <summary>
        /// Creates an unowned form, shows it modally, and frees it in finally even if Init or
        /// ShowModal throws.
        /// </summary>
        public static void ShowDlg() {
            TGenericCheckListEditorForm Form = new TGenericCheckListEditorForm(null);
            try {
                Form.Init();
                Form.ShowModal();
            }
            finally {
                Form.Free();
            }
        }
        
        /// <summary>
        /// Disposed_ makes a second call do nothing. The item objects are freed before base
        /// destruction, while the list box still exists.
        /// </summary>
        public override void Destroy() {
            if (!Disposed_) {
                ClearListboxObjects();
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        
        public TGenericCheckListEditorForm(Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Maps the combo index to the stored columns name; any other index, including -1, gives
        /// "YesNo".
        /// </summary>
        private static string TranslateComboBoxIndex(int Index) {
            switch (Index) {
                case 0:
                    return "YesNo";
                case 1:
                    return "YesNoNa";
                case 2:
                    return "CheckedNa";
            }
            return "YesNo";
        }
        
        /// <summary>
        /// Returns the text of the named direct child after FilterCrLf, or an empty string when the
        /// parent or the child is absent.
        /// </summary>
        private static string LoadNode(IXMLNode ParentNode, [In] string NodeName) {
            string result;
            IXMLNode N;
            result = "";
            if ((ParentNode != null)) {
                N = ParentNode.GetChildNodes().FindNode(NodeName, "");
                if ((N != null)) {
                    result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, N.GetText());
                }
            }
            return result;
        }
        
        /// <summary>
        /// Reverses TranslateComboBoxIndex, ignoring case; unknown or empty text gives 0.
        /// </summary>
        private static int TranslateColumnsStr(string ColumnsStr) {
            if (SysUtils.SameText(ColumnsStr, "YesNo")) {
                return 0;
            }
            if (SysUtils.SameText(ColumnsStr, "YesNoNa")) {
                return 1;
            }
            if (SysUtils.SameText(ColumnsStr, "CheckedNa")) {
                return 2;
            }
            return 0;
        }
    }
    
    /// <summary>
    /// Plain data for one question. The form creates one per list entry and keeps it in that
    /// entry's Objects slot.
    /// </summary>
    internal class TCheckListItem {
        
        internal string FId;
        
        internal int FVersion;
        
        internal bool FDefault;
        
        internal string FText;
        
        internal bool FIsMenu;
        
        public TCheckListItem([In] string Id, [In] int Version, [In] bool Default, [In] string Text, bool IsMenu) {
            this.FId = Id;
            this.FVersion = Version;
            this.FDefault = Default;
            this.FText = Text;
            this.FIsMenu = IsMenu;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
    }
}
