// The XML helper TXml of the Mv framework (not in the tree; named MvModelUnit.TXml and, in 016, BasicXmlUnit.TXml):
// text, number, yes/no and date child elements read and written in the locale-free XML format.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvModelUnit
{
	[TUnitName("MvModelUnit")]
	public partial class TXml
	{
		/// <summary>The class reference of TXml (passed as Self to its class methods).</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTXml : ClassReference
		{
			public static MetaTXml Instance;
			public MetaTXml() { FInstanceTypeHandle = typeof(TXml).TypeHandle; }
			static MetaTXml() { Instance = new MetaTXml(); }
		}

		/// <summary>The number and date formats of the XML (set up by BasicXmlUnit: "." decimals, "-" dates).</summary>
		public static TFormatSettings FFormatSettings;

		/// <summary>The text of the child element Name, "" when there is none.</summary>
		public static string GetTextElement(IXMLNode Node, [In] string Name)
		{
			return ChildTextValue(Node, Name, "");
		}

		/// <summary>The text of the child element Name, Default when there is none.</summary>
		public static string ChildTextValue(IXMLNode Node, [In] string Name, [In] string Default)
		{
			if (Node == null) return Default;
			IXMLNode N = Node.GetChildNodes().FindNode(Name);
			return N == null ? Default : N.GetText();
		}

		public static IXMLNode AddTextElement(IXMLNode Node, [In] string Name, [In] string Value)
		{
			IXMLNode N = Node.AddChild(Name);
			N.SetText(Value ?? "");
			return N;
		}

		public static IXMLNode AddStringChild(IXMLNode Node, [In] string Name, [In] string Value)
		{
			return AddTextElement(Node, Name, Value);
		}

		public static int GetIntElement(IXMLNode Node, [In] string Name)
		{
			int I;
			return int.TryParse(GetTextElement(Node, Name), NumberStyles.Integer, CultureInfo.InvariantCulture, out I) ? I : 0;
		}

		public static IXMLNode AddIntElement(IXMLNode Node, [In] string Name, int Value)
		{
			return AddTextElement(Node, Name, Value.ToString(CultureInfo.InvariantCulture));
		}

		public static bool GetBoolElement(IXMLNode Node, [In] string Name)
		{
			string S = GetTextElement(Node, Name);
			return S == "1" || string.Equals(S, "true", StringComparison.OrdinalIgnoreCase);
		}

		public static IXMLNode AddBoolElement(IXMLNode Node, [In] string Name, bool Value)
		{
			return AddTextElement(Node, Name, Value ? "1" : "0");
		}

		/// <summary>A date written as yyyy-mm-dd (with hh:nn:ss when it has a time of day); 0 for none.</summary>
		public static TDateTime GetDateElement(IXMLNode Node, [In] string Name)
		{
			string S = GetTextElement(Node, Name);
			DateTime D;
			if (DateTime.TryParseExact(S, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out D))
				return new TDateTime(D);
			return new TDateTime(0);
		}

		public static TDateTime GetDateTimeElement(IXMLNode Node, [In] string Name)
		{
			return GetDateElement(Node, Name);
		}

		public static IXMLNode AddDateElement(IXMLNode Node, [In] string Name, TDateTime Value)
		{
			DateTime D = Value.ToDateTime();
			return AddTextElement(Node, Name, D.ToString(D.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
		}

		/// <summary>The text with its line breaks as CR LF (XML reading leaves bare LF).</summary>
		[TMethod(4)]
		public static string FilterCrLf(MetaTXml Self, [In] string S)
		{
			if (string.IsNullOrEmpty(S)) return S ?? "";
			return S.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
		}
	}
}
