/*
 * Wraps System.Xml nodes, node lists and attribute maps behind the IDOMNode, IDOMNodeList and
 * IDOMNamedNodeMap interfaces, so callers work against the DOM interfaces while System.Xml does
 * the work. Each wrapper holds one System.Xml object, stored by its constructor. Navigation calls
 * re-wrap whatever System.Xml returns through ClrXmlDom.MakeNode, MakeNodeList or
 * MakeNamedNodeMap. Node arguments are unwrapped with ClrXmlDom.GetCLRNode before being passed
 * down. TCLRDOMNode builds its child list, attribute map and owner document wrappers on first
 * request and then reuses them. Most query and mutation methods are reached from outside through
 * explicit interface members that only forward to the protected implementation.
 */
using System;
using System.Xml.XPath;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMInterface
	{
		/// <summary>
		/// This and the members after it give the class TObject-style helpers by passing this
		/// instance, or for the static ones the class reference given as Self, to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TCLRDOMInterfaceClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TCLRDOMInterfaceClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TCLRDOMInterfaceClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TCLRDOMInterfaceClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TCLRDOMInterfaceClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TCLRDOMInterfaceClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TCLRDOMInterfaceClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMNode : TCLRDOMInterface, XmlNodeRef, IDOMNode, IDOMNodeEx, IDOMNodeSelect
	{
		/// <summary>
		/// Read-only view of the wrapped node; every member below reads it through this property,
		/// so whatever FCLRNode holds decides what the whole wrapper operates on.
		/// </summary>
		[Browsable(false)]
		public global::System.Xml.XmlNode CLRNode
		{
			get
			{
				global::System.Xml.XmlNode CLRNode1 = default(global::System.Xml.XmlNode);
				CLRNode1 = FCLRNode;
				return CLRNode1;
			}
		}

		/// <summary>
		/// Set only by the constructor here; if that was given null, every member that dereferences
		/// CLRNode throws NullReferenceException.
		/// </summary>
		internal global::System.Xml.XmlNode FCLRNode;

		protected internal global::System.Xml.XmlNode GetXMLDOMNode()
		{
			global::System.Xml.XmlNode result = default(global::System.Xml.XmlNode);
			result = CLRNode;
			return result;
		}

		/// <summary>
		/// Exposes the wrapped node through XmlNodeRef by delegating to the protected
		/// GetXMLDOMNode.
		/// </summary>
		global::System.Xml.XmlNode XmlNodeRef.GetXMLDOMNode()
		{
			global::System.Xml.XmlNode result = default(global::System.Xml.XmlNode);
			result = this.GetXMLDOMNode();
			return result;
		}

		/// <summary>
		/// Stores the node as given, without checking it; the three cache fields start null and are
		/// filled on demand.
		/// </summary>
		public TCLRDOMNode(global::System.Xml.XmlNode ANode)
		  : base()
		{
			this.FCLRNode = ANode;
		}

		/// <summary>
		/// Caches belong to this wrapper instance, so two wrappers around the same System.Xml node
		/// keep separate caches.
		/// </summary>
		internal IDOMNodeList FChildNodes;

		internal IDOMNamedNodeMap FAttributes;

		internal IDOMDocument FOwnerDocument;

		protected internal string get_nodeName()
		{
			string result = default(string);
			result = CLRNode.Name;
			return result;
		}

		protected internal string get_nodeValue()
		{
			string result = default(string);
			result = CLRNode.Value;
			return result;
		}

		protected internal void set_nodeValue(string value)
		{
			CLRNode.Value = value;
		}

		/// <summary>
		/// Casts the XmlNodeType value straight to a 16-bit number, so the result is whatever
		/// integer System.Xml assigns to that node kind.
		/// </summary>
		protected internal ushort get_nodeType()
		{
			ushort result = default(ushort);
			result = (ushort)CLRNode.NodeType;
			return result;
		}

		/// <summary>
		/// Navigation getters wrap anew through MakeNode on every call instead of caching, so for
		/// the root the null ParentNode is what reaches MakeNode.
		/// </summary>
		protected internal IDOMNode get_parentNode()
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.ParentNode);
			return result;
		}

		protected internal IDOMNodeList get_childNodes()
		{
			IDOMNodeList result = default(IDOMNodeList);
			// Built on the first call and then kept; System.Xml's ChildNodes list is live, so the
			// cached wrapper still sees later insertions and removals.
			if (FChildNodes == null)
			{
				FChildNodes = Elrevia.Vcl.Units.ClrXmlDom.MakeNodeList(CLRNode.ChildNodes);
			}
			result = FChildNodes;
			return result;
		}

		protected internal IDOMNode get_firstChild()
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.FirstChild);
			return result;
		}

		protected internal IDOMNode get_lastChild()
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.LastChild);
			return result;
		}

		protected internal IDOMNode get_previousSibling()
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.PreviousSibling);
			return result;
		}

		protected internal IDOMNode get_nextSibling()
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.NextSibling);
			return result;
		}

		protected internal IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap result = default(IDOMNamedNodeMap);
			// Only nodes whose System.Xml Attributes is non-null, such as elements, get a map; for
			// other nodes this returns null and the check is repeated on each call.
			if (FAttributes == null && CLRNode.Attributes != null)
			{
				FAttributes = Elrevia.Vcl.Units.ClrXmlDom.MakeNamedNodeMap(CLRNode.Attributes);
			}
			result = FAttributes;
			return result;
		}

		protected internal IDOMDocument get_ownerDocument()
		{
			IDOMDocument result = default(IDOMDocument);
			if (FOwnerDocument == null)
			{
				// Builds a TCLRDOMDocument directly around OwnerDocument rather than going through
				// MakeNode, and caches it for later calls.
				FOwnerDocument = new TCLRDOMDocument(CLRNode.OwnerDocument);
			}
			result = FOwnerDocument;
			return result;
		}

		protected internal string get_namespaceURI()
		{
			string result = default(string);
			result = CLRNode.NamespaceURI;
			return result;
		}

		protected internal string get_prefix()
		{
			string result = default(string);
			result = CLRNode.Prefix;
			return result;
		}

		protected internal string get_localName()
		{
			string result = default(string);
			result = CLRNode.LocalName;
			return result;
		}

		protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode result = default(IDOMNode);
			// Unwraps both arguments, lets System.Xml carry out the insert and its own checks, and
			// wraps the node it returns.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.InsertBefore(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(newChild), Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(refChild)));
			return result;
		}

		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			IDOMNode result = default(IDOMNode);
			result = this.insertBefore(newChild, refChild);
			return result;
		}

		protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode result = default(IDOMNode);
			// System.Xml returns the node that was replaced, so the result wraps oldChild's node,
			// not newChild's.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.ReplaceChild(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(newChild), Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(oldChild)));
			return result;
		}

		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			IDOMNode result = default(IDOMNode);
			result = this.replaceChild(newChild, oldChild);
			return result;
		}

		protected internal IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode result = default(IDOMNode);
			// Wraps the detached node that RemoveChild returns; the caller's childNode wrapper
			// still refers to that same node, now without a parent.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.RemoveChild(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(childNode)));
			return result;
		}

		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			IDOMNode result = default(IDOMNode);
			result = this.removeChild(childNode);
			return result;
		}

		protected internal IDOMNode appendChild([In] IDOMNode newChild)
		{
			global::System.Xml.XmlNode CLRChild = default(global::System.Xml.XmlNode);
			global::System.Xml.XmlNode Test = default(global::System.Xml.XmlNode);
			IDOMNode result = default(IDOMNode);
			CLRChild = Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(newChild);
			Test = CLRNode.AppendChild(CLRChild);
			// When System.Xml hands back the very node that was passed in, the caller's own
			// wrapper is returned so the caller keeps one object identity; any other node gets a
			// fresh wrapper.
			if (object.Equals(Test, CLRChild))
			{
				result = newChild;
			}
			else
			{
				result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(Test);
			}
			return result;
		}

		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			IDOMNode result = default(IDOMNode);
			result = this.appendChild(newChild);
			return result;
		}

		protected internal global::Elrevia.Delphi.WordBool hasChildNodes()
		{
			global::Elrevia.Delphi.WordBool result = default(global::Elrevia.Delphi.WordBool);
			// WordBool true is encoded as -1, all bits set, and false as 0.
			result = (global::Elrevia.Delphi.WordBool)(CLRNode.HasChildNodes ? -1 : 0);
			return result;
		}

		global::Elrevia.Delphi.WordBool IDOMNode.hasChildNodes()
		{
			global::Elrevia.Delphi.WordBool result = default(global::Elrevia.Delphi.WordBool);
			result = this.hasChildNodes();
			return result;
		}

		protected internal IDOMNode cloneNode(global::Elrevia.Delphi.WordBool deep)
		{
			IDOMNode result = default(IDOMNode);
			// Any nonzero WordBool, not only -1, asks for a deep copy; the clone comes back
			// without a parent.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNode.CloneNode(deep != 0));
			return result;
		}

		IDOMNode IDOMNode.cloneNode(global::Elrevia.Delphi.WordBool deep)
		{
			IDOMNode result = default(IDOMNode);
			result = this.cloneNode(deep);
			return result;
		}

		protected internal void normalize()
		{
			CLRNode.Normalize();
		}

		void IDOMNode.normalize()
		{
			this.normalize();
		}

		protected internal global::Elrevia.Delphi.WordBool supports([In] string feature, [In] string version)
		{
			global::Elrevia.Delphi.WordBool result = default(global::Elrevia.Delphi.WordBool);
			result = (global::Elrevia.Delphi.WordBool)(CLRNode.Supports(feature, version) ? -1 : 0);
			return result;
		}

		global::Elrevia.Delphi.WordBool IDOMNode.supports(string feature, string version)
		{
			global::Elrevia.Delphi.WordBool result = default(global::Elrevia.Delphi.WordBool);
			result = this.supports(feature, version);
			return result;
		}

		protected internal string get_text()
		{
			string result = default(string);
			// InnerText joins the text of all descendant nodes.
			result = CLRNode.InnerText;
			return result;
		}

		protected internal string get_xml()
		{
			string result = default(string);
			// OuterXml includes this node's own markup as well as its children.
			result = CLRNode.OuterXml;
			return result;
		}

		/// <summary>
		/// Loads the stylesheet node on every call, transforms this node with no XSLT arguments
		/// into an in-memory string writer, and replaces output with the full result text.
		/// </summary>
		protected internal void transformNode([In] IDOMNode stylesheet, ref string output)
		{
			XslTransform T = new XslTransform();
			T.Load(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(stylesheet));
			TextWriter S = new StringWriter();
			T.Transform(CLRNode, null, S);
			output = S.ToString();
		}

		/// <summary>
		/// Writes the transform result to a memory stream, then loads it into output through
		/// IDOMPersist; output must implement that interface, or the cast throws
		/// InvalidCastException.
		/// </summary>
		protected internal void transformNode([In] IDOMNode stylesheet, [In] IDOMDocument output)
		{
			XslTransform T = new XslTransform();
			T.Load(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(stylesheet));
			MemoryStream S = new MemoryStream();
			T.Transform(CLRNode, null, S);
			// Rewinds the stream so loadFromStream reads the transformed bytes from the start, not
			// from the end where Transform left the position.
			S.Position = 0;
			((IDOMPersist)output).loadFromStream(S);
		}

		void IDOMNodeEx.transformNode(IDOMNode stylesheet, IDOMDocument output)
		{
			this.transformNode(stylesheet, output);
		}

		protected internal IDOMNode selectNode([In] string nodePath)
		{
			global::System.Xml.XmlNode Node = default(global::System.Xml.XmlNode);
			// SelectSingleNode evaluates nodePath as XPath relative to this node; when nothing
			// matches, null is returned as is instead of being wrapped.
			Node = CLRNode.SelectSingleNode(nodePath);
			IDOMNode Result = default(IDOMNode);
			if (Node != null)
			{
				Result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(Node);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		IDOMNode IDOMNodeSelect.selectNode(string nodePath)
		{
			IDOMNode result = default(IDOMNode);
			result = this.selectNode(nodePath);
			return result;
		}

		protected internal IDOMNodeList selectNodes([In] string nodePath)
		{
			global::System.Xml.XmlNodeList NodeList = default(global::System.Xml.XmlNodeList);
			// A query that matches nothing yields an empty wrapped list from System.Xml, not null.
			NodeList = CLRNode.SelectNodes(nodePath);
			IDOMNodeList Result = default(IDOMNodeList);
			if (NodeList != null)
			{
				Result = Elrevia.Vcl.Units.ClrXmlDom.MakeNodeList(NodeList);
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		IDOMNodeList IDOMNodeSelect.selectNodes(string nodePath)
		{
			IDOMNodeList result = default(IDOMNodeList);
			result = this.selectNodes(nodePath);
			return result;
		}

		protected internal void set_text([In] string Value)
		{
			// For an element, setting InnerText replaces all of its children with a single text
			// node.
			CLRNode.InnerText = Value;
		}
	}

	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMNodeList : TCLRDOMInterface, IDOMNodeList
	{
		[Browsable(false)]
		public global::System.Xml.XmlNodeList CLRNodeList
		{
			get
			{
				global::System.Xml.XmlNodeList CLRNodeList1 = default(global::System.Xml.XmlNodeList);
				CLRNodeList1 = FCLRNodeList;
				return CLRNodeList1;
			}
		}

		internal global::System.Xml.XmlNodeList FCLRNodeList;

		public TCLRDOMNodeList(global::System.Xml.XmlNodeList ANodeList)
		  : base()
		{
			this.FCLRNodeList = ANodeList;
		}

		/// <summary>
		/// The index goes straight to XmlNodeList.Item, which returns null for an out-of-range
		/// index, and that null is then passed to MakeNode.
		/// </summary>
		protected internal IDOMNode get_item(int index)
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNodeList.Item(index));
			return result;
		}

		protected internal int get_length()
		{
			int result = default(int);
			// Count is read on each call, so on a live list it gives the current number of nodes.
			result = CLRNodeList.Count;
			return result;
		}
	}

	/// <summary>
	/// Wraps an attribute collection; items are looked up by qualified name, or by local name
	/// together with namespace URI.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ClrXmlDom")]
	public class TCLRDOMNamedNodeMap : TCLRDOMInterface, IDOMNamedNodeMap
	{
		[Browsable(false)]
		public global::System.Xml.XmlNamedNodeMap CLRNamedNodeMap
		{
			get
			{
				global::System.Xml.XmlNamedNodeMap CLRNamedNodeMap1 = default(global::System.Xml.XmlNamedNodeMap);
				CLRNamedNodeMap1 = FCLRNamedNodeMap;
				return CLRNamedNodeMap1;
			}
		}

		internal global::System.Xml.XmlNamedNodeMap FCLRNamedNodeMap;

		public TCLRDOMNamedNodeMap(global::System.Xml.XmlNamedNodeMap ANamedNodeMap)
		  : base()
		{
			this.FCLRNamedNodeMap = ANamedNodeMap;
		}

		protected internal IDOMNode get_item(int index)
		{
			IDOMNode result = default(IDOMNode);
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.Item(index));
			return result;
		}

		protected internal int get_length()
		{
			int result = default(int);
			result = CLRNamedNodeMap.Count;
			return result;
		}

		protected internal IDOMNode getNamedItem([In] string @name)
		{
			IDOMNode result = default(IDOMNode);
			// A name that is not present gives null from System.Xml, which still goes through
			// MakeNode.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.GetNamedItem(@name));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.getNamedItem(string @name)
		{
			IDOMNode result = default(IDOMNode);
			result = this.getNamedItem(@name);
			return result;
		}

		protected internal IDOMNode setNamedItem([In] IDOMNode newItem)
		{
			IDOMNode result = default(IDOMNode);
			// Unwraps newItem and adds it to the map, replacing any item with the same name, then
			// wraps whatever System.Xml returns.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.SetNamedItem(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(newItem)));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.setNamedItem(IDOMNode newItem)
		{
			IDOMNode result = default(IDOMNode);
			result = this.setNamedItem(newItem);
			return result;
		}

		protected internal IDOMNode removeNamedItem([In] string @name)
		{
			IDOMNode result = default(IDOMNode);
			// Removes by qualified name and wraps the node that System.Xml returns.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.RemoveNamedItem(@name));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.removeNamedItem(string @name)
		{
			IDOMNode result = default(IDOMNode);
			result = this.removeNamedItem(@name);
			return result;
		}

		protected internal IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName)
		{
			IDOMNode result = default(IDOMNode);
			// System.Xml takes the local name first and the namespace URI second, the reverse of
			// this method's parameter order, so the two arguments are swapped here.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.GetNamedItem(localName, namespaceURI));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.getNamedItemNS(string namespaceURI, string localName)
		{
			IDOMNode result = default(IDOMNode);
			result = this.getNamedItemNS(namespaceURI, localName);
			return result;
		}

		protected internal IDOMNode setNamedItemNS([In] IDOMNode arg)
		{
			IDOMNode result = default(IDOMNode);
			// Makes the same SetNamedItem call as setNamedItem, so the namespace-aware form and
			// the plain form behave the same here.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.SetNamedItem(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(arg)));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.setNamedItemNS(IDOMNode arg)
		{
			IDOMNode result = default(IDOMNode);
			result = this.setNamedItemNS(arg);
			return result;
		}

		protected internal IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName)
		{
			IDOMNode result = default(IDOMNode);
			// Swaps the arguments for System.Xml in the same way as getNamedItemNS.
			result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRNamedNodeMap.RemoveNamedItem(localName, namespaceURI));
			return result;
		}

		IDOMNode IDOMNamedNodeMap.removeNamedItemNS(string namespaceURI, string localName)
		{
			IDOMNode result = default(IDOMNode);
			result = this.removeNamedItemNS(namespaceURI, localName);
			return result;
		}
	}

}
