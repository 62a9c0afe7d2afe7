using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>Class reference of TCLRDOMInterface and the classes below it.</summary>
	public partial class TCLRDOMInterfaceClass : TClass { }

	/// <summary>Class reference of TDOMVendor.</summary>
	public partial class TDOMVendorClass : TClass { }

	/// <summary>Class reference of TDOMVendorList.</summary>
	public partial class TDOMVendorListClass : TClass { }

	/// <summary>
	/// The class references of the vendor's wrappers (the ones the unit's node factory table and
	/// the metaclasses name): each records its class and its parent's reference; the node
	/// wrappers' ones create a wrapper around an XmlNode.
	/// </summary>
	public partial class TCLRDOMInterface
	{
		internal static readonly WordBool True = (WordBool)(-1), False = (WordBool)0;

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMInterface : TCLRDOMInterfaceClass
		{
			public static MetaTCLRDOMInterface Instance = new MetaTCLRDOMInterface(typeof(TCLRDOMInterface), null);
			public MetaTCLRDOMInterface() { }
			protected MetaTCLRDOMInterface(Type AType, ObjectClassRef AParent) { FInstanceTypeHandle = AType.TypeHandle; FClassParent = AParent; }
		}
	}

	public partial class TCLRDOMImplementation
	{
		public partial class MetaTCLRDOMImplementation
		{
			public static MetaTCLRDOMImplementation Instance;
		}

		internal XmlImplementation FCLRImplementation;

		/// <summary>A null implementation gives a new System.Xml one.</summary>
		public TCLRDOMImplementation(XmlImplementation DOMImpl)
		{
			FCLRImplementation = DOMImpl ?? new XmlImplementation();
		}

		WordBool IDOMImplementation.hasFeature(string feature, string version)
		{
			return FCLRImplementation.HasFeature(feature, version) ? True : False;
		}

		IDOMDocumentType IDOMImplementation.createDocumentType(string qualifiedName, string publicId, string systemId)
		{
			XmlDocument Doc = FCLRImplementation.CreateDocument();
			return (IDOMDocumentType)Units.ClrXmlDom.MakeNode(Doc.CreateDocumentType(qualifiedName, publicId, systemId, null));
		}

		/// <summary>A new document with the given document type (when given) and root element (when named).</summary>
		IDOMDocument IDOMImplementation.createDocument(string namespaceURI, string qualifiedName, IDOMDocumentType doctype)
		{
			XmlDocument Doc = FCLRImplementation.CreateDocument();
			if (doctype != null)
				Doc.AppendChild(Doc.ImportNode(Units.ClrXmlDom.GetCLRNode(doctype), true));
			if (!string.IsNullOrEmpty(qualifiedName))
				Doc.AppendChild(Doc.CreateElement(qualifiedName, namespaceURI));
			return new TCLRDOMDocument(Doc);
		}
	}

	public partial class TCLRDOMNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMNode : TCLRDOMInterface.MetaTCLRDOMInterface
		{
			public static MetaTCLRDOMNode Instance = new MetaTCLRDOMNode(typeof(TCLRDOMNode), TCLRDOMInterface.MetaTCLRDOMInterface.Instance);
			public MetaTCLRDOMNode() { }
			protected MetaTCLRDOMNode(Type AType, ObjectClassRef AParent) : base(AType, AParent) { }

			/// <summary>Creates the wrapper of this class around ANode.</summary>
			public virtual object Create(XmlNode ANode)
			{
				return new TCLRDOMNode(ANode);
			}
		}
	}

	public partial class TCLRDOMNodeList
	{
		IDOMNode IDOMNodeList.item(int index) { return get_item(index); }
		int IDOMNodeList.length { get { return get_length(); } }
	}

	/// <summary>Wraps an XmlCharacterData (text, comment, CDATA section).</summary>
	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMCharacterData : TCLRDOMNode, IDOMCharacterData
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMCharacterData : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMCharacterData Instance = new MetaTCLRDOMCharacterData(typeof(TCLRDOMCharacterData), TCLRDOMNode.MetaTCLRDOMNode.Instance);
			public MetaTCLRDOMCharacterData() { }
			protected MetaTCLRDOMCharacterData(Type AType, ObjectClassRef AParent) : base(AType, AParent) { }
			public override object Create(XmlNode ANode) { return new TCLRDOMCharacterData(ANode); }
		}

		public TCLRDOMCharacterData(XmlNode ANode) : base(ANode) { }

		public XmlCharacterData CLRCharacterData { get { return (XmlCharacterData)CLRNode; } }

		string IDOMCharacterData.substringData(int offset, int count) { return CLRCharacterData.Substring(offset, count); }
		void IDOMCharacterData.appendData(string data) { CLRCharacterData.AppendData(data); }
		void IDOMCharacterData.insertData(int offset, string data) { CLRCharacterData.InsertData(offset, data); }
		void IDOMCharacterData.deleteData(int offset, int count) { CLRCharacterData.DeleteData(offset, count); }
		void IDOMCharacterData.replaceData(int offset, int count, string data) { CLRCharacterData.ReplaceData(offset, count, data); }
	}

	public partial class TCLRDOMText
	{
		public partial class MetaTCLRDOMText
		{
			public static MetaTCLRDOMText Instance;
		}

		public TCLRDOMText(XmlNode ANode) : base(ANode) { }

		IDOMText IDOMText.splitText(int offset) { return (IDOMText)Units.ClrXmlDom.MakeNode(((XmlText)CLRNode).SplitText(offset)); }
	}

	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMComment : TCLRDOMCharacterData, IDOMComment
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMComment : TCLRDOMCharacterData.MetaTCLRDOMCharacterData
		{
			public static MetaTCLRDOMComment Instance = new MetaTCLRDOMComment(typeof(TCLRDOMComment), TCLRDOMCharacterData.MetaTCLRDOMCharacterData.Instance);
			public MetaTCLRDOMComment() { }
			protected MetaTCLRDOMComment(Type AType, ObjectClassRef AParent) : base(AType, AParent) { }
			public override object Create(XmlNode ANode) { return new TCLRDOMComment(ANode); }
		}

		public TCLRDOMComment(XmlNode ANode) : base(ANode) { }
	}

	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMCDATASection : TCLRDOMText, IDOMCDATASection
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMCDATASection : TCLRDOMText.MetaTCLRDOMText
		{
			public static MetaTCLRDOMCDATASection Instance = new MetaTCLRDOMCDATASection();
			public MetaTCLRDOMCDATASection() { FInstanceTypeHandle = typeof(TCLRDOMCDATASection).TypeHandle; FClassParent = TCLRDOMText.MetaTCLRDOMText.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMCDATASection(ANode); }
		}

		public TCLRDOMCDATASection(XmlNode ANode) : base(ANode) { }
	}

	public partial class TCLRDOMProcessingInstruction
	{
		public partial class MetaTCLRDOMProcessingInstruction
		{
			public static MetaTCLRDOMProcessingInstruction Instance;
		}

		public TCLRDOMProcessingInstruction(XmlNode ANode) : base(ANode) { }

		string IDOMProcessingInstruction.target { get { return CLRNode.Name; } }
		string IDOMProcessingInstruction.data { get { return CLRNode.Value; } set { CLRNode.Value = value; } }
	}

	public partial class TCLRDOMEntityReference
	{
		public partial class MetaTCLRDOMEntityReference
		{
			public static MetaTCLRDOMEntityReference Instance;
		}

		public TCLRDOMEntityReference(XmlNode ANode) : base(ANode) { }
	}

	/// <summary>Wraps an XmlElement; the plain-name calls ignore namespaces, the NS ones match namespace URI and local name.</summary>
	public partial class TCLRDOMElement
	{
		public partial class MetaTCLRDOMElement
		{
			public static MetaTCLRDOMElement Instance;
		}

		public TCLRDOMElement(XmlNode ANode) : base(ANode) { }

		public XmlElement CLRElement { get { return (XmlElement)CLRNode; } }

		static XmlAttribute CLRAttr(IDOMAttr Attr) { return (XmlAttribute)Units.ClrXmlDom.GetCLRNode(Attr); }

		string IDOMElement.getAttribute(string name) { return CLRElement.GetAttribute(name); }
		void IDOMElement.setAttribute(string name, string value) { CLRElement.SetAttribute(name, value); }
		void IDOMElement.removeAttribute(string name) { CLRElement.RemoveAttribute(name); }
		IDOMAttr IDOMElement.getAttributeNode(string name) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRElement.GetAttributeNode(name)); }
		IDOMAttr IDOMElement.setAttributeNode(IDOMAttr newAttr) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRElement.SetAttributeNode(CLRAttr(newAttr))); }
		IDOMAttr IDOMElement.removeAttributeNode(IDOMAttr oldAttr) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRElement.RemoveAttributeNode(CLRAttr(oldAttr))); }
		IDOMNodeList IDOMElement.getElementsByTagName(string name) { return Units.ClrXmlDom.MakeNodeList(CLRElement.GetElementsByTagName(name)); }
		string IDOMElement.getAttributeNS(string namespaceURI, string localName) { return CLRElement.GetAttribute(localName, namespaceURI); }
		void IDOMElement.setAttributeNS(string namespaceURI, string qulifiedName, string value) { CLRElement.SetAttribute(Units.XmlDom.ExtractLocalName(qulifiedName), namespaceURI, value); }
		void IDOMElement.removeAttributeNS(string namespaceURI, string localName) { CLRElement.RemoveAttribute(localName, namespaceURI); }
		IDOMAttr IDOMElement.getAttributeNodeNS(string namespaceURI, string localName) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRElement.GetAttributeNode(localName, namespaceURI)); }
		IDOMAttr IDOMElement.setAttributeNodeNS(IDOMAttr newAttr) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRElement.SetAttributeNode(CLRAttr(newAttr))); }
		IDOMNodeList IDOMElement.getElementsByTagNameNS(string namespaceURI, string localName) { return Units.ClrXmlDom.MakeNodeList(CLRElement.GetElementsByTagName(localName, namespaceURI)); }
		WordBool IDOMElement.hasAttribute(string name) { return CLRElement.HasAttribute(name) ? True : False; }
		WordBool IDOMElement.hasAttributeNS(string namespaceURI, string localName) { return CLRElement.HasAttribute(localName, namespaceURI) ? True : False; }
	}

	public partial class TCLRDOMAttr
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMAttr : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMAttr Instance = new MetaTCLRDOMAttr();
			public MetaTCLRDOMAttr() { FInstanceTypeHandle = typeof(TCLRDOMAttr).TypeHandle; FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMAttr(ANode); }
		}
	}

	public partial class TCLRDOMEntity
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMEntity : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMEntity Instance = new MetaTCLRDOMEntity();
			public MetaTCLRDOMEntity() { FInstanceTypeHandle = typeof(TCLRDOMEntity).TypeHandle; FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMEntity(ANode); }
		}
	}

	public partial class TCLRDOMNotation
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMNotation : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMNotation Instance = new MetaTCLRDOMNotation();
			public MetaTCLRDOMNotation() { FInstanceTypeHandle = typeof(TCLRDOMNotation).TypeHandle; FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMNotation(ANode); }
		}
	}

	public partial class TCLRDOMDocumentType
	{
		public partial class MetaTCLRDOMDocumentType
		{
			public static MetaTCLRDOMDocumentType Instance;
		}

		public TCLRDOMDocumentType(XmlNode ANode) : base(ANode) { }

		public XmlDocumentType CLRDocumentType { get { return (XmlDocumentType)CLRNode; } }

		string IDOMDocumentType.name { get { return CLRDocumentType.Name; } }
		IDOMNamedNodeMap IDOMDocumentType.entities { get { return Units.ClrXmlDom.MakeNamedNodeMap(CLRDocumentType.Entities); } }
		IDOMNamedNodeMap IDOMDocumentType.notations { get { return Units.ClrXmlDom.MakeNamedNodeMap(CLRDocumentType.Notations); } }
		string IDOMDocumentType.publicId { get { return CLRDocumentType.PublicId; } }
		string IDOMDocumentType.systemId { get { return CLRDocumentType.SystemId; } }
		string IDOMDocumentType.internalSubset { get { return CLRDocumentType.InternalSubset; } }
	}

	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMDocumentFragment : TCLRDOMNode, IDOMDocumentFragment
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMDocumentFragment : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMDocumentFragment Instance = new MetaTCLRDOMDocumentFragment();
			public MetaTCLRDOMDocumentFragment() { FInstanceTypeHandle = typeof(TCLRDOMDocumentFragment).TypeHandle; FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMDocumentFragment(ANode); }
		}

		public TCLRDOMDocumentFragment(XmlNode ANode) : base(ANode) { }
	}

	/// <summary>
	/// Wraps an XmlDocument: the node factories of the DOM and its loading and saving (loads are
	/// synchronous, so the async load state is always complete).
	/// </summary>
	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMDocument : TCLRDOMNode, IDOMDocument, IDOMPersist
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMDocument : TCLRDOMNode.MetaTCLRDOMNode
		{
			public static MetaTCLRDOMDocument Instance = new MetaTCLRDOMDocument();
			public MetaTCLRDOMDocument() { FInstanceTypeHandle = typeof(TCLRDOMDocument).TypeHandle; FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance; }
			public override object Create(XmlNode ANode) { return new TCLRDOMDocument(ANode); }
		}

		internal TAsyncEventHandler FOnAsyncLoad;
		internal object FOnAsyncLoadSender;

		public TCLRDOMDocument(XmlNode ANode) : base(ANode) { }

		public XmlDocument CLRDocument { get { return (XmlDocument)CLRNode; } }

		IDOMElement IDOMDocument.createElement(string tagName) { return (IDOMElement)Units.ClrXmlDom.MakeNode(CLRDocument.CreateElement(tagName)); }
		IDOMDocumentFragment IDOMDocument.createDocumentFragment() { return (IDOMDocumentFragment)Units.ClrXmlDom.MakeNode(CLRDocument.CreateDocumentFragment()); }
		IDOMText IDOMDocument.createTextNode(string data) { return (IDOMText)Units.ClrXmlDom.MakeNode(CLRDocument.CreateTextNode(data)); }
		IDOMComment IDOMDocument.createComment(string data) { return (IDOMComment)Units.ClrXmlDom.MakeNode(CLRDocument.CreateComment(data)); }
		IDOMCDATASection IDOMDocument.createCDATASection(string data) { return (IDOMCDATASection)Units.ClrXmlDom.MakeNode(CLRDocument.CreateCDataSection(data)); }
		IDOMProcessingInstruction IDOMDocument.createProcessingInstruction(string target, string data) { return (IDOMProcessingInstruction)Units.ClrXmlDom.MakeNode(CLRDocument.CreateProcessingInstruction(target, data)); }
		IDOMAttr IDOMDocument.createAttribute(string name) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(name)); }
		IDOMEntityReference IDOMDocument.createEntityReference(string name) { return (IDOMEntityReference)Units.ClrXmlDom.MakeNode(CLRDocument.CreateEntityReference(name)); }
		IDOMNodeList IDOMDocument.getElementsByTagName(string tagName) { return Units.ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(tagName)); }
		IDOMNode IDOMDocument.importNode(IDOMNode importedNode, WordBool deep) { return Units.ClrXmlDom.MakeNode(CLRDocument.ImportNode(Units.ClrXmlDom.GetCLRNode(importedNode), deep != 0)); }
		IDOMElement IDOMDocument.createElementNS(string namespaceURI, string qualifiedName) { return (IDOMElement)Units.ClrXmlDom.MakeNode(CLRDocument.CreateElement(qualifiedName, namespaceURI)); }
		IDOMAttr IDOMDocument.createAttributeNS(string namespaceURI, string qualifiedName) { return (IDOMAttr)Units.ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(qualifiedName, namespaceURI)); }
		IDOMNodeList IDOMDocument.getElementsByTagNameNS(string namespaceURI, string localName) { return Units.ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(localName, namespaceURI)); }
		IDOMElement IDOMDocument.getElementById(string elementId) { return (IDOMElement)Units.ClrXmlDom.MakeNode(CLRDocument.GetElementById(elementId)); }

		int IDOMPersist.asyncLoadState() { return 4; }

		/// <summary>Source is a file name or URL, or a stream.</summary>
		WordBool IDOMPersist.load(object source)
		{
			Stream S = source as Stream;
			if (S != null)
				CLRDocument.Load(S);
			else
				CLRDocument.Load(Convert.ToString(source));
			return Loaded();
		}

		WordBool IDOMPersist.loadFromStream(TStream stream) { CLRDocument.Load(stream); return Loaded(); }
		WordBool IDOMPersist.loadFromStream(Stream stream) { CLRDocument.Load(stream); return Loaded(); }
		WordBool IDOMPersist.loadxml(string Value) { CLRDocument.LoadXml(Value); return Loaded(); }

		/// <summary>Destination is a file name, or a stream.</summary>
		void IDOMPersist.save(object destination)
		{
			Stream S = destination as Stream;
			if (S != null)
				CLRDocument.Save(S);
			else
				CLRDocument.Save(Convert.ToString(destination));
		}

		void IDOMPersist.saveToStream(TStream stream) { CLRDocument.Save(stream); }
		void IDOMPersist.saveToStream(Stream stream) { CLRDocument.Save(stream); }

		void IDOMPersist.set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler)
		{
			FOnAsyncLoadSender = Sender;
			FOnAsyncLoad = EventHandler;
		}

		WordBool Loaded()
		{
			if (FOnAsyncLoad != null)
				FOnAsyncLoad(FOnAsyncLoadSender, 4);
			return True;
		}
	}
}
