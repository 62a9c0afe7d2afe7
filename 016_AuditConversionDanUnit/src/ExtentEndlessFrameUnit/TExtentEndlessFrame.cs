/*
 * Shows a grid of "extent" rows read from an XML template and marks some rows as non-selectable
 * headings. The static EstablishModels builds a seven-column grid model and an "extent-caption"
 * string under a given model, then LoadTemplateFile fills them from "<name>.xcl": the id and
 * caption come from "metadata", and each "item" child of "list" becomes one grid row. For an
 * instance, the constructor attaches the frame to a windowed owner, and Init points ExtentView at
 * the storage unit's model manager and applies colours and sizes. The draw and select handlers
 * read the "menu" column to treat flagged rows as headings: they are drawn specially and cannot be
 * selected.
 */
namespace ExtentEndlessFrameUnit {
    
    
    [Elrevia.Delphi.TUnitNameAttribute("ExtentEndlessFrameUnit")]
    public partial class TExtentEndlessFrame : Elrevia.Vcl.TFrame {
        
        public Elrevia.Vcl.TPanel ExtentPanel;
        
        public Elrevia.Vcl.TShape Shape2;
        
        public MvEndlessControlUnit.TMvEndless Extent_MvEndless;
        
        public MvModelViewControlsUnit.TStrMvEdit Extent_Label_StrMvEdit;
        
        public MvModelViewControlsUnit.TMvCheckBox ExtentChkBox_MvCheckBox;
        
        public MvModelViewControlsUnit.TMvLabel MvLabel1;
        
        public MvViewUnit.TView ExtentView;
        
        internal System.ComponentModel.Component FOwner;
        
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        
        protected internal MvModelUnit.ModelNode FBaseModel;
        
        protected internal MvViewUnit.TView FView;
        
        protected internal MvAssignmentEntryUnit.TMvAssignmentEntryModel FMvDoc;
        
        /// <summary>
        /// Returns false when it has painted a menu row itself, and true for every other cell. Row
        /// 0 never takes the menu branch.
        /// </summary>
        public bool Extent_MvEndlessSpecialDrawCellEvent(object Sender, int ACol, int ARow, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TGridDrawState AState) {
            Elrevia.Vcl.TCanvas aCanvas;
            bool result = true;
            if (((ARow > 0) 
                        && MvUtilsUnit.TMvUtil.GetGridCellBoolValue(((MvModelUnit.TGridMd)(ExtentView.GetModel("extent-endless"))), "menu", ARow))) {
                aCanvas = (Sender as MvEndlessControlUnit.TMvEndless).Canvas;
                // The brush colour is saved so that it can be restored after the fixed fill colour
                // is used, which stops that colour carrying into later cells.
                Elrevia.Vcl.TColor savedColor = aCanvas.Brush.Color;
                aCanvas.Brush.Color = unchecked((Elrevia.Vcl.TColor)(-16777201));
                if ((ACol == 0)) {
                    string str = MvUtilsUnit.TMvUtil.GetGridCellStrValue(((MvModelUnit.TGridMd)(ExtentView.GetModel("extent-endless"))), "labeltext-edit", ARow);
                    aCanvas.Font.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                    // Centres the text vertically using DefaultRowHeight rather than ARect's
                    // height. For example, a row height of 24 and a text height of 16 give an
                    // offset of 4.
                    int nSpace = ((Extent_MvEndless.DefaultRowHeight - aCanvas.TextHeight(str)) 
                                    / 2);
                    aCanvas.TextRect(ARect, (ARect.Left + 3), (ARect.Top + nSpace), str);
                    // Resets the font to no style so the bold used for the caption does not carry
                    // into other cells.
                    aCanvas.Font.Style = default(Elrevia.Vcl.TFontStyles);
                }
                else {
                    aCanvas.FillRect(ARect);
                }
                aCanvas.Brush.Color = savedColor;
                result = false;
            }
            // This runs for every row, menu rows included, after the brush has been restored. It
            // leaves the disabled colour on the canvas for column 0 always, and for column 1
            // whenever the checkbox is disabled.
            if (((ACol == 0) 
                        || ((ACol == 1) 
                        && (ExtentChkBox_MvCheckBox.Enabled == false)))) {
                (Sender as MvEndlessControlUnit.TMvEndless).Canvas.Brush.Color = ColorStyleUnit.TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            }
            return result;
        }
        
