/*
 * Declares a keyed node collection. Get and remove each come in a plain-name form and a namespace
 * URI plus local name form. The two setters take the node itself and no separate key.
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
	[Guid("2BF4C0E3-096E-11D4-83DA-00C04F60B2DD")]
	public interface IDOMNamedNodeMap
	{
		IDOMNode getNamedItem([In] string name);
		IDOMNode setNamedItem([In] IDOMNode arg);
		IDOMNode removeNamedItem([In] string name);
		IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName);
		IDOMNode setNamedItemNS([In] IDOMNode arg);
		IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName);
	}
}
