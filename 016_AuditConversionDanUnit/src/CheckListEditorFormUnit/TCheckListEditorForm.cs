/*
 * Editor for checklist templates. Each list box row pairs its caption with a TCheckListItem object
 * holding an id, text and menu flag. Buttons insert, change, delete and reorder rows using the
 * question memo and menu check box as input, and clicking a row loads it back into those controls.
 * Save writes metadata and items as XML and hands the stream to TTemplateHandler.SaveTemplate;
 * Open reads a template stream back using the same element names. The list box owns its item
 * objects, so every path that clears or deletes rows frees them first, Destroy included.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace CheckListEditorFormUnit
{
    [TUnitName("CheckListEditorFormUnit")]
    public partial class TCheckListEditorForm : TForm
    {
        public TEdit NoteCaptionEdit;
        public TEdit ConclusionCaptionEdit;
        public TLabel NoteCaptionLabel;
        public TLabel ConclusionCaptionLabel;
        public TMemo QuestionMemo;
        public TLabel QuestionLabel;
        public TCheckBox MenuCheckBox;
        public TButton InsertAfterButton;
        public TButton ChangeButton;
        public TButton DeleteButton;
        public TSaveDialog SaveDialog;
        public TOpenDialog OpenDialog;
        public TListBox QuestionListBox;
        public TMemo HelpTextMemo;
        public TLabel Label1;
        public TLabel SummaryLabel;
        public TEdit SummaryCaptionEdit;
        public TEdit FileNameEdit;
        public TLabel FileNameLabel;
        public TButton OpenButton;
        public TButton SaveButton;
        public TButton NewButton;
        public TBitBtn MoveDownBitBtn;
        public TBitBtn MoveUpBitBtn;
        public TButton CloseButton;
        /// <summary>
        /// Id of the template being edited. It is read from the metadata id element on load,
        /// written back on save, and reset to empty by New.
        /// </summary>
        internal string FIdGuid;

        /// <summary>
        /// Draws rows by hand: unselected menu items get the button-face colour as background, and
        /// other rows keep whatever brush colour the canvas already has. The row is then filled and
        /// its string drawn two pixels in from the left.
        /// </summary>
        public void QuestionListBoxDrawItem(System.Windows.Forms.Control Control, int Index, TRect Rect, TOwnerDrawState State)
        {
            TListBox FListBox = (TListBox)(Control);
            // A row without a TCheckListItem object gives null here and is drawn like an ordinary
            // row.
            TCheckListItem FListItem = QuestionListBox.Items.get_Objects(Index) as TCheckListItem;
            // odSelected is the first flag of the owner draw state
            if ((FListItem != null) && (FListItem.FIsMenu) && (((int)State & 1) == 0))
                FListBox.Canvas.Brush.Color = Elrevia.Vcl.Units.Graphics.clBtnFace;
            FListBox.Canvas.FillRect(Rect);
            FListBox.Canvas.TextRect(Rect, Rect.Left + 2, Rect.Top, FListBox.Items.get_Strings(Index));
        }
        public void MoveUpBitBtnClick(Object Sender)
        {
            // Exchange swaps the strings together with their objects, and the selection follows
            // the moved row. At index 0, or with no selection (-1), nothing happens.
            int intex = (QuestionListBox.ItemIndex);
            if (intex > 0)
            {
                QuestionListBox.Items.Exchange(intex, intex - 1);
                QuestionListBox.ItemIndex = (intex - 1);
            }
        }
        public void MoveDownBitBtnClick(Object Sender)
        {
            int intex = (QuestionListBox.ItemIndex);
            // The bounds keep intex + 1 valid: with 5 rows, index 4 cannot move down, while index
            // 3 swaps with 4.
            if ((intex >= 0) && (intex < ((QuestionListBox).Count - 1)))
            {
                QuestionListBox.Items.Exchange(intex, intex + 1);
                QuestionListBox.ItemIndex = (intex + 1);
            }
        }
        public void QuestionListBoxClick(Object Sender)
        {
            int intex = (QuestionListBox.ItemIndex);
            if (intex >= 0)
            {
                TCheckListItem FListItem = QuestionListBox.Items.get_Objects(intex) as TCheckListItem;
                if (FListItem != null)
                {
                    QuestionMemo.Text = (FListItem.FText);
                    MenuCheckBox.Checked = (FListItem.FIsMenu);
                }
            }
        }
        public void InsertAfterButtonClick(Object Sender)
        {
            // Each inserted item gets a new id from CreateGUID rather than reusing an existing
            // one.
            TCheckListItem FListItem = new TCheckListItem(AuditBasicUnit.TAuditBasic.CreateGUID(false), QuestionMemo.Text, MenuCheckBox.Checked);
            int intex = (QuestionListBox.ItemIndex);
            // With no selection ItemIndex is -1, so the item goes to position 0. Otherwise it
            // lands right after the selected row, e.g. selecting 2 inserts at 3, which then
            // becomes selected.
            QuestionListBox.Items.InsertObject(intex + 1, FListItem.FText, FListItem);
            QuestionListBox.ItemIndex = (intex + 1);
        }
        public void ChangeButtonClick(Object Sender)
        {
            int intex = (QuestionListBox.ItemIndex);
            if (intex >= 0)
            {
                TCheckListItem FListItem = QuestionListBox.Items.get_Objects(intex) as TCheckListItem;
                if (FListItem != null)
                {
                    // Edits the object in place and keeps its id, then refreshes the row string so
                    // the drawn caption matches FText.
                    FListItem.FText = QuestionMemo.Text;
                    FListItem.FIsMenu = MenuCheckBox.Checked;
                    QuestionListBox.Items.set_Strings(intex, FListItem.FText);
                }
            }
        }
        public void DeleteButtonClick(Object Sender)
        {
            int intex = (QuestionListBox.ItemIndex);
            if (intex >= 0)
            {
                // The list box owns its item objects, so the object is freed before its row is
                // removed.
                TObjectHelper.Free(this.QuestionListBox.Items.get_Objects(intex));
                QuestionListBox.Items.Delete(intex);
            }
        }
        public void OpenButtonClick(Object Sender)
        {
            OpenDialog.DefaultExt = "xcl";
            // The open dialog starts in the executable's folder.
            OpenDialog.InitialDir = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName);
            if (OpenDialog.Execute())
                LoadTemplateFile(OpenDialog.FileName);
            FileNameEdit.Text = Elrevia.Vcl.Units.SysUtils.ExtractFileName(OpenDialog.FileName);
        }
        public void SaveButtonClick(Object Sender)
        {
            (this.SaveDialog).DefaultExt = "xcl";
            (this.SaveDialog).InitialDir = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(Elrevia.Vcl.Units.Forms.Application.ExeName) + "Customer";
            (this.SaveDialog).FileName = (FileNameEdit.Text);
            // Saving defaults to a Customer subfolder of the executable's folder, with the dialog
            // prefilled from the current file name.
            if ((this.SaveDialog).Execute())
                SaveTemplateFile((this.SaveDialog).FileName);
            FileNameEdit.Text = Elrevia.Vcl.Units.SysUtils.ExtractFileName((this.SaveDialog).FileName);
        }
        public void NewButtonClick(Object Sender)
        {
            // Frees the item objects before clearing the list. The id is then blanked, so the next
            // save writes an empty id element.
            ClearListboxObjects();
            FIdGuid = "";
            FileNameEdit.Text = "";
            (this.QuestionMemo).Text = "";
            (this.NoteCaptionEdit).Text = "";
            (this.ConclusionCaptionEdit).Text = "";
            (this.SummaryCaptionEdit).Text = "";
            (this.HelpTextMemo).Text = "";
        }
        /// <summary>
        /// Builds the XML in memory under a checklist root. A metadata element holds the id, help
        /// text and three captions, and a list element holds one item per row in list order, each
        /// with an id, a menu flag of t or f, and a caption. The record passed alongside carries
        /// the app's internal version, the current time and the checklist template type, with name,
        /// law and description left empty.
        /// </summary>
        internal void SaveTemplateFile([In] string TemplateName)
        {
            TCheckListItem FListItem;
            TemplatesUnit.TTemplateMetaDataRec TemplateInfoRec;
            TemplateInfoRec.AppVersion = AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString();
            TemplateInfoRec.Name = "";
            TemplateInfoRec.CreationDate = Elrevia.Vcl.Units.SysUtils.Now();
            TemplateInfoRec.LawOfTemplate = "";
            TemplateInfoRec.TemplateType = TemplatesUnit.TTemplate.tpCheckList;
            TemplateInfoRec.Description = "";
            TStream DataStream = new TMemoryStream();
            IXMLDocument XMLDocument = new TXMLDocument(null);
            XMLDocument.SetOptions(0);
            XMLDocument.SetActive(true);
            // Whitespace preservation is added to the current parse options and also set on the
            // DOM, so spacing inside the texts is kept.
            XMLDocument.SetParseOptions(XMLDocument.GetParseOptions() | (TParseOptions)(1 << (int)TParseOption.poPreserveWhiteSpace));
            ((IDOMParseOptions)XMLDocument.GetDOMDocument()).preserveWhiteSpace = true;
            // Declares ISO-8859-1 as the encoding of the serialized document.
            XMLDocument.SetEncoding("ISO-8859-1");
            XMLDocument.SetDocumentElement(XMLDocument.CreateElement("checklist", ""));
            IXMLNode MetaDataNode = XMLDocument.GetDocumentElement().AddChild("metadata", -1);
            MetaDataNode.AddChild("id", -1).SetText(FIdGuid);
            MetaDataNode.AddChild("help-text", -1).SetText((this.HelpTextMemo).Text);
            MetaDataNode.AddChild("note-caption", -1).SetText((this.NoteCaptionEdit).Text);
            MetaDataNode.AddChild("conclusion-caption", -1).SetText((this.ConclusionCaptionEdit).Text);
            MetaDataNode.AddChild("summary-caption", -1).SetText((this.SummaryCaptionEdit).Text);
            // MetaDataNode is reused to point at the list element, so the items go under list, not
            // under metadata.
            MetaDataNode = XMLDocument.GetDocumentElement().AddChild("list", -1);
            for (int i = 0; i <= (this.QuestionListBox).Count - 1; i++)
            {
                // Every row must carry a TCheckListItem here, since its fields are read directly.
                // Rows in this class are only added with such an object.
                FListItem = QuestionListBox.Items.get_Objects(i) as TCheckListItem;
                IXMLNode ItemNode = MetaDataNode.AddChild("item", -1);
                ItemNode.AddChild("id", -1).SetText(FListItem.FId);
                ItemNode.AddChild("menu", -1).SetText(Elrevia.Vcl.Units.StrUtils.IfThen(FListItem.FIsMenu, "t", "f"));
                ItemNode.AddChild("caption", -1).SetText(FListItem.FText);
            }
            // SaveTemplate receives the filled stream together with the metadata record and the
            // chosen path.
            XMLDocument.SaveToStream(DataStream);
            TemplatesUnit.TTemplateHandler.SaveTemplate(TemplateName, TemplateInfoRec, DataStream);

        }
        /// <summary>
        /// The list is cleared first, so an empty name or a null stream leaves an empty list while
        /// the id and text fields keep their old values. The stream is freed in finally whether or
        /// not parsing succeeds.
        /// </summary>
        internal void LoadTemplateFile([In] string TemplateName)
        {
            IXMLNode RootNode;
            ClearListboxObjects();
            TStream DataStream;
            if (!string.IsNullOrEmpty(TemplateName))
            {
                DataStream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(TemplateName);
                if (DataStream != null)
                {
                    try
                    {
                        IXMLDocument XMLDocument = new TXMLDocument(null);
                        XMLDocument.SetOptions(0);
                        XMLDocument.SetActive(true);
                        XMLDocument.SetParseOptions(XMLDocument.GetParseOptions() | (TParseOptions)(1 << (int)TParseOption.poPreserveWhiteSpace));
                        ((IDOMParseOptions)XMLDocument.GetDOMDocument()).preserveWhiteSpace = true;
                        XMLDocument.LoadFromStream(DataStream, TXMLEncodingType.xetUnknown);
                        if (XMLDocument.GetDocumentElement() != null)
                        {
                            // A missing metadata element gives null here, and GetXmlNodeText then
                            // returns empty strings for every field.
                            RootNode = XMLDocument.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
                            FIdGuid = GetXmlNodeText(RootNode, "id");
                            (this.HelpTextMemo).Text = GetXmlNodeText(RootNode, "help-text");
                            (this.NoteCaptionEdit).Text = GetXmlNodeText(RootNode, "note-caption");
                            (this.ConclusionCaptionEdit).Text = GetXmlNodeText(RootNode, "conclusion-caption");
                            (this.SummaryCaptionEdit).Text = GetXmlNodeText(RootNode, "summary-caption");
                            RootNode = XMLDocument.GetDocumentElement().GetChildNodes().FindNode("list", "");
                            // Walks the list element's children through NextSibling. Nodes with
                            // any other local name, such as whitespace text nodes kept by the
                            // preserve option, are skipped.
                            IXMLNode ItemNode = (RootNode.GetChildNodes().First());
                            if (!(ItemNode == null))
                            {
                                do
                                {
                                    if (ItemNode.GetLocalName() == "item")
                                    {
                                        string ItemId = GetXmlNodeText(ItemNode, "id");
                                        string Text = GetXmlNodeText(ItemNode, "caption");
                                        // Only the exact text t marks a menu item. Anything else,
                                        // including a missing menu element, reads as false.
                                        bool IsMenu = GetXmlNodeText(ItemNode, "menu") == "t";
                                        QuestionListBox.Items.AddObject(Text, new TCheckListItem(ItemId, Text, IsMenu));
                                    }
                                    ItemNode = ItemNode.NextSibling();
                                }
                                while (!(ItemNode == null));
                            }
                        }
                    }

                    finally
                    {
                        DataStream.Free();
                    }
                }
            }
        }
        /// <summary>
        /// Frees each row's object, then clears the rows. It runs before loading, on New and in
        /// Destroy.
        /// </summary>
        internal void ClearListboxObjects()
        {
            for (int i = 0; i <= (this.QuestionListBox).Count - 1; i++)
                TObjectHelper.Free(this.QuestionListBox.Items.get_Objects(i));
            (this.QuestionListBox).Clear();
        }
        /// <summary>
        /// Gives the file name field the default scheme's disabled colour.
        /// </summary>
        internal void Init()
        {
            (this.FileNameEdit).Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
        }
        /// <summary>
        /// Creates an editor with no owner, runs Init, shows it modally and frees it in finally. It
        /// returns nothing, because all saving goes through the Save button.
        /// </summary>
        public static void ShowDlg()
        {
            TCheckListEditorForm CheckListEditorForm = new TCheckListEditorForm(null);
            try
            {
                (CheckListEditorForm).Init();
                (CheckListEditorForm).ShowModal();
            }
            finally
            {
                (CheckListEditorForm).Free();
            }
        }
        public override void Destroy()
        {
            // Disposed_ keeps this from running twice. Items are freed before the base form is
            // destroyed, while the list box still exists.
            if (!Disposed_)
            {
                this.ClearListboxObjects();
                base.Destroy();
                Disposed_ = true;
            }
        }
        public TCheckListEditorForm(Component AOwner) : base(AOwner) { }
        [TIdentifier(@"CreateNew")]
        public TCheckListEditorForm(Component AOwner, int Dummy = 0, [In] TCustomForm.CustomFormCreateOption CreateOption = 0) : base(AOwner, Dummy, CreateOption) {}
        /// <summary>
        /// Returns the named child's text passed through TXml.FilterCrLf, or an empty string when
        /// either the parent or the child is absent.
        /// </summary>
        private static string GetXmlNodeText(IXMLNode ParentNode, [In] string NodeName)
        {
            string Result = "";
            if (ParentNode != null)
            {
                IXMLNode Node;
                Node = (ParentNode.GetChildNodes().FindNode(NodeName, ""));
                if (Node != null)
                    Result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, Node.GetText());
            }
            return Result;
        }

    }
}
