extern alias app;
using app::Elrevia.Vcl;
using Xunit;
using XmlDom = app::Elrevia.Vcl.Units.XmlDom;

namespace ControlWrapperAppVCL.Tests
{
	/// <summary>The CLR XML DOM vendor of 002 (its own copy of the xmldom units): a document built through the DOM interfaces over System.Xml.</summary>
	public class ClrXmlDomTests
	{
		[Fact]
		public void BuildsAndReadsADocument()
		{
			TDOMVendor Vendor = XmlDom.DOMVendors.Find("CLRXML");
			app::Elrevia.Vcl.IDOMDocument Doc = Vendor.DOMImplementation().createDocument("", "results", null);
			app::Elrevia.Vcl.IDOMElement Scan = Doc.createElement("scan");
			Scan.setAttribute("grade", "A");
			((IDOMNodeSelect)Doc).selectNode("/results").appendChild(Scan);
			Scan.appendChild(Doc.createTextNode("Hello"));

			Assert.Equal(1, Doc.getElementsByTagName("scan").length);
			Assert.Equal("A", ((app::Elrevia.Vcl.IDOMElement)Doc.getElementsByTagName("scan").item(0)).getAttribute("grade"));
			Assert.Equal("<results><scan grade=\"A\">Hello</scan></results>", ((XmlNodeRef)Doc).GetXMLDOMNode().OuterXml);
		}
	}
}
