/*
 * Declares a COM-identified interface whose single method returns an underlying System.Xml
 * XmlNode.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
	[Guid("5EF5DAA1-2729-11D4-83DA-00C04F60B2DD")]
	public interface XmlNodeRef
	{
		XmlNode GetXMLDOMNode();
	}
}
