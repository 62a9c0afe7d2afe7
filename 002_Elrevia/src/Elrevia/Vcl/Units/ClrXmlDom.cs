/*
 * Adapts the CLR System.Xml object model to the library's DOM interfaces. MakeNode picks a wrapper
 * factory from NodeFactories by the integer value of an XmlNode's NodeType and wraps the node.
 * MakeNodeList and MakeNamedNodeMap wrap collections, and GetCLRNode goes back from a DOM
 * interface to its XmlNode. The static constructor fills both tables and hands Finalization to
 * AddFinalizer, then calls cy, which creates CLRXML_DOM and registers it with XmlDom. Finalization
 * unregisters and frees that same instance, so it relies on cy having run.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// MSXML/OpenXML-style Document Object Model (DOM) over CLR XmlDocument
  /// </summary>
  public sealed class ClrXmlDom
  {
    /// <summary>
    /// DOM implementation factory with instances of DOM-compatible classes.
    /// </summary>
    public static TCLRDOMImplementationFactory CLRXML_DOM;

    /// <summary>
    /// Map of DOM node types to CLR XmlNodeType values
    /// </summary>
    public static readonly XmlNodeType[] NodeTypeMap;
    /// <summary>
    /// Wrapper factories indexed by (int)XmlNodeType, filled in the static constructor and read by
    /// MakeNode.
    /// </summary>
    static TCLRDOMNode.MetaTCLRDOMNode[] NodeFactories;
    public static void Finalization()
    {
      // Unregistering comes before Free, so the factory is released only after it has been removed
      // from XmlDom's registration.
      XmlDom.UnRegisterDOMVendor(CLRXML_DOM);
      CLRXML_DOM.Free();
    }
    #region Helper functions
    /// <summary>
    /// Returns null for a null node; otherwise the factory at index (int)Node.NodeType creates the
    /// wrapper, e.g. an XmlNodeType.Comment node (value 8) goes to the comment factory.
    /// </summary>
    internal static IDOMNode MakeNode(XmlNode Node)
    {
      if (Node != null)
        return NodeFactories[(int)Node.NodeType].Create(Node) as TCLRDOMNode;
      else
        return null;
    }

    internal static IDOMNodeList MakeNodeList([In] XmlNodeList NodeList)
    {
      Elrevia.Vcl.IDOMNodeList result = new TCLRDOMNodeList(NodeList);
      return result;
    }

    internal static IDOMNamedNodeMap MakeNamedNodeMap([In] XmlNamedNodeMap NamedNodeMap)
    {
      Elrevia.Vcl.IDOMNamedNodeMap result = new TCLRDOMNamedNodeMap(NamedNodeMap);
      return result;
    }

    /// <summary>
    /// A null argument raises DOMException with the SNodeExpected resource message, and an argument
    /// whose object is not an XmlNodeRef fails the cast with InvalidCastException.
    /// </summary>
    internal static XmlNode GetCLRNode([In] IDOMNode Node)
    {
      if (Node == null)
      {
        throw new Elrevia.Vcl.DOMException(Elrevia.Delphi.Units.System.LoadResourceString(typeof(XmlConst), "Elrevia.Vcl.XmlConst:SNodeExpected"));
      }
      System.Xml.XmlNode result = ((Elrevia.Vcl.XmlNodeRef)(object)Node).GetXMLDOMNode();
      return result;
    }
    #endregion

    public static void cy()
    {
      ClrXmlDom.CLRXML_DOM = new Elrevia.Vcl.TCLRDOMImplementationFactory();
      XmlDom.RegisterDOMVendor(ClrXmlDom.CLRXML_DOM);
    }
    
    static class UsedTypes
    {
      static Elrevia.Vcl.XmlNodeRef XmlNodeRef;
      
      static Elrevia.Vcl.TCLRDOMInterface TCLRDOMInterface;
      
      static Elrevia.Vcl.TCLRDOMImplementation TCLRDOMImplementation;
      
      static Elrevia.Vcl.TCLRDOMNode TCLRDOMNode;
      
      static Elrevia.Vcl.TCLRDOMNodeList TCLRDOMNodeList;
      
      static Elrevia.Vcl.TCLRDOMNamedNodeMap TCLRDOMNamedNodeMap;
      
      static Elrevia.Vcl.TCLRDOMCharacterData TCLRDOMCharacterData;
      
      static Elrevia.Vcl.TCLRDOMAttr TCLRDOMAttr;
      
      static Elrevia.Vcl.TCLRDOMElement TCLRDOMElement;
      
      static Elrevia.Vcl.TCLRDOMText TCLRDOMText;
      
      static Elrevia.Vcl.TCLRDOMComment TCLRDOMComment;
      
      static Elrevia.Vcl.TCLRDOMCDATASection TCLRDOMCDATASection;
      
      static Elrevia.Vcl.TCLRDOMDocumentType TCLRDOMDocumentType;
      
      static Elrevia.Vcl.TCLRDOMNotation TCLRDOMNotation;
      
      static Elrevia.Vcl.TCLRDOMEntity TCLRDOMEntity;
      
      static Elrevia.Vcl.TCLRDOMEntityReference TCLRDOMEntityReference;
      
      static Elrevia.Vcl.TCLRDOMProcessingInstruction TCLRDOMProcessingInstruction;
      
      static Elrevia.Vcl.TCLRDOMDocumentFragment TCLRDOMDocumentFragment;
      
      static Elrevia.Vcl.TCLRDOMDocument TCLRDOMDocument;
      
      static Elrevia.Vcl.TCLRDOMImplementationFactory TCLRDOMImplementationFactory;
    }
    static ClrXmlDom()
    {
      // Position 0 (XmlNodeType.None) is null and positions 1 to 12 follow XmlNodeType order; 13
      // to 17 reuse wrappers, so Whitespace and SignificantWhitespace become text, EndElement an
      // element, EndEntity an entity and XmlDeclaration a processing instruction.
      NodeFactories = new TCLRDOMNode.MetaTCLRDOMNode[]{null, TCLRDOMElement.MetaTCLRDOMElement.Instance, TCLRDOMAttr.MetaTCLRDOMAttr.Instance, TCLRDOMText.MetaTCLRDOMText.Instance, TCLRDOMCDATASection.MetaTCLRDOMCDATASection.Instance, TCLRDOMEntityReference.MetaTCLRDOMEntityReference.Instance, TCLRDOMEntity.MetaTCLRDOMEntity.Instance, TCLRDOMProcessingInstruction.MetaTCLRDOMProcessingInstruction.Instance, TCLRDOMComment.MetaTCLRDOMComment.Instance, TCLRDOMDocument.MetaTCLRDOMDocument.Instance, TCLRDOMDocumentType.MetaTCLRDOMDocumentType.Instance, TCLRDOMDocumentFragment.MetaTCLRDOMDocumentFragment.Instance, TCLRDOMNotation.MetaTCLRDOMNotation.Instance, TCLRDOMText.MetaTCLRDOMText.Instance, TCLRDOMText.MetaTCLRDOMText.Instance, TCLRDOMElement.MetaTCLRDOMElement.Instance, TCLRDOMEntity.MetaTCLRDOMEntity.Instance, TCLRDOMProcessingInstruction.MetaTCLRDOMProcessingInstruction.Instance};
      Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(Finalization));
      // One XmlNodeType per DOM node kind from ntElement to ntNotation, so the order must match
      // the DOM node type enumeration.
      NodeTypeMap = new XmlNodeType[]{ /* ntElement */ System.Xml.XmlNodeType.Element, /* ntAttribute */ System.Xml.XmlNodeType.Attribute, /* ntText */ System.Xml.XmlNodeType.Text, /* ntCDATASection */ System.Xml.XmlNodeType.CDATA, /* ntEntityReference */ System.Xml.XmlNodeType.EntityReference, /* ntEntity */ System.Xml.XmlNodeType.Entity, /* ntProcessingInstruction */ System.Xml.XmlNodeType.ProcessingInstruction, /* ntComment */ System.Xml.XmlNodeType.Comment, /* ntDocument */ System.Xml.XmlNodeType.Document, /* ntDocumentType */ System.Xml.XmlNodeType.DocumentType, /* ntDocumentFragment */ System.Xml.XmlNodeType.DocumentFragment, /* ntNotation */ System.Xml.XmlNodeType.Notation};
      cy();
    }
  }
}
