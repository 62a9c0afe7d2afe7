/*
 * Represents one attachment held by an extender, which can be a file-system link, an embedded
 * external document, a reference to an existing external document, or a URL. The kind is not
 * stored as one value; it follows from FIsLink, FIsReference, whether FUniqueId is set and whether
 * FUrl is set. Each external-document access searches the owner's audit storage unit again,
 * matching the "uniqueid" element in every document's XML metadata, and year and category are read
 * from and written to that metadata rather than kept here. Changes to description, year and
 * category report to the owner through ChildChanged. Save and Load persist the fields as child
 * text elements with flags stored as "t" or "f", and Dispose removes the embedded document for
 * external files.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ExternalDocumentUnit;
using BasicXmlUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using AuditBasicUnit;
using ExecuteExternalUnit;
using MvModelUnit;
using NavigationViewInterface;
using TXml = BasicXmlUnit.TXml;

namespace AttachedFileExtenderUnit
{
    [TUnitName("AttachedFileExtenderUnit")]
    public partial class TAttachedFile : IDisposable
    {
        /// <summary>
        /// Back-reference to the owning extender: every storage lookup goes through its
        /// AppStorageUnit and change notifications go to it; with null, lookups find nothing and
        /// notifications are skipped.
        /// </summary>
        internal TAttachedFilesExtender FOwner;
        internal string FDescription;
        internal string FFilePath;
        /// <summary>
        /// Key into the external document manager, compared case-insensitively with each document's
        /// "uniqueid" metadata text; when set and FIsReference is false, the attachment counts as
        /// an embedded external file.
        /// </summary>
        internal string FUniqueId;
        /// <summary>
        /// True for a plain file link; only the parameterless and CreateLink constructors set it,
        /// the other constructors clear it, and Load may restore it.
        /// </summary>
        internal bool FIsLink;
        /// <summary>
        /// Marks an attachment that points at an external document it does not own, which keeps
        /// IsExternalFile false so Dispose leaves that document in the manager.
        /// </summary>
        internal bool FIsReference;
        internal string FUrl;
        /// <summary>
        /// Holds the result of the last ValidateLink call or the value read by Load; nothing else
        /// recomputes it.
        /// </summary>
        internal bool FLinkValid;
        /// <summary>
        /// Lazily built icon cache for links, URLs and unresolved external documents; GetIcon and
        /// Save discard it, and Dispose frees it.
        /// </summary>
        internal TIcon FLinkIcon;
        /// <summary>
        /// Set by Dispose so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        internal string GetCategory()
        {
            string Result = "";
            // Category lives in the document metadata, so only external files and references have
            // one; any other kind, or an unresolved document, returns an empty string.
            if (this.IsExternalFile() || this.IsExternalFileReference())
            {
                TExternalDocument ExternalDocument = FindExternalDocument(FUniqueId);
                if (ExternalDocument != null)
                {
                    // Reads the "category" child that CreateExternalFile writes into the metadata;
                    // the lookup expects that element to exist.
                    IXMLNode node = ExternalDocument.MetaData.GetDocumentElement().GetChildNodes().GetNode("category");
                    Result = node.GetText();
                }
            }
            return Result;
        }

        internal int GetYear()
        {
            int Result = 0;
            // Links report -1, which sets them apart from external attachments that have no
            // resolvable document or are of another kind, both of which give 0.
            if (this.IsLink)
                Result = -1;
            else if (this.IsExternalFile() || this.IsExternalFileReference())
            {
                TExternalDocument ExternalDocument = FindExternalDocument(FUniqueId);
                if (ExternalDocument != null)
                    Result = GetExternalDocumentYear(ExternalDocument);
            }
            return Result;
        }

        internal void SetCategory([In] String Value)
        {
            if (this.IsExternalFile() || this.IsExternalFileReference())
            {
                TExternalDocument ExternalDocument = FindExternalDocument(FUniqueId);
                if (ExternalDocument != null)
                {
                    IXMLNode node = ExternalDocument.MetaData.GetDocumentElement();
                    node = node.GetChildNodes().GetNode("category");
                    // Clearing the children first makes the new text replace the existing text
                    // node rather than sit beside it.
                    node.GetChildNodes().Clear();
                    node.SetText(Value);
                    // The owner hears of the change only when a document was found and updated; an
                    // unresolved document leaves everything untouched and silent.
                    DoNotifyOwner();
                }
            }
        }

        internal void SetYear([In] int Value)
        {
            if (this.IsExternalFile() || this.IsExternalFileReference())
            {
                TExternalDocument ExternalDocument = FindExternalDocument(FUniqueId);
                if (ExternalDocument != null)
                {
                    // The year is written into the document's shared metadata, so every attachment
                    // pointing at the same unique id reads the new value.
                    SetExternalDocumentYear(ExternalDocument, Value);
                    DoNotifyOwner();
                }
            }
        }

        internal void DoNotifyOwner()
        {
            if (FOwner != null)
                FOwner.ChildChanged();
        }

        internal string GetDescription()
        {
            return FDescription;
        }

        internal void SetDescription([In] String Value)
        {
            // The comparison is case-sensitive: changing only letter case still counts as a change
            // and notifies the owner, while an identical value does neither.
            if (SysUtils.AnsiCompareStr(FDescription, Value) != 0)
            {
                FDescription = Value;
                DoNotifyOwner();
            }
        }

        internal TExternalDocument FindExternalDocument([In] String UniqueId)
        {
            TExternalDocument Result = null;
            TAuditStorageUnit AuditStorageUnit;
            int I;
            TExternalDocument document;

            // Without an owner or storage unit the loop is skipped and null is returned.
            AuditStorageUnit = (TAuditStorageUnit)GetAppStorageUnit();
            if (AuditStorageUnit != null)
                for (I = 0; I <= AuditStorageUnit.ExternalDocumentManager.Count - 1; I++)
                {
                    document = AuditStorageUnit.ExternalDocumentManager[I];
                    String temporary = TXml.GetTextElement(document.MetaData.GetDocumentElement(), "uniqueid");
                    if (SysUtils.AnsiSameText(UniqueId, 
                        temporary))
                    {
                        Result = document;
                        break;
                    }
                }
            return Result;
        }

        internal bool GetIsLink()
        {
            return FIsLink;
        }

        internal TIcon GetIcon()
        {
            TIcon Result = null;
            object temporary;

            if (this.IsExternalFile() || this.IsExternalFileReference())
            {
                // A resolved external document supplies its own small icon; otherwise a cached
                // icon is built from the file extension, from the linked file itself, or from the
                // ".html" association, depending on the kind.
                TExternalDocument temporary2 = GetExternalDocument();
                if (temporary2 != null)
                {
                    Result = temporary2.SmallIcon;
                    // Once the document resolves, a fallback icon cached earlier is freed and the
                    // field cleared, since the document's icon is used from then on.
                    temporary = FLinkIcon;
                    SysUtils.FreeAndNil(ref temporary);
                    FLinkIcon = (TIcon)temporary;
                }
                else
                {
                    if (FLinkIcon == null)
                    {
                        FLinkIcon = new TIcon();
                        // For an unresolved external document the icon comes from the extension of
                        // FilePath, for example ".pdf" for "C:\a\b.pdf".
                        FLinkIcon.Handle = TExternalDocumentManager.GetAssociatedIcon(TExternalDocumentManager.ManagerClassRef.Instance, SysUtils.ExtractFileExt(FilePath), true);
                    }
                    Result = FLinkIcon;
                }
            }
            else if (this.IsLink)
            {
                if (FLinkIcon == null)
                {
                    FLinkIcon = new TIcon();
                    // Links use the icon of the file at FilePath itself rather than one chosen by
                    // its extension.
                    FLinkIcon.Handle = TExternalDocumentManager.GetIconHandle(TExternalDocumentManager.ManagerClassRef.Instance, FilePath, true);
                }
                Result = FLinkIcon;
            }
            else if (this.IsUrl())
            {
                if (FLinkIcon == null)
                {
                    FLinkIcon = new TIcon();
                    FLinkIcon.Handle = TExternalDocumentManager.GetAssociatedIcon(TExternalDocumentManager.ManagerClassRef.Instance, ".html", true);
                }
                Result = FLinkIcon;
            }
            // Null when the attachment matches none of the kinds above.
            return Result;
        }

        internal TBaseAppStorageUnit GetAppStorageUnit()
        {
            // All storage access in this class passes through here, so a missing owner makes every
            // lookup return nothing.
            if (FOwner != null)
                return FOwner.AppStorageUnit;
            else
                return null;
        }

        /// <summary>
        /// Produces a link with empty path, description and id; IsExternalFile and IsUrl are both
        /// false for it.
        /// </summary>
        public TAttachedFile(TAttachedFilesExtender Owner)

        {
            FOwner = Owner;
            FDescription = SysUtils.EmptyStr;
            FFilePath = SysUtils.EmptyStr;
            FUniqueId = SysUtils.EmptyStr;
            FIsLink = true;
            FIsReference = false;
            FUrl = SysUtils.EmptyStr;
            FLinkIcon = null;
        }

        /// <summary>
        /// The trailing options parameter is never read; its distinct enum type is what tells this
        /// overload apart from CreateReference and CreateUrl, which share the same (Owner, string,
        /// string) shape.
        /// </summary>
        [TIdentifier("CreateLink")]
        public TAttachedFile(TAttachedFilesExtender Owner, [In] String LinkedFilePath, [In] String Description, [In] LinkOptions _ = LinkOptions.None)
            
        {
            FOwner = Owner;
            FDescription = Description;
            FFilePath = LinkedFilePath;
            FUniqueId = SysUtils.EmptyStr;
            FIsLink = true;
            FIsReference = false;
            FUrl = SysUtils.EmptyStr;
            FLinkIcon = null;
        }

        [TIdentifier("CreateExternalFile")]
        public TAttachedFile(TAttachedFilesExtender Owner, [In] String FilePath, [In] String Description, int Year = 0, [In] String Category = "", [In] ExternalFileOptions _ = ExternalFileOptions.None)
        {
            // FOwner must be set first because the AddEmbedded call at the end reaches storage
            // through it, and the cast there requires the owner's storage unit to be an audit
            // storage unit.
            FOwner = Owner;
            FDescription = Description;
            FFilePath = FilePath;
            // A new GUID identifies the embedded document; it is also written into the metadata
            // below so FindExternalDocument can locate the document later.
            FUniqueId = TAuditBasic.CreateGUID(false);
            FIsLink = false;
            FIsReference = false;
            FUrl = SysUtils.EmptyStr;
            FLinkIcon = null;
            IXMLDocument MetaData;
            // Builds the metadata stored with the embedded file: a "properties" root with version,
            // uniqueid, year and category children.
            MetaData = new TXMLDocument(null);
            MetaData.SetOptions(default(TXMLDocOptions));
            MetaData.SetActive(true);
            MetaData.SetParseOptions(MetaData.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
            ((IDOMParseOptions)(MetaData.GetDOMDocument())).preserveWhiteSpace = true;
            MetaData.SetEncoding("ISO-8859-1");
            MetaData.SetDocumentElement(MetaData.CreateElement("properties", ""));
            TXml.AddTextElement(MetaData.GetDocumentElement(), "version", "2006.1.0");
            TXml.AddTextElement(MetaData.GetDocumentElement(), "uniqueid", this.FUniqueId);
            // The year is stored as text, for example 0 becomes "0", and GetExternalDocumentYear
            // parses it back with StrToInt.
            TXml.AddTextElement(MetaData.GetDocumentElement(), "year", SysUtils.IntToStr(Year));
            TXml.AddTextElement(MetaData.GetDocumentElement(), "category", Category);
            ((TAuditStorageUnit)GetAppStorageUnit()).ExternalDocumentManager.AddEmbedded(FilePath, "", MetaData, false, "");
        }

        [TIdentifier("CreateExternalFileReference")]
        public TAttachedFile(TAttachedFilesExtender Owner, [In] String FilePath, [In] String Description, int Year = 0, [In] String Category = "", [In] ExternalReferenceOptions _ = ExternalReferenceOptions.None)
            : this(Owner, FilePath, Description, Year, Category, ExternalFileOptions.None)
        {
            // The chained constructor has already embedded a new document under a fresh GUID;
            // setting this flag afterwards makes IsExternalFile false, so Dispose will not delete
            // that document.
            FIsReference = true;
        }

        [TIdentifier("CreateReference")]
        public TAttachedFile(TAttachedFilesExtender Owner, [In] String UniqueId, [In] String Description, [In] ReferenceOptions _ = ReferenceOptions.None)
        {
            // FOwner is assigned before FindExternalDocument runs because the lookup reaches
            // storage through the owner.
            FOwner = Owner;
            FDescription = Description;
            FIsLink = false;
            FIsReference = true;
            FUrl = SysUtils.EmptyStr;
            FLinkIcon = null;
            TExternalDocument DocumentRef = FindExternalDocument(UniqueId);
            // When no document matches, FFilePath and FUniqueId are left unassigned rather than
            // set to empty strings.
            if (DocumentRef != null)
            {
                FFilePath = DocumentRef.OriginalFilename;
                FUniqueId = UniqueId;
            }
        }

        [TIdentifier("CreateUrl")]
        public TAttachedFile(TAttachedFilesExtender Owner, [In] String Url, [In] String Description, [In] UrlOptions _ = UrlOptions.None)
            
        {
            FOwner = Owner;
            FDescription = Description;
            FFilePath = SysUtils.EmptyStr;
            FUniqueId = SysUtils.EmptyStr;
            FIsLink = false;
            FIsReference = false;
            // A non-empty FUrl is what makes IsUrl true; both the link and reference flags are
            // false.
            FUrl = Url;
            FLinkIcon = null;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Only embedded external files own their document, so only they remove it from the
                // manager; references, links and URLs leave storage untouched.
                if (this.IsExternalFile())
                {
                    TExternalDocument temporary3 = GetExternalDocument();
                    if (temporary3 != null)
                        ((TAuditStorageUnit)GetAppStorageUnit()).ExternalDocumentManager.Delete(temporary3, true);
                }
                if (FLinkIcon != null)
                    FLinkIcon.Free();
                Disposed_ = true;
            }
        }

        public bool IsExternalFile()
        {
            int Result;
            // Example: CreateExternalFile sets a GUID with FIsReference false, giving true;
            // CreateExternalFileReference and CreateReference set FIsReference, giving false even
            // with a GUID.
            if ((SysUtils.AnsiCompareStr(FUniqueId, SysUtils.EmptyStr) == 0) || FIsReference)
                Result = 0;
            else
                Result = 1;
            return Result != 0;
        }

        public bool IsExternalFileReference()
        {
            return FIsReference;
        }

        public bool IsUrl()
        {
            // Case-sensitive comparison against an empty string, so any non-empty URL counts.
            return SysUtils.AnsiCompareStr(FUrl, SysUtils.EmptyStr) != 0;
        }

        public TDateTime LastUpdated()
        {
            // Zero is returned when no document resolves and the attachment is not a link whose
            // file exists.
            TDateTime Result = (TDateTime)0;
            TExternalDocument document = GetExternalDocument();
            if (document != null)
                Result = document.LastUpdated;
            else if (this.IsLink)
            {
                // FLinkValid is refreshed first, so FileAge is consulted only for a file that
                // exists.
                ValidateLink();
                if (LinkValid)
                    Result = SysUtils.FileDateToDateTime(SysUtils.FileAge(FFilePath));
            }
            return Result;
        }

        public void ValidateLink()
        {
            // Links are checked against the file system and references against the document
            // manager; external files and URLs are reported invalid here.
            if (this.IsLink)
                FLinkValid = SysUtils.FileExists(FFilePath);
            else if (this.IsExternalFileReference())
                FLinkValid = FindExternalDocument(FUniqueId) != null;
            else
                FLinkValid = false;
        }

        public TExternalDocument GetExternalDocument()
        {
            // URLs skip the search and return null directly.
            if (this.IsExternalFile() || this.IsExternalFileReference() || this.IsLink)
                return FindExternalDocument(FUniqueId);
            else
                return null;
        }

        public void Execute()
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)GetAppStorageUnit();
            if (AuditStorageUnit != null)
            {
                // External kinds open through the document manager, links open through the file
                // path plus its containing directory, and URLs open in the HTML browser; without a
                // storage unit nothing happens.
                if (this.IsExternalFile() || this.IsExternalFileReference())
                {
                    // Repeats the case-insensitive uniqueid match of FindExternalDocument inline;
                    // only the first match is opened, then the method returns.
                    for (int I = 0; I <= AuditStorageUnit.ExternalDocumentManager.Count - 1; I++)
                    {
                        TExternalDocument document = AuditStorageUnit.ExternalDocumentManager[I];
                        if (SysUtils.AnsiSameText(FUniqueId, TXml.GetTextElement(document.MetaData.GetDocumentElement(), "uniqueid")))
                        {
                            // The result of locking the active navigation item is passed to Open.
                            bool locked = AuditStorageUnit.UserControlHandler.Lock(TNavigationViewServices.NavigationView.ActiveItem);
                            AuditStorageUnit.ExternalDocumentManager.Open(document, locked);
                            return;
                        }
                    }
                }
                else if (this.IsLink)
                    TExternalDocumentManager.OpenFile(TExternalDocumentManager.ManagerClassRef.Instance, FFilePath, SysUtils.ExtractFilePath(FFilePath));
                else if (this.IsUrl())
                    TExecuteExternal.StartHtmlBrowser(FUrl);
            }
        }

        public void Save(IXMLNode ParentElement)
        {
            // Writes each field as a child text element of ParentElement; booleans become "t" or
            // "f", which ReadFlag reads back.
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "description", FDescription);
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "file-path", FFilePath);
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "unique-id", FUniqueId);
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "is-link", StrUtils.IfThen(FIsLink, "t", "f"));
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "is-ref", StrUtils.IfThen(FIsReference, "t", "f"));
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "url", FUrl);
            ModelNode.AppendTextNode(ModelNode.ModelClassRef.Instance, ParentElement, "link-valid", StrUtils.IfThen(FLinkValid, "t", "f"));
            // Saving also drops the cached icon, so the next GetIcon call builds a new one.
            object temporary = FLinkIcon;
            SysUtils.FreeAndNil(ref temporary);
            FLinkIcon = (TIcon)temporary;
        }

        public void Load(IXMLNode ParentElement)
        {
            // Reads back the elements Save wrote; a missing element gives an empty string or false
            // rather than an error, and the icon cache is left as it is.
            LoadContext context = new LoadContext();
            context.ParentElement = ParentElement;
            FDescription = ReadText(ref context, "description");
            FFilePath = ReadText(ref context, "file-path");
            FUniqueId = ReadText(ref context, "unique-id");
            FIsLink = ReadFlag(ref context, "is-link");
            FIsReference = ReadFlag(ref context, "is-ref");
            FUrl = ReadText(ref context, "url");
            FLinkValid = ReadFlag(ref context, "link-valid");
        }

        /// <summary>
        /// Looks up this attachment's own document by its current unique id.
        /// </summary>
        public TExternalDocument FindExternalDocument()
        {
            return FindExternalDocument(FUniqueId);
        }

        [System.ComponentModel.Browsable(false)]
        public TAttachedFilesExtender Owner
        {
            get
            {
                return FOwner;
            }
            set
            {
                FOwner = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public String FilePath
        {
            get
            {
                return FFilePath;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public String Url
        {
            get
            {
                return FUrl;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get
            {
                return GetDescription();
            }
            set
            {
                SetDescription(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TIcon Icon
        {
            get
            {
                return GetIcon();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LinkValid
        {
            get
            {
                return FLinkValid;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsLink
        {
            get
            {
                return GetIsLink();
            }
        }

        /// <summary>
        /// Reads and writes the shared document metadata through GetYear and SetYear, not a field
        /// of this object.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Year
        {
            get
            {
                return GetYear();
            }
            set
            {
                SetYear(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Category
        {
            get
            {
                return GetCategory();
            }
            set
            {
                SetCategory(value);
            }
        }

        public string GetExternalDocumentUniqueId(int Index)
        {
            return GetExternalDocumentUniqueId(GetAppStorageUnit(), Index);
        }

        public static string GetExternalDocumentUniqueId(TBaseAppStorageUnit AppStorageUnit, int Index)
        {
            // Index must lie within 0..Count-1 of the manager, and AppStorageUnit must be an audit
            // storage unit for this cast.
            TExternalDocument Document = ((TAuditStorageUnit)AppStorageUnit).ExternalDocumentManager[Index];
            return TXml.GetTextElement(Document.MetaData.GetDocumentElement(), "uniqueid");
        }

        public static TExternalDocument FindExtDocFromOriginalName([In] String FileName, TBaseAppStorageUnit AppStorageUnit)
        {
            TExternalDocument Result = null;
            TAuditStorageUnit AuditStorageUnit;
            int I;
            TExternalDocument document;

            AuditStorageUnit = (TAuditStorageUnit)AppStorageUnit;
            if (AuditStorageUnit != null)
                for (I = 0; I <= AuditStorageUnit.ExternalDocumentManager.Count - 1; I++)
                {
                    document = AuditStorageUnit.ExternalDocumentManager[I];
                    // Only the file-name part of OriginalFilename is compared, case-insensitively;
                    // for example "report.pdf" matches a document originally at
                    // "C:\docs\Report.PDF".
                    if (SysUtils.AnsiSameText(FileName, SysUtils.ExtractFileName(document.OriginalFilename)))
                    {
                        Result = document;
                        break;
                    }
                }
            return Result;
        }

        public static int GetExternalDocumentYear(TExternalDocument ExternalDocument)
        {
            int Result = 0;
            if (ExternalDocument != null)
            {
                IXMLNode node = ExternalDocument.MetaData.GetDocumentElement();
                node = node.GetChildNodes().GetNode("year");
                // StrToInt raises a conversion error when the element text is not an integer.
                Result = SysUtils.StrToInt(node.GetText());
            }
            return Result;
        }

        public static void SetExternalDocumentYear(TExternalDocument ExternalDocument, int Year)
        {
            if (ExternalDocument != null)
            {
                IXMLNode node = ExternalDocument.MetaData.GetDocumentElement();
                node = node.GetChildNodes().GetNode("year");
                // As in SetCategory, the children are cleared so the new text replaces the old.
                node.GetChildNodes().Clear();
                node.SetText(SysUtils.IntToStr(Year));
            }
        }

        /// <summary>
        /// The argument must not be null, since IsLink is read from it directly.
        /// </summary>
        public static bool GetExternalDocumentIsLink(TExternalDocument ExternalDocument)
        {
            return ExternalDocument.IsLink;
        }

        public void Free()
        {
            // Free and the class helpers below pass this instance, or Self, on to TObjectHelper.
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [TMethod(4u)]
        public static string ClassName(ObjectRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(ObjectRef Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectClassRef))]
        public static ObjectClassRef ClassParent(ObjectRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(ObjectRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(ObjectRef Self, ObjectClassRef AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ObjectRef Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(ObjectRef Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TAttachedFile()
        {
            // Forces the unit type's static constructor to run before any member of this class is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AttachedFileExtenderUnit.Units.AttachedFileExtenderUnit).TypeHandle);
        }

        private static string ReadText([In] ref LoadContext context, [In] string Name)
        {
            string Result;
            IXMLNode node = context.ParentElement.GetChildNodes().GetNode(Name);
            // A missing element yields an empty string instead of an error.
            if (node != null)
            {
                Result = node.GetText();
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        private static bool ReadFlag([In] ref LoadContext context, [In] string Name)
        {
            string Value = ReadText(ref context, Name);
            // Only the exact lowercase "t" is true; "T", "f", any other text or a missing element
            // give false.
            return SysUtils.AnsiCompareStr(Value, "t") == 0;
        }

        /// <summary>
        /// Each options enum holds only None; its type alone chooses among constructor overloads
        /// whose other parameters coincide.
        /// </summary>
        public enum LinkOptions : byte
        {
            None = 0,
        }


        public enum ExternalFileOptions : byte
        {
            None = 0,
        }


        public enum ExternalReferenceOptions : byte
        {
            None = 0,
        }


        public enum ReferenceOptions : byte
        {
            None = 0,
        }


        public enum UrlOptions : byte
        {
            None = 0,
        }

    }
}
