/*
 * Declares the DOM implementation interface, which tests feature support by name and version and
 * creates document types and new documents, each new document taking a doctype argument.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[Guid("2BF4C0E0-096E-11D4-83DA-00C04F60B2DD")]
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMImplementation
	{
		WordBool hasFeature([In] string feature, [In] string version);
		IDOMDocumentType createDocumentType([In] string qualifiedName, [In] string publicId, [In] string systemId);
		IDOMDocument createDocument([In] string namespaceURI, [In] string qualifiedName, IDOMDocumentType doctype);
	}
}