        /// <summary>
        /// Menu rows cannot be selected. Row 0 and rows whose "menu" cell is false stay selectable:
        /// for ARow 0, LocalCanSelect is false, so CanSelect becomes true.
        /// </summary>
        public void Extent_MvEndlessSelectCell(object Sender, int ACol, int ARow, ref bool CanSelect) {
            bool LocalCanSelect;
            LocalCanSelect = ((ARow > 0) 
                        && MvUtilsUnit.TMvUtil.GetGridCellBoolValue(((MvModelUnit.TGridMd)(ExtentView.GetModel("extent-endless"))), "menu", ARow));
            CanSelect = (LocalCanSelect == false);
        }
        
        /// <summary>
        /// Called from Init. It sets the grid to a fixed 385 by 178, replacing whatever size the
        /// controls had before.
        /// </summary>
        internal void InitVisual() {
            ExtentPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
            ColorStyleUnit.TColorStyle.InitEndless(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme, Extent_MvEndless);
            Extent_MvEndless.Height = 178;
            Extent_MvEndless.Width = 385;
        }
        
        /// <summary>
        /// CreateControls runs first. The frame takes the owner's bounds, becomes its child and is
        /// shown only when the owner is a TWinControl; any other owner leaves the frame without a
        /// parent.
        /// </summary>
        public TExtentEndlessFrame(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            CreateControls();
            this.FOwner = AOwner;
            if (((AOwner != null) 
                        && (AOwner is Elrevia.Vcl.TWinControl))) {
                this.BoundsRect = ((AOwner as Elrevia.Vcl.TWinControl)).BoundsRect;
                this.Parent = (AOwner as Elrevia.Vcl.TWinControl);
                this.Visible = true;
            }
        }
        
        /// <summary>
        /// AppStorageUnit must be a TAuditStorageUnit, because otherwise the `as` cast gives null
        /// and reading ModelManager throws. Returns the panel height of 230 so the caller can lay
        /// out the frame. EndlessEnabled also decides how column 1 is coloured in the draw handler.
        /// </summary>
        public int Init(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvViewUnit.TView View, bool EndlessEnabled) {
            FAppStorageUnit = AppStorageUnit;
            ExtentView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
            ExtentView.BaseAddress = "/root/years[1]/fundamentaldata/AssignmentEntry";
            InitVisual();
            FView = View;
            ExtentChkBox_MvCheckBox.Enabled = EndlessEnabled;
            // MvLabel1 is bound to the View passed in, not to ExtentView.
            MvLabel1.ReconnectToView(FView);
            ExtentPanel.Height = 230;
            return ExtentPanel.Height;
        }
        
