// Replacement of the Delphi units XMLIntf/XMLDoc and the ShortString type, the pieces 016's conversion and word-processor
// units use beside core's: the parse option ordinals (TParseOption, of which TParseOptions is the set), IXMLDocument's
// properties and LoadFromXML of an AnsiString, ShortString.Set/Get/Empty on its fixed buffer.
namespace Elrevia.Vcl
{
	public enum TParseOption { poResolveExternals, poValidateOnParse, poPreserveWhiteSpace, poAsyncLoad }

	public partial interface IXMLDocument
	{
		IXMLNode DocumentElement { get; set; }
		TParseOptions ParseOptions { get; set; }
		TXMLDocOptions Options { get; set; }
		bool Active { get; set; }
		IDOMDocument DOMDocument { get; }
		string Encoding { get; set; }
		void LoadFromXML(Elrevia.Delphi.AnsiString XML);
	}

	public partial class TXMLDocument
	{
		public IXMLNode DocumentElement { get { return GetDocumentElement(); } set { SetDocumentElement(value); } }
		public TParseOptions ParseOptions { get { return GetParseOptions(); } set { SetParseOptions(value); } }
		public TXMLDocOptions Options { get { return GetOptions(); } set { SetOptions(value); } }
		public IDOMDocument DOMDocument { get { return GetDOMDocument(); } }
		string IXMLDocument.Encoding { get { return GetEncoding(); } set { SetEncoding(value); } }
		public void LoadFromXML(Elrevia.Delphi.AnsiString XML) { LoadFromXML(XML.ToString()); }
	}
}

namespace Elrevia.Delphi
{
	public partial struct ShortString
	{
		/// <summary>Stores S in the string's buffer, cut to the buffer's size (a String[n] field has n + 1 bytes); without a
		/// buffer, up to 255 characters.</summary>
		public void Set(string S)
		{
			if (Data == null || Data.Length == 0) Data = new byte[256];
			byte[] B = Elrevia.Delphi.Units.System.StringToShortStringData(S, Data.Length - 1);
			global::System.Array.Copy(B, Data, B.Length);
		}

		public string Get() { return ToString(); }

		/// <summary>Makes the string empty (length 0).</summary>
		public void Empty() { if (Data == null || Data.Length == 0) Data = new byte[256]; Data[0] = 0; }
	}
}
