/*
 * Keeps an in-memory, sorted collection of sentence entries and reads and writes it as an XML
 * file; each entry has a stage, category, description and text. TSentenceList wraps a TObjectList
 * of TSentence objects and one TXMLDocument created in the constructor. Load fills the list from
 * the document's sentence elements, and Save rebuilds the document from the list. Add and Edit
 * re-sort through SortOrder after each change, so an index taken before a call may point to a
 * different entry afterwards. Add, Edit and Delete raise the Changed flag, and a completed Save
 * clears it.
 */
using System;
using Elrevia.Delphi;using Elrevia.Vcl;using SentenceHandlerUnit;namespace SentenceHandlerUnit{[TUnitName("SentenceHandlerUnit")]
public partial class TSentenceList : System.IDisposable {
    internal bool FCanBeChanged;
    internal IXMLDocument FXmlDocument;
    /// <summary>
    /// Holds TSentence instances in the order left by the last Sort; GetItem casts entries back
    /// with as.
    /// </summary>
    internal TObjectList FSentences;
    /// <summary>
    /// Set by Add, Edit and Delete and cleared only at the end of Save; Load leaves it as it was.
    /// </summary>
    internal bool FChanged;
    /// <summary>
    /// Guards Dispose so that a second call does nothing.
    /// </summary>
    protected internal bool Disposed_;
    internal int GetCount() {
        int Result = default;
        Result = FSentences.Count;
        return Result;
    }
    internal TSentence GetItem(int Index) {
        TSentence Result = default;
        Result = FSentences[Index] as TSentence;
        return Result;
    }
    internal void Sort() {
        // Reorders in place using the comparison in SortOrder; Load, Add and Edit call it, while
        // Delete needs no call because removing an entry keeps the rest in order.
        FSentences.Sort(new TListSortCompare(SentenceHandlerUnit.Units.SentenceHandlerUnit.SortOrder));
    }
    /// <summary>
    /// Appends the file's entries to whatever the list already holds, without clearing it first.
    /// </summary>
    internal void Load([System.Runtime.InteropServices.In] string FilePath) {
        int i;
        string Stage, Category, Description, Text;
        // A path that does not exist changes nothing, and no sort takes place.
        if (Elrevia.Vcl.Units.SysUtils.FileExists(FilePath)) {
            FXmlDocument.LoadFromFile(FilePath);
            if (FXmlDocument.GetDocumentElement() != null) {
                // Only direct children of the root element are scanned, and children with any
                // local name other than sentence are skipped.
                for (i = 0; i <= FXmlDocument.GetDocumentElement().GetChildNodes().GetCount() - 1; i++) {
                    // Reset on every pass so that a sentence missing a field does not inherit the
                    // previous sentence's value.
                    Stage = "";
                    Category = "";
                    Description = "";
                    Text = "";
                    IXMLNode Node = FXmlDocument.GetDocumentElement().GetChildNodes().Get(i);
                    if (Elrevia.Delphi.Units.System.WStrCmp(Node.GetLocalName(), "sentence") == 0) {
                        Stage = "";
                        // A field is read only from a text-only child element; a missing element,
                        // or one that holds nested elements, leaves the field empty.
                        IXMLNode aNode = Node.GetChildNodes().FindNode("stage", "");
                        if (aNode != null && aNode.GetIsTextElement()) Stage = Elrevia.Vcl.Units.SysUtils.Trim(aNode.GetText());
                        // An empty or whitespace-only stage becomes the fixed group name Andre
                        // sektioner, so every loaded entry has a non-empty stage.
                        if (Elrevia.Delphi.Units.System.WStrCmp(Stage, "") == 0) Stage = "Andre sektioner";
                        aNode = Node.GetChildNodes().FindNode("category", "");
                        if (aNode != null && aNode.GetIsTextElement()) Category = Elrevia.Vcl.Units.SysUtils.Trim(aNode.GetText());
                        aNode = Node.GetChildNodes().FindNode("description", "");
                        // Description is stored untrimmed, unlike stage and category.
                        if (aNode != null && aNode.GetIsTextElement()) Description = aNode.GetText();
                        aNode = Node.GetChildNodes().FindNode("text", "");
                        // The stored text is the element text after it passes through
                        // TXml.FilterCrLf.
                        if (aNode != null && aNode.GetIsTextElement()) Text = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.MetaTXml.Instance, aNode.GetText());
                        FSentences.Add(new TSentence(Stage, Category, Description, Text));
                    }
                }
            }
            // One sort after all entries are appended, rather than one per entry.
            Sort();
        }
    }
    /// <summary>
    /// Writes the whole list as a fresh document: setting a new root element discards whatever the
    /// document held from an earlier Load or Save.
    /// </summary>
    internal void Save([System.Runtime.InteropServices.In] string FilePath) {
        int i;
        IXMLNode Node;
        TSentence sentence;
        FXmlDocument.SetActive(true);
        FXmlDocument.SetEncoding("ISO-8859-1");
        FXmlDocument.SetDocumentElement(FXmlDocument.CreateElement("sentence-template", ""));
        for (i = 0; i <= FSentences.Count - 1; i++) {
            // Each entry becomes one sentence element with the children stage, category,
            // description and text, the same names Load looks up.
            sentence = this[i];
            IXMLNode Sentence = FXmlDocument.GetDocumentElement().AddChild("sentence", -1);
            Node = Sentence.AddChild("stage", -1);
            Node.SetText(sentence.Stage);
            Node = Sentence.AddChild("category", -1);
            Node.SetText(sentence.Category);
            Node = Sentence.AddChild("description", -1);
            Node.SetText(sentence.Description);
            Node = Sentence.AddChild("text", -1);
            Node.SetText(sentence.Text);
        }
        FXmlDocument.SaveToFile(FilePath);
        // Cleared only once the file is written, so a failing SaveToFile leaves Changed true.
        FChanged = false;
    }
    public TSentenceList() {
        // One document serves the list for its whole lifetime and is reused by every Load and
        // Save.
        FXmlDocument = new TXMLDocument(null);
        FXmlDocument.SetOptions(0);
        FXmlDocument.SetActive(true);
        // Whitespace is preserved both in the wrapper's parse options and on the underlying DOM,
        // so loaded text keeps its spaces and line breaks.
        FXmlDocument.SetParseOptions(FXmlDocument.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
        ((IDOMParseOptions) FXmlDocument.GetDOMDocument()).preserveWhiteSpace = true;
        FSentences = new TObjectList();
        FChanged = false;
    }
    /// <summary>
    /// Frees the sentence list and drops the document reference; Disposed_ makes repeated calls do
    /// nothing.
    /// </summary>
    public virtual void Dispose() {
        if (!Disposed_) {
            FSentences.Free();
            FXmlDocument = null;
            Disposed_ = true;
        }
    }
    /// <summary>
    /// The new entry is sorted into place at once, so its index is generally not Count - 1.
    /// </summary>
    public void Add(string Stage, string Category, string Description, string Text) {
        FSentences.Add(new TSentence(Stage, Category, Description, Text));
        Sort();
        FChanged = true;
    }
    /// <summary>
    /// Index refers to the current sorted order; the fields are overwritten in place and the
    /// re-sort may move the entry, so callers should find it again by reference.
    /// </summary>
    public void Edit(int Index, string Stage, string Category, string Description, string Text) {
        TSentence item;
        item = FSentences[Index] as TSentence;
        item.FStage = Stage;
        item.FCategory = Category;
        item.FDescription = Description;
        item.FText = Text;
        Sort();
        FChanged = true;
    }
    /// <summary>
    /// Removes by position; the remaining entries stay sorted.
    /// </summary>
    public void Delete(int Index) {
        FSentences.Delete(Index);
        FChanged = true;
    }
    /// <summary>
    /// Position of the entry in the sorted list, or -1 from TObjectList when it is absent.
    /// </summary>
    public int IndexOf(TSentence S) {
        int Result = default;
        Result = FSentences.IndexOf(S);
        return Result;
    }
    /// <summary>
    /// Removes by reference; unlike Delete, it leaves Changed as it was.
    /// </summary>
    public void Remove(TSentence S) {
        FSentences.Remove(S);
    }
    [System.ComponentModel.Browsable(false)]public bool CanBeChanged {
        get {
            bool Result = default;
            Result = FCanBeChanged;
            return Result;
        }
        set {
            FCanBeChanged = value;
        }
    }
    /// <summary>
    /// Read-only from outside the class; only Save resets it to false.
    /// </summary>
    [System.ComponentModel.Browsable(false)]public bool Changed {
        get {
            bool Result = default;
            Result = FChanged;
            return Result;
        }
    }
    [System.ComponentModel.Browsable(false)]public int Count {
        get {
            int Result = default;
            Result = GetCount();
            return Result;
        }
    }
    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]public TSentence this[int Index] {
        get {
            TSentence Result = default;
            Result = GetItem(Index);
            return Result;
        }
    }
    /// <summary>
    /// Delphi-style TObject members that forward to TObjectHelper.
    /// </summary>
    public void Free() => TObjectHelper.Free(this);
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
    [TMethod(4u)]
    public static string ClassName(TSentenceList.TSentenceListClassType Self) => TObjectHelper.ClassName(Self);
    [TMethod(4u)]
    public static bool ClassNameIs(TSentenceList.TSentenceListClassType Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    [TMethod(4u)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TSentenceList.TSentenceListClassType Self) => TObjectHelper.ClassParent(Self);
    [TMethod(4u)]
    public static System.Type ClassInfo(TSentenceList.TSentenceListClassType Self) => TObjectHelper.ClassInfo(Self);
    [TMethod(4u)]
    public static bool InheritsFrom(TSentenceList.TSentenceListClassType Self, Elrevia.Delphi.ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TSentenceList.TSentenceListClassType Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    [TMethod(4u)]
    public static string MethodName(TSentenceList.TSentenceListClassType Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    /// <summary>
    /// Runs the unit's class constructor before this type is first used.
    /// </summary>
    static TSentenceList() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceHandlerUnit.Units.SentenceHandlerUnit).TypeHandle);
}
[TUnitName("SentenceHandlerUnit")]
public partial class TSentence {
    /// <summary>
    /// TSentenceList.Edit writes these fields directly, while the public properties only read them.
    /// </summary>
    internal string FStage;
    internal string FCategory;
    internal string FDescription;
    internal string FText;
    /// <summary>
    /// Stores the values as given; trimming and the default stage are applied only in
    /// TSentenceList.Load.
    /// </summary>
    public TSentence(string Stage, string Category, string Description, string Text) {
        FStage = Stage;
        FCategory = Category;
        FDescription = Description;
        FText = Text;
    }
    [System.ComponentModel.Browsable(false)]public string Stage {
        get {
            string Result = default;
            Result = FStage;
            return Result;
        }
    }
    [System.ComponentModel.Browsable(false)]public string Category {
        get {
            string Result = default;
            Result = FCategory;
            return Result;
        }
    }
    [System.ComponentModel.Browsable(false)]public string Description {
        get {
            string Result = default;
            Result = FDescription;
            return Result;
        }
    }
    [System.ComponentModel.Browsable(false)]public string Text {
        get {
            string Result = default;
            Result = FText;
            return Result;
        }
    }
    public void Free() => TObjectHelper.Free(this);
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public Elrevia.Delphi.ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
    [TMethod(4u)]
    public static string ClassName(TSentence.TSentenceClassType Self) => TObjectHelper.ClassName(Self);
    [TMethod(4u)]
    public static bool ClassNameIs(TSentence.TSentenceClassType Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
    [TMethod(4u)]
    [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
    public static Elrevia.Delphi.ObjectClassRef ClassParent(TSentence.TSentenceClassType Self) => TObjectHelper.ClassParent(Self);
    [TMethod(4u)]
    public static System.Type ClassInfo(TSentence.TSentenceClassType Self) => TObjectHelper.ClassInfo(Self);
    [TMethod(4u)]
    public static bool InheritsFrom(TSentence.TSentenceClassType Self, Elrevia.Delphi.ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TSentence.TSentenceClassType Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
    [TMethod(4u)]
    public static string MethodName(TSentence.TSentenceClassType Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
    public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);
    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
    /// <summary>
    /// Triggers the same unit initialization as TSentenceList's static constructor.
    /// </summary>
    static TSentence() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceHandlerUnit.Units.SentenceHandlerUnit).TypeHandle);
}
}