        /// <summary>
        /// Does nothing when the name is null or empty, or when no stream can be obtained for the
        /// file. The stream is freed in the finally block even if parsing throws.
        /// </summary>
        public static void LoadTemplateFile(FrameHost Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string TemplateName, MvModelUnit.ModelNode FormMd) {
            string LocalTemplateName = TemplateName;
            if (!string.IsNullOrEmpty(LocalTemplateName)) {
                Elrevia.Vcl.TStream Stream = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(LocalTemplateName);
                if ((Stream != null)) {
                    try {
                        Elrevia.Vcl.IXMLDocument XMLDoc = new Elrevia.Vcl.TXMLDocument(null);
                        XMLDoc.SetOptions(default(Elrevia.Vcl.TXMLDocOptions));
                        // Whitespace is preserved, so text nodes can sit between elements. The
                        // "item" check in the loop skips them.
                        XMLDoc.SetParseOptions(Elrevia.Vcl.TParseOptions.poPreserveWhiteSpace);
                        XMLDoc.LoadFromStream(Stream, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
                        if ((XMLDoc.GetDocumentElement() != null)) {
                            // MetaNode may be null. GetString then returns "", so the id and
                            // caption are cleared rather than left unset.
                            Elrevia.Vcl.IXMLNode MetaNode = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("metadata", "");
                            // The id and caption are written only if models with those names exist
                            // under FormMd.
                            MvModelUnit.ModelNode m = FormMd.FindModel("id", false);
                            if ((m != null)) {
                                (((MvModelUnit.TStrMd)(m))).Value = GetString(MetaNode, "id");
                            }
                            m = FormMd.FindModel("extent-caption", false);
                            if ((m != null)) {
                                (((MvModelUnit.TStrMd)(m))).Value = GetString(MetaNode, "extent-caption");
                            }
                            MvModelUnit.TGridMd ExtentGrid = (MvModelUnit.TGridMd)(FormMd.FindModel("extent-endless", false));
                            // i counts only "item" nodes, so other siblings do not advance the row
                            // index that the values are written to.
                            int i = 0;
                            Elrevia.Vcl.IXMLNode ListNode = XMLDoc.GetDocumentElement().GetChildNodes().FindNode("list", "");
                            Elrevia.Vcl.IXMLNode Node = ListNode.GetChildNodes().First();
                            if ((Node != null)) {
                                do {
                                    if ((Node.GetLocalName() == "item")) {
                                        // Each item fills columns 0 to 3 (id, menu,
                                        // labeltext-edit, description) from its id, menu, caption
                                        // and text children. Menu is true only for the exact text
                                        // "t", so "true" gives false. The col-note, chkbox and ref
                                        // columns keep their defaults.
                                        ExtentGrid.AddRow();
                                        ((((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ExtentGrid.GetModel(0))).get_Value(i))))).Value = GetString(Node, "id");
                                        ((((MvModelUnit.TBoolMd)(((MvModelUnit.TColMd)(ExtentGrid.GetModel(1))).get_Value(i))))).Value = (GetString(Node, "menu") == "t");
                                        ((((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ExtentGrid.GetModel(2))).get_Value(i))))).Value = GetString(Node, "caption");
                                        ((((MvModelUnit.TStrMd)(((MvModelUnit.TColMd)(ExtentGrid.GetModel(3))).get_Value(i))))).Value = GetString(Node, "text");
                                        i++;
                                    }
                                    Node = Node.NextSibling();
                                }
                                while ((Node != null));
                            }
                        }
                    }
                    finally {
                        Stream.Free();
                    }
                }
            }
        }
        
        /// <summary>
        /// Does nothing when AppStorageUnit is null. The column order matters, because
        /// LoadTemplateFile writes by index 0 to 3 while the draw and select handlers look up
        /// "menu" and "labeltext-edit" by name.
        /// </summary>
        public static void EstablishModels(FrameHost Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvModelUnit.ModelNode aModel, string XclFileName) {
            if ((AppStorageUnit != null)) {
                AuditStorageUnit.TAuditStorageUnit ASU = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit);
                MvModelUnit.TGridMd GridMD;
                GridMD = new MvModelUnit.TGridMd("extent-endless", "");
                GridMD.AddModel(new MvModelUnit.TColMd("id", new MvModelUnit.TStrMd("", "")), true);
                GridMD.AddModel(new MvModelUnit.TColMd("menu", new MvModelUnit.TBoolMd("", true, true)), true);
                GridMD.AddModel(new MvModelUnit.TColMd("labeltext-edit", new MvModelUnit.TStrMd("", "")), true);
                GridMD.AddModel(new MvModelUnit.TColMd("description", new MvModelUnit.TStrMd("", "")), true);
                GridMD.AddModel(new MvModelUnit.TColMd("col-note", new MvModelUnit.TStrMd("", "")), true);
                GridMD.AddModel(new MvModelUnit.TColMd("chkbox", new MvModelUnit.TStrMd("", "")), true);
                GridMD.AddModel(new MvModelUnit.TColMd("ref", new MvModelUnit.TStrMd("", "")), true);
                ASU.ModelManager.AddModel(aModel, GridMD);
                ASU.ModelManager.AddModel(aModel, new MvModelUnit.TStrMd("extent-caption", ""));
                // The models must be added before loading, because LoadTemplateFile finds them
                // through FindModel. An XclFileName of "extent" loads "extent.xcl".
                TExtentEndlessFrame.LoadTemplateFile(Self, AppStorageUnit, (XclFileName + ".xcl"), aModel);
            }
        }
        
        /// <summary>
        /// Looks the grid up at ExtentView's base address plus "extent-endless". Returns null when
        /// no model is registered there.
        /// </summary>
        public static MvModelUnit.TGridMd GetExtentGrid(FrameHost Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) {
            MvModelUnit.ModelNode aModel = (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/AssignmentEntry/extent-endless");
            if ((aModel != null)) {
                return (MvModelUnit.TGridMd)(aModel);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Returns "" when the parent node or the named child is missing. Otherwise it returns the
        /// child's text after passing it through TXml.FilterCrLf.
        /// </summary>
        private static string GetString(Elrevia.Vcl.IXMLNode ParentNode, string NodeName) {
            string result = "";
            if ((ParentNode != null)) {
                Elrevia.Vcl.IXMLNode node = ParentNode.GetChildNodes().FindNode(NodeName, "");
                if ((node != null)) {
                    result = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.hCrLf, node.GetText());
                }
            }
            return result;
        }
    }
}
