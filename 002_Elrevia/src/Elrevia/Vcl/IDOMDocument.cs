/*
 * Declares the document-level DOM interface. It has a factory method for each node kind (element,
 * fragment, text, comment, CDATA, processing instruction, attribute, entity reference), namespaced
 * variants of element and attribute creation, lookup by tag name or id, and importNode with a deep
 * flag. The Guid attribute fixes the interface identity used for COM lookup.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[Guid("2BF4C0F0-096E-11D4-83DA-00C04F60B2DD")]
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMDocument : IDOMNode
	{
		IDOMElement createElement([In] string tagName);
		IDOMDocumentFragment createDocumentFragment();
		IDOMText createTextNode([In] string data);
		IDOMComment createComment([In] string data);
		IDOMCDATASection createCDATASection([In] string data);
		IDOMProcessingInstruction createProcessingInstruction([In] string target, [In] string data);
		IDOMAttr createAttribute([In] string name);
		IDOMEntityReference createEntityReference([In] string name);
		IDOMNodeList getElementsByTagName([In] string tagName);
		IDOMNode importNode(IDOMNode importedNode, WordBool deep);
		IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName);
		IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName);
		IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);
		IDOMElement getElementById([In] string elementId);
	}
}
