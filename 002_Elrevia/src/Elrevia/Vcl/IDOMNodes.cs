using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// The DOM node interfaces of the xmldom unit that the vendor's wrappers implement and this
	/// copy of the unit lacks.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMNodeList
	{
		IDOMNode item(int index);
		int length { get; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMAttr : IDOMNode
	{
		string name { get; }
		WordBool specified { get; }
		string value { get; set; }
		IDOMElement ownerElement { get; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMComment : IDOMCharacterData { }

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMCDATASection : IDOMText { }

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMDocumentType : IDOMNode
	{
		string name { get; }
		IDOMNamedNodeMap entities { get; }
		IDOMNamedNodeMap notations { get; }
		string publicId { get; }
		string systemId { get; }
		string internalSubset { get; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMNotation : IDOMNode
	{
		string publicId { get; }
		string systemId { get; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMEntity : IDOMNode
	{
		string publicId { get; }
		string systemId { get; }
		string notationName { get; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMEntityReference : IDOMNode { }

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMProcessingInstruction : IDOMNode
	{
		string target { get; }
		string data { get; set; }
	}

	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMDocumentFragment : IDOMNode { }

	/// <summary>A DOM error, with the DOM exception code.</summary>
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public partial class DOMException : System.Exception
	{
		public enum DOMExceptionCode
		{
			INDEX_SIZE_ERR = 1, DOMSTRING_SIZE_ERR, HIERARCHY_REQUEST_ERR, WRONG_DOCUMENT_ERR, INVALID_CHARACTER_ERR,
			NO_DATA_ALLOWED_ERR, NO_MODIFICATION_ALLOWED_ERR, NOT_FOUND_ERR, NOT_SUPPORTED_ERR, INUSE_ATTRIBUTE_ERR
		}

		public DOMExceptionCode code;

		public DOMException(string Msg) : base(Msg) { }

		public static DOMException CreateFmt(DOMExceptionCode ACode, string Msg, object[] Args)
		{
			return new DOMException(Elrevia.Vcl.Units.SysUtils.Format(Msg, Args)) { code = ACode };
		}
	}
}
