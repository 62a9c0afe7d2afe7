/*
 * Declares the DOM element interface. Attributes can be read, set and removed by plain name or by
 * namespace URI, either as string values or as IDOMAttr nodes. It also has descendant lookup by
 * tag name and presence tests that return WordBool.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	[Guid("2BF4C0E6-096E-11D4-83DA-00C04F60B2DD")]
	public interface IDOMElement : IDOMNode
	{
		string getAttribute([In] string name);
		void setAttribute([In] string name, [In] string value);
		void removeAttribute([In] string name);
		IDOMAttr getAttributeNode([In] string name);
		IDOMAttr setAttributeNode([In] IDOMAttr newAttr);
		IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr);
		IDOMNodeList getElementsByTagName([In] string name);
		string getAttributeNS([In] string namespaceURI, [In] string localName);
		/// <summary>
		/// The namespaced setter takes a qualified name, while the namespaced getters and removers
		/// take a local name.
		/// </summary>
		void setAttributeNS([In] string namespaceURI, [In] string qulifiedName, [In] string value);
		void removeAttributeNS([In] string namespaceURI, [In] string localName);
		IDOMAttr getAttributeNodeNS([In] string namespaceURI, [In] string localName);
		IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr);
		IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);
		WordBool hasAttribute([In] string name);
		WordBool hasAttributeNS([In] string namespaceURI, [In] string localName);
	}
}
