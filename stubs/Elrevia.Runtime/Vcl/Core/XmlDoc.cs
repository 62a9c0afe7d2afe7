// Replacement of the Delphi VCL-for-.NET XMLIntf/XMLDoc/xmldom units: IXMLNode, IXMLNodeList, IXMLDocument and
// TXMLNode/TXMLNodeList/TXMLDocument over System.Xml, with the data-binding hooks (RegisterChildNode, collections).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public enum TNodeType { ntReserved, ntElement, ntAttribute, ntText, ntCData, ntEntityRef, ntEntity, ntProcessingInstr, ntComment, ntDocument, ntDocType, ntDocFragment, ntNotation }
	[Flags] public enum TXMLDocOptions { doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, doNamespaceDecl = 16, doAutoSave = 32 }
	[Flags] public enum TParseOptions { poResolveExternals = 1, poValidateOnParse = 2, poPreserveWhiteSpace = 4, poAsyncLoad = 8 }
	public enum TXMLEncodingType { xetUnknown, xetUCS_4BE, xetUCS_4LE, xetUCS_4Order2134, xetUCS_4Order3412, xetUTF_16BE, xetUTF_16LE, xetUTF_8, xetUCS_4Like, xetUTF_16BELike, xetUTF_16LELike, xetUTF_8Like, xetEBCDICLike }

	public partial class EXMLDocError : Exception { public EXMLDocError(string Msg) : base(Msg) { } }

	/// <summary>A DOM node (xmldom); here a System.Xml node.</summary>
	public partial interface IDOMNode { XmlNode XmlNode { get; } }
	public partial interface IDOMDocument : IDOMNode { }
	/// <summary>Parse options of the DOM document.</summary>
	public partial interface IDOMParseOptions
	{
		bool preserveWhiteSpace { get; set; }
		bool validate { get; set; }
		bool resolveExternals { get; set; }
		bool async { get; set; }
	}

	/// <summary>The System.Xml DOM vendor: a node, or the document with its parse options.</summary>
	public partial class TDOMNodeRef : IDOMDocument, IDOMParseOptions
	{
		readonly XmlNode FNode;
		public TDOMNodeRef(XmlNode ANode) { FNode = ANode; }
		public XmlNode XmlNode { get { return FNode; } }
		public bool preserveWhiteSpace
		{
			get { return FNode is XmlDocument && ((XmlDocument)FNode).PreserveWhitespace; }
			set { if (FNode is XmlDocument) ((XmlDocument)FNode).PreserveWhitespace = value; }
		}
		public bool validate { get; set; }
		public bool resolveExternals { get; set; }
		public bool async { get; set; }
	}

	public partial interface IXMLNodeList
	{
		int GetCount();
		IXMLNode GetNode(object IndexOrName);
		IXMLNode Get(int Index);
		IXMLNode First();
		IXMLNode Last();
		IXMLNode FindNode(string NodeName);
		IXMLNode FindNode(string NodeName, string NamespaceURI);
		IXMLNode FindSibling(IXMLNode Node, int Delta);
		int IndexOf(IXMLNode Node);
		int IndexOf(string Name);
		int Add(IXMLNode Node);
		void Insert(int Index, IXMLNode Node);
		int Delete(int Index);
		int Delete(string Name);
		int Remove(IXMLNode Node);
		IXMLNode ReplaceNode(IXMLNode OldNode, IXMLNode NewNode);
		void Clear();
		IXMLNode GetOwner();
	}

	public partial interface IXMLNode
	{
		IXMLNode AddChild(string TagName);
		IXMLNode AddChild(string TagName, int Index);
		IXMLNode AddChild(string TagName, string NamespaceURI, bool GenPrefix = false, int Index = -1);
		IXMLNode CloneNode(bool Deep);
		bool HasAttribute(string Name);
		IXMLNode NextSibling();
		IXMLNode PreviousSibling();
		void SetAttributeNS(string AttrName, string NamespaceURI, object Value);
		object GetAttributeNS(string AttrName, string NamespaceURI);
		object GetAttribute(string AttrName);
		void SetAttribute(string AttrName, object Value);
		IXMLNodeList GetAttributeNodes();
		IXMLNodeList GetChildNodes();
		object GetChildValues(object IndexOrName);
		void SetChildValues(object IndexOrName, object Value);
		IXMLNodeCollection GetCollection();
		IDOMNode GetDOMNode();
		bool GetHasChildNodes();
		bool GetIsTextElement();
		string GetLocalName();
		string GetNamespaceURI();
		string GetNodeName();
		TNodeType GetNodeType();
		object GetNodeValue();
		void SetNodeValue(object Value);
		IXMLDocument GetOwnerDocument();
		IXMLNode GetParentNode();
		string GetPrefix();
		string GetText();
		void SetText(string Value);
		string GetXML();
	}

	public partial interface IXMLNodeCollection : IXMLNode
	{
		int GetCount();
		IXMLNode GetNode(int Index);
		void Clear();
		void Delete(int Index);
		int Remove(IXMLNode Node);
	}

	public partial interface IXMLDocument
	{
		IXMLNode AddChild(string TagName);
		IXMLNode CreateElement(string TagOrData, string NamespaceURI);
		IXMLNode CreateNode(string NameOrData, TNodeType NodeType = TNodeType.ntElement, string AddlData = "");
		bool IsEmptyDoc();
		void LoadFromFile(string AFileName);
		void LoadFromStream(Stream Stream, TXMLEncodingType EncodingType = TXMLEncodingType.xetUnknown);
		void LoadFromXML(string XML);
		void SaveToFile(string AFileName);
		void SaveToStream(Stream Stream);
		void SaveToXML(ref string XML);
		void Refresh();
		bool GetActive();
		void SetActive(bool Value);
		IXMLNodeList GetChildNodes();
		IXMLNode GetDocumentElement();
		void SetDocumentElement(IXMLNode Value);
		IDOMDocument GetDOMDocument();
		string GetEncoding();
		void SetEncoding(string Value);
		string GetFileName();
		void SetFileName(string Value);
		IXMLNode GetNode();
		TXMLDocOptions GetOptions();
		void SetOptions(TXMLDocOptions Value);
		TParseOptions GetParseOptions();
		void SetParseOptions(TParseOptions Value);
		string GetVersion();
		void SetVersion(string Value);
		TStrings GetXML();
		void SetXML(TStrings Value);
		bool GetModified();
	}

	/// <summary>OleVariant helpers: an OleVariant is a System.Object.</summary>
	public static partial class OleVariantHelper
	{
		public static object op_Implicit(object Value) { return Value; }
		public static object get_Items(object A, int[] Indices) { return ((Array)A).GetValue(Indices); }
		public static void set_Items(object A, int[] Indices, object Value) { ((Array)A).SetValue(Value, Indices); }
	}

	/// <summary>The child (or attribute) nodes of a TXMLNode.</summary>
	public partial class TXMLNodeList : IXMLNodeList
	{
		readonly TXMLNode FOwner;
		readonly bool FAttributes;
		internal TXMLNodeList(TXMLNode AOwner, bool AAttributes) { FOwner = AOwner; FAttributes = AAttributes; }

		List<XmlNode> DomNodes()
		{
			var R = new List<XmlNode>();
			XmlNode N = FOwner.FDOMNode;
			if (FAttributes) { if (N.Attributes != null) foreach (XmlNode A in N.Attributes) R.Add(A); }
			else
				foreach (XmlNode C in N.ChildNodes)
					if (!(C is XmlWhitespace) || FOwner.FDocument.PreservesWhiteSpace) R.Add(C);
			return R;
		}
		IXMLNode Wrap(XmlNode N) { return N == null ? null : FOwner.FDocument.NodeFor(N, FOwner); }

		public int GetCount() { return DomNodes().Count; }
		public int Count { get { return GetCount(); } }
		public IXMLNode this[object IndexOrName] { get { return GetNode(IndexOrName); } }
		public IXMLNode Get(int Index)
		{
			var L = DomNodes();
			if (Index < 0 || Index >= L.Count) throw new EXMLDocError("List index out of bounds (" + Index + ")");
			return Wrap(L[Index]);
		}
		/// <summary>By index, or by name (created when the document auto-creates nodes).</summary>
		public IXMLNode GetNode(object IndexOrName)
		{
			if (IndexOrName is int) return Get((int)IndexOrName);
			string Name = Convert.ToString(IndexOrName);
			IXMLNode R = FindNode(Name);
			if (R == null && !FAttributes && (FOwner.FDocument.GetOptions() & TXMLDocOptions.doNodeAutoCreate) != 0) R = FOwner.AddChild(Name);
			if (R == null) throw new EXMLDocError(string.Format("Node \"{0}\" not found", Name));
			return R;
		}
		public IXMLNode First() { var L = DomNodes(); return L.Count == 0 ? null : Wrap(L[0]); }
		public IXMLNode Last() { var L = DomNodes(); return L.Count == 0 ? null : Wrap(L[L.Count - 1]); }
		public IXMLNode FindNode(string NodeName) { return FindNode(NodeName, null); }
		/// <summary>The first node of the name (local name when a namespace is given).</summary>
		public IXMLNode FindNode(string NodeName, string NamespaceURI)
		{
			foreach (XmlNode N in DomNodes())
			{
				if (string.IsNullOrEmpty(NamespaceURI) ? N.Name == NodeName || (N.LocalName == NodeName && NamespaceURI == "" && N.Prefix == "") : N.LocalName == NodeName && N.NamespaceURI == NamespaceURI)
					return Wrap(N);
			}
			return null;
		}
		public IXMLNode FindSibling(IXMLNode Node, int Delta)
		{
			var L = DomNodes();
			int I = L.IndexOf(((TXMLNode)Node).FDOMNode) + Delta;
			return I >= 0 && I < L.Count ? Wrap(L[I]) : null;
		}
		public int IndexOf(IXMLNode Node) { return Node == null ? -1 : DomNodes().IndexOf(((TXMLNode)Node).FDOMNode); }
		public int IndexOf(string Name) { var L = DomNodes(); for (int I = 0; I < L.Count; I++) if (L[I].Name == Name) return I; return -1; }
		public int Add(IXMLNode Node) { Insert(-1, Node); return IndexOf(Node); }
		public void Insert(int Index, IXMLNode Node)
		{
			XmlNode N = ((TXMLNode)Node).FDOMNode;
			if (FAttributes) { FOwner.FDOMNode.Attributes.Append((XmlAttribute)N); return; }
			var L = DomNodes();
			if (Index < 0 || Index >= L.Count) FOwner.FDOMNode.AppendChild(N);
			else FOwner.FDOMNode.InsertBefore(N, L[Index]);
			FOwner.FDocument.SetModified();
		}
		public int Delete(int Index) { Remove(Get(Index)); return Index; }
		public int Delete(string Name) { IXMLNode N = FindNode(Name); return N == null ? -1 : Remove(N); }
		public int Remove(IXMLNode Node)
		{
			int I = IndexOf(Node);
			if (I < 0) return -1;
			XmlNode N = ((TXMLNode)Node).FDOMNode;
			if (FAttributes) FOwner.FDOMNode.Attributes.Remove((XmlAttribute)N);
			else FOwner.FDOMNode.RemoveChild(N);
			FOwner.FDocument.SetModified();
			return I;
		}
		public IXMLNode ReplaceNode(IXMLNode OldNode, IXMLNode NewNode)
		{
			FOwner.FDOMNode.ReplaceChild(((TXMLNode)NewNode).FDOMNode, ((TXMLNode)OldNode).FDOMNode);
			FOwner.FDocument.SetModified();
			return OldNode;
		}
		public void Clear()
		{
			if (FAttributes) FOwner.FDOMNode.Attributes.RemoveAll();
			else foreach (XmlNode N in DomNodes()) FOwner.FDOMNode.RemoveChild(N);
			FOwner.FDocument.SetModified();
		}
		public IXMLNode GetOwner() { return FOwner; }
	}

	/// <summary>Delphi TXMLNode: an IXMLNode over a System.Xml node; data-binding classes derive from it.</summary>
	public partial class TXMLNode : IXMLNode
	{
		/// <summary>The overload marker of the hosted constructor.</summary>
		public enum __n067d0dea821bcc8cf9e4e63a { }

		[CLSCompliant(false)]
		public partial class MetaTXMLNode : TClass
		{
			public static MetaTXMLNode Instance = new MetaTXMLNode();
			public MetaTXMLNode() { FInstanceTypeHandle = typeof(TXMLNode).TypeHandle; }
			/// <summary>Create(ADOMNode, AParentNode, OwnerDoc).</summary>
			public virtual object Create(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
			{
				return Activator.CreateInstance(InstanceType, ADOMNode, AParentNode, OwnerDoc);
			}
			/// <summary>CreateHosted(HostNode).</summary>
			public virtual object CreateHosted(TXMLNode HostNode, __n067d0dea821bcc8cf9e4e63a AOpParam = 0)
			{
				return Activator.CreateInstance(InstanceType, HostNode, AOpParam);
			}
		}

		internal XmlNode FDOMNode;
		internal TXMLNode FParentNode;
		internal TXMLDocument FDocument;
		TXMLNode FHostNode;
		TXMLNodeList FChildNodes, FAttributeNodes;
		IXMLNodeCollection FCollection;
		Dictionary<string, Type> FChildNodeClasses;

		public TXMLNode(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
		{
			FDOMNode = ADOMNode.XmlNode;
			FParentNode = AParentNode;
			FDocument = OwnerDoc;
			AfterConstruction();
		}
		/// <summary>A node hosted by another: it shares the host's DOM node (a collection inside a bound node).</summary>
		public TXMLNode(TXMLNode HostNode, __n067d0dea821bcc8cf9e4e63a AOpParam = 0)
		{
			FHostNode = HostNode;
			FDOMNode = HostNode.FDOMNode;
			FParentNode = HostNode.FParentNode;
			FDocument = HostNode.FDocument;
			AfterConstruction();
		}

		/// <summary>Called once the node exists: binding classes register their child node classes here.</summary>
		public virtual void AfterConstruction() { }

		/// <summary>Child elements named TagName are wrapped in ChildNodeClass.</summary>
		public void RegisterChildNode(string TagName, Type ChildNodeClass)
		{
			if (FChildNodeClasses == null) FChildNodeClasses = new Dictionary<string, Type>();
			FChildNodeClasses[TagName] = ChildNodeClass;
		}
		internal Type ChildNodeClass(string TagName)
		{
			Type T = null;
			if (FChildNodeClasses != null) FChildNodeClasses.TryGetValue(TagName, out T);
			return T;
		}

		public IDOMNode GetDOMNode() { return new TDOMNodeRef(FDOMNode); }
		public IXMLDocument GetOwnerDocument() { return FDocument; }
		public IXMLNode GetParentNode() { return FParentNode; }
		public IXMLNodeList GetChildNodes() { return FChildNodes ?? (FChildNodes = new TXMLNodeList(this, false)); }
		public IXMLNodeList GetAttributeNodes() { return FAttributeNodes ?? (FAttributeNodes = new TXMLNodeList(this, true)); }
		public IXMLNodeCollection GetCollection() { return FCollection; }
		internal void SetCollection(IXMLNodeCollection Value) { FCollection = Value; }

		public string GetNodeName() { return FDOMNode.Name; }
		public string GetLocalName() { return FDOMNode.LocalName; }
		public string GetNamespaceURI() { return FDOMNode.NamespaceURI; }
		public string GetPrefix() { return FDOMNode.Prefix; }
		public TNodeType GetNodeType()
		{
			switch (FDOMNode.NodeType)
			{
				case XmlNodeType.Element: return TNodeType.ntElement;
				case XmlNodeType.Attribute: return TNodeType.ntAttribute;
				case XmlNodeType.Text: case XmlNodeType.Whitespace: case XmlNodeType.SignificantWhitespace: return TNodeType.ntText;
				case XmlNodeType.CDATA: return TNodeType.ntCData;
				case XmlNodeType.EntityReference: return TNodeType.ntEntityRef;
				case XmlNodeType.Entity: return TNodeType.ntEntity;
				case XmlNodeType.ProcessingInstruction: case XmlNodeType.XmlDeclaration: return TNodeType.ntProcessingInstr;
				case XmlNodeType.Comment: return TNodeType.ntComment;
				case XmlNodeType.Document: return TNodeType.ntDocument;
				case XmlNodeType.DocumentType: return TNodeType.ntDocType;
				case XmlNodeType.DocumentFragment: return TNodeType.ntDocFragment;
				case XmlNodeType.Notation: return TNodeType.ntNotation;
				default: return TNodeType.ntReserved;
			}
		}

		/// <summary>A text element: an element whose only child is text (or that is empty).</summary>
		public bool GetIsTextElement()
		{
			if (FDOMNode.NodeType != XmlNodeType.Element) return false;
			if (!FDOMNode.HasChildNodes) return true;
			return FDOMNode.ChildNodes.Count == 1 && (FDOMNode.FirstChild is XmlText || FDOMNode.FirstChild is XmlCDataSection);
		}
		public bool GetHasChildNodes() { return FDOMNode.HasChildNodes; }

		/// <summary>Text of a text element, attribute or text node; an error for an element with child elements.</summary>
		public string GetText()
		{
			if (FDOMNode.NodeType == XmlNodeType.Element)
			{
				if (!GetIsTextElement()) throw new EXMLDocError(string.Format("Element \"{0}\" does not contain a single text node", FDOMNode.Name));
				return FDOMNode.InnerText;
			}
			return FDOMNode.Value ?? FDOMNode.InnerText;
		}
		public void SetText(string Value)
		{
			if (FDOMNode.NodeType == XmlNodeType.Element) FDOMNode.InnerText = Value ?? "";
			else FDOMNode.Value = Value ?? "";
			FDocument.SetModified();
		}
		public object GetNodeValue()
		{
			if (FDOMNode.NodeType == XmlNodeType.Element)
			{
				if (!GetIsTextElement()) throw new EXMLDocError(string.Format("Element \"{0}\" does not contain a single text node", FDOMNode.Name));
				return FDOMNode.HasChildNodes ? FDOMNode.InnerText : DBNull.Value;
			}
			return FDOMNode.Value;
		}
		public void SetNodeValue(object Value) { SetText(Value == null || Value is DBNull ? "" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture)); }
		public string GetXML() { return FDOMNode.OuterXml; }

		XmlElement Element { get { return FDOMNode as XmlElement; } }
		public bool HasAttribute(string Name) { return Element != null && Element.HasAttribute(Name); }
		/// <summary>An attribute's value; Null (DBNull) when absent.</summary>
		public object GetAttribute(string AttrName) { return HasAttribute(AttrName) ? Element.GetAttribute(AttrName) : DBNull.Value; }
		public void SetAttribute(string AttrName, object Value) { SetAttributeNS(AttrName, "", Value); }
		public object GetAttributeNS(string AttrName, string NamespaceURI)
		{
			if (Element == null) return DBNull.Value;
			if (string.IsNullOrEmpty(NamespaceURI)) return GetAttribute(AttrName);
			return Element.HasAttribute(AttrName, NamespaceURI) ? Element.GetAttribute(AttrName, NamespaceURI) : DBNull.Value;
		}
		/// <summary>Sets an attribute; a nil/Null value removes it.</summary>
		public void SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			if (Element == null) throw new EXMLDocError("Attributes are allowed on elements only");
			if (Value == null || Value is DBNull)
			{
				if (string.IsNullOrEmpty(NamespaceURI)) Element.RemoveAttribute(AttrName); else Element.RemoveAttribute(AttrName, NamespaceURI);
			}
			else
			{
				string S = Value is bool ? ((bool)Value ? "true" : "false") : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
				if (string.IsNullOrEmpty(NamespaceURI)) Element.SetAttribute(AttrName, S); else Element.SetAttribute(AttrName, NamespaceURI, S);
			}
			FDocument.SetModified();
		}
		public object get_Attributes(string AttrName) { return GetAttribute(AttrName); }
		public void set_Attributes(string AttrName, object Value) { SetAttribute(AttrName, Value); }

		/// <summary>The text of a child element (by index or name); Null when a named child is absent.</summary>
		public object GetChildValues(object IndexOrName)
		{
			IXMLNode N = IndexOrName is int ? GetChildNodes().Get((int)IndexOrName) : GetChildNodes().FindNode(Convert.ToString(IndexOrName));
			return N == null ? DBNull.Value : N.GetNodeValue();
		}
		public void SetChildValues(object IndexOrName, object Value)
		{
			IXMLNode N = IndexOrName is int ? GetChildNodes().Get((int)IndexOrName) : GetChildNodes().FindNode(Convert.ToString(IndexOrName));
			if (N == null) N = AddChild(Convert.ToString(IndexOrName));
			N.SetNodeValue(Value);
		}

		public IXMLNode AddChild(string TagName) { return AddChild(TagName, "", false, -1); }
		public IXMLNode AddChild(string TagName, int Index) { return AddChild(TagName, "", false, Index); }
		/// <summary>Creates a child element (in the parent's namespace when none is given) at Index (-1: last).</summary>
		public IXMLNode AddChild(string TagName, string NamespaceURI, bool GenPrefix = false, int Index = -1)
		{
			XmlDocument D = FDocument.FXml;
			string Ns = string.IsNullOrEmpty(NamespaceURI) ? (FDOMNode.NodeType == XmlNodeType.Element && TagName.IndexOf(':') < 0 ? FDOMNode.NamespaceURI : "") : NamespaceURI;
			XmlElement E = D.CreateElement(TagName, Ns);
			var Kids = ((TXMLNodeList)GetChildNodes());
			IXMLNode R = FDocument.NodeFor(E, this);
			Kids.Insert(Index, R);
			return R;
		}
		public IXMLNode CloneNode(bool Deep) { return FDocument.NodeFor(FDOMNode.CloneNode(Deep), null); }
		public IXMLNode NextSibling()
		{
			XmlNode N = FDOMNode.NextSibling;
			while (N is XmlWhitespace && !FDocument.PreservesWhiteSpace) N = N.NextSibling;
			return N == null ? null : FDocument.NodeFor(N, FParentNode);
		}
		public IXMLNode PreviousSibling()
		{
			XmlNode N = FDOMNode.PreviousSibling;
			while (N is XmlWhitespace && !FDocument.PreservesWhiteSpace) N = N.PreviousSibling;
			return N == null ? null : FDocument.NodeFor(N, FParentNode);
		}
		public override string ToString() { return GetXML(); }
	}

	/// <summary>Delphi TXMLNodeCollection: a bound node whose ItemTag children are the items.</summary>
	public partial class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
	{
		public string ItemTag = "";
		public Type ItemInterface;
		public TXMLNodeCollection(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }
		public TXMLNodeCollection(TXMLNode HostNode, __n067d0dea821bcc8cf9e4e63a AOpParam = 0) : base(HostNode, AOpParam) { }

		List<IXMLNode> Items()
		{
			var R = new List<IXMLNode>();
			for (IXMLNode N = GetChildNodes().First(); N != null; N = N.NextSibling())
				if (N.GetNodeType() == TNodeType.ntElement && N.GetNodeName() == ItemTag) R.Add(N);
			return R;
		}
		public int GetCount() { return Items().Count; }
		public int Count { get { return GetCount(); } }
		public IXMLNode GetNode(int Index)
		{
			var L = Items();
			if (Index < 0 || Index >= L.Count) throw new EXMLDocError("List index out of bounds (" + Index + ")");
			return L[Index];
		}
		public IXMLNode this[int Index] { get { return GetNode(Index); } }
		/// <summary>Appends a new item element.</summary>
		public IXMLNode AddItem(int Index)
		{
			if (Index < 0) return AddChild(ItemTag);
			var L = Items();
			int At = Index < L.Count ? GetChildNodes().IndexOf(L[Index]) : -1;
			return AddChild(ItemTag, At);
		}
		public void Clear() { foreach (IXMLNode N in Items()) GetChildNodes().Remove(N); }
		public void Delete(int Index) { GetChildNodes().Remove(GetNode(Index)); }
		public int Remove(IXMLNode Node) { int I = Items().IndexOf(Node); if (I >= 0) GetChildNodes().Remove(Node); return I; }
	}

	/// <summary>Delphi TXMLDocument: an XML document component over System.Xml.XmlDocument.</summary>
	public partial class TXMLDocument : Component, IXMLDocument
	{
		internal XmlDocument FXml = new XmlDocument();
		readonly Dictionary<XmlNode, TXMLNode> FNodes = new Dictionary<XmlNode, TXMLNode>();
		TXMLNode FDocNode;
		bool FActive, FModified;
		string FFileName = "";
		string FEncoding = "", FVersion = "1.0";
		TXMLDocOptions FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull | TXMLDocOptions.doAutoPrefix | TXMLDocOptions.doNamespaceDecl;
		TParseOptions FParseOptions;
		TStrings FXMLStrings;
		Type FDocElementClass;

		public TXMLDocument(Component AOwner) { TComponentHelper.Create(this, AOwner); }

		internal bool PreservesWhiteSpace { get { return FXml.PreserveWhitespace; } }
		internal void SetModified() { FModified = true; }

		/// <summary>The node object of a DOM node: one per DOM node, of the class its parent registered for its tag.</summary>
		internal TXMLNode NodeFor(XmlNode N, TXMLNode Parent)
		{
			TXMLNode R;
			if (FNodes.TryGetValue(N, out R)) { if (R.FParentNode == null && Parent != null) R.FParentNode = Parent; return R; }
			Type T = null;
			if (N.NodeType == XmlNodeType.Element)
			{
				if (Parent != null) T = Parent.ChildNodeClass(N.Name);
				else if (N == FXml.DocumentElement) T = FDocElementClass;
			}
			R = (TXMLNode)Activator.CreateInstance(T ?? typeof(TXMLNode), new TDOMNodeRef(N), Parent, this);
			FNodes[N] = R;
			return R;
		}
		TXMLNode DocNode { get { CheckActive(); return FDocNode ?? (FDocNode = NodeFor(FXml, null)); } }
		void CheckActive() { if (!FActive) SetActive(true); }

		/// <summary>Binds the document element to a data-binding class (GetDocBinding).</summary>
		public IXMLNode GetDocBinding(string TagName, Type DocNodeClass, string NamespaceURI = "")
		{
			CheckActive();
			FDocElementClass = DocNodeClass;
			if (FXml.DocumentElement == null) SetDocumentElement(CreateElement(TagName, NamespaceURI));
			FNodes.Remove(FXml.DocumentElement);
			return NodeFor(FXml.DocumentElement, null);
		}
		public void RegisterDocBinding(string TagName, Type DocNodeClass, string NamespaceURI = "") { FDocElementClass = DocNodeClass; }

		public bool GetActive() { return FActive; }
		/// <summary>Activating loads the file (or XML text) when one is set; deactivating drops the DOM.</summary>
		public void SetActive(bool Value)
		{
			if (Value == FActive) return;
			if (Value)
			{
				FActive = true;
				FXml.PreserveWhitespace = (FParseOptions & TParseOptions.poPreserveWhiteSpace) != 0 || FXml.PreserveWhitespace;
				if (FXMLStrings != null && FXMLStrings.Count > 0) LoadXml(FXMLStrings.Text);
				else if (FFileName != "") LoadFile(FFileName);
			}
			else
			{
				FActive = false;
				FNodes.Clear(); FDocNode = null;
				bool P = FXml.PreserveWhitespace;
				FXml = new XmlDocument { PreserveWhitespace = P };
			}
		}
		public bool Active { get { return GetActive(); } set { SetActive(value); } }

		void Reset(XmlDocument D) { FNodes.Clear(); FDocNode = null; D.PreserveWhitespace = FXml.PreserveWhitespace; FXml = D; FModified = false; ReadDecl(); }
		void ReadDecl()
		{
			var Decl = FXml.FirstChild as XmlDeclaration;
			if (Decl != null) { FVersion = Decl.Version; FEncoding = Decl.Encoding; }
		}
		void LoadFile(string AFileName)
		{
			var D = new XmlDocument { PreserveWhitespace = FXml.PreserveWhitespace };
			D.Load(AFileName);
			Reset(D);
		}
		void LoadXml(string XML)
		{
			var D = new XmlDocument { PreserveWhitespace = FXml.PreserveWhitespace };
			D.LoadXml(XML);
			Reset(D);
		}

		public void LoadFromFile(string AFileName) { FFileName = AFileName ?? ""; FActive = true; LoadFile(FFileName); }
		public void LoadFromStream(Stream Stream, TXMLEncodingType EncodingType = TXMLEncodingType.xetUnknown)
		{
			FActive = true;
			var D = new XmlDocument { PreserveWhitespace = FXml.PreserveWhitespace };
			D.Load(Stream);
			Reset(D);
		}
		public void LoadFromXML(string XML) { FActive = true; LoadXml(XML); }

		XmlWriterSettings WriterSettings()
		{
			var S = new XmlWriterSettings { Indent = (FOptions & TXMLDocOptions.doNodeAutoIndent) != 0, IndentChars = "  " };
			if (!string.IsNullOrEmpty(FEncoding)) S.Encoding = Encoding.GetEncoding(FEncoding);
			S.OmitXmlDeclaration = false;
			return S;
		}
		void EnsureDecl()
		{
			if (FXml.FirstChild is XmlDeclaration || FXml.DocumentElement == null) { if (FXml.FirstChild is XmlDeclaration && !string.IsNullOrEmpty(FEncoding)) ((XmlDeclaration)FXml.FirstChild).Encoding = FEncoding; return; }
			FXml.InsertBefore(FXml.CreateXmlDeclaration(FVersion, string.IsNullOrEmpty(FEncoding) ? null : FEncoding, null), FXml.FirstChild);
		}
		public void SaveToStream(Stream Stream)
		{
			CheckActive();
			EnsureDecl();
			using (var W = XmlWriter.Create(Stream, WriterSettings())) FXml.Save(W);
		}
		public void SaveToFile(string AFileName)
		{
			string F = string.IsNullOrEmpty(AFileName) ? FFileName : AFileName;
			using (var S = new FileStream(F, FileMode.Create, FileAccess.Write)) SaveToStream(S);
			FModified = false;
		}
		public void SaveToXML(ref string XML)
		{
			CheckActive();
			EnsureDecl();
			var SW = new StringWriter();
			var S = WriterSettings();
			S.Encoding = Encoding.Unicode;
			using (var W = XmlWriter.Create(SW, S)) FXml.Save(W);
			XML = SW.ToString();
		}
		public void Refresh() { }
		public bool IsEmptyDoc() { return FXml.DocumentElement == null; }

		public IXMLNode AddChild(string TagName)
		{
			CheckActive();
			if (FXml.DocumentElement != null) throw new EXMLDocError("Only one root element is allowed in a document");
			return DocNode.AddChild(TagName);
		}
		public IXMLNode CreateElement(string TagOrData, string NamespaceURI)
		{
			CheckActive();
			return NodeFor(FXml.CreateElement(TagOrData, NamespaceURI ?? ""), null);
		}
		public IXMLNode CreateNode(string NameOrData, TNodeType NodeType = TNodeType.ntElement, string AddlData = "")
		{
			CheckActive();
			XmlNode N;
			switch (NodeType)
			{
				case TNodeType.ntAttribute: N = FXml.CreateAttribute(NameOrData, AddlData ?? ""); break;
				case TNodeType.ntText: N = FXml.CreateTextNode(NameOrData); break;
				case TNodeType.ntCData: N = FXml.CreateCDataSection(NameOrData); break;
				case TNodeType.ntComment: N = FXml.CreateComment(NameOrData); break;
				case TNodeType.ntProcessingInstr: N = FXml.CreateProcessingInstruction(NameOrData, AddlData ?? ""); break;
				default: N = FXml.CreateElement(NameOrData, AddlData ?? ""); break;
			}
			return NodeFor(N, null);
		}

		public IXMLNodeList GetChildNodes() { return DocNode.GetChildNodes(); }
		public IXMLNode GetNode() { return DocNode; }
		public IXMLNode GetDocumentElement()
		{
			CheckActive();
			return FXml.DocumentElement == null ? null : NodeFor(FXml.DocumentElement, null);
		}
		public void SetDocumentElement(IXMLNode Value)
		{
			CheckActive();
			XmlNode N = ((TXMLNode)Value).FDOMNode;
			if (FXml.DocumentElement != null) FXml.ReplaceChild(N, FXml.DocumentElement); else FXml.AppendChild(N);
			FModified = true;
		}
		public IDOMDocument GetDOMDocument() { return new TDOMNodeRef(FXml); }
		public string GetEncoding() { return FEncoding; }
		public void SetEncoding(string Value) { FEncoding = Value ?? ""; }
		public string GetFileName() { return FFileName; }
		public void SetFileName(string Value) { FFileName = Value ?? ""; }
		public TXMLDocOptions GetOptions() { return FOptions; }
		public void SetOptions(TXMLDocOptions Value) { FOptions = Value; }
		public TParseOptions GetParseOptions() { return FParseOptions; }
		public void SetParseOptions(TParseOptions Value) { FParseOptions = Value; FXml.PreserveWhitespace = (Value & TParseOptions.poPreserveWhiteSpace) != 0; }
		public string GetVersion() { return FVersion; }
		public void SetVersion(string Value) { FVersion = Value ?? "1.0"; }
		public TStrings GetXML()
		{
			if (FXMLStrings == null) FXMLStrings = new TStringList();
			if (FActive) { string S = ""; SaveToXML(ref S); FXMLStrings.Text = S; }
			return FXMLStrings;
		}
		public void SetXML(TStrings Value) { GetXML(); FXMLStrings.Assign(Value); if (FActive) LoadXml(FXMLStrings.Text); }
		public bool GetModified() { return FModified; }
		public string FileName { get { return FFileName; } set { FFileName = value ?? ""; } }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class XmlDoc
	{
		public static IXMLDocument NewXMLDocument(string Version = "1.0")
		{
			var D = new TXMLDocument(null);
			D.SetActive(true);
			D.SetVersion(Version);
			return D;
		}
		public static IXMLDocument LoadXMLDocument(string FileName) { var D = new TXMLDocument(null); D.SetFileName(FileName); D.SetActive(true); return D; }
		public static IXMLDocument LoadXMLData(string XMLData) { var D = new TXMLDocument(null); D.LoadFromXML(XMLData); return D; }
		public static void __initializer() { }
	}
	public static partial class XmlIntf { public static void __initializer() { } }
	public static partial class XmlDom { public static void __initializer() { } }
}
