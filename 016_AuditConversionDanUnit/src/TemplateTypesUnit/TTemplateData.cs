// TemplateTypesUnit (not in the tree besides TTemplateDataList): TTemplateData, one "data" element of a template data
// file (TTemplateDataList.LoadFile): its Name and the model Address whose value a document template takes
// (TAuditStorageUnit.GetTemplateData); the unit class with the list's compare (by name). The element's layout is
// not in the tree: name and address are read as attributes, else as child elements.
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TemplateTypesUnit
{
	[TUnitName("TemplateTypesUnit")]
	public partial class TTemplateData
	{
		public enum TemplateDataFlag { Create }

		public string Name = "";
		public string Address = "";

		public TTemplateData(IXMLNode Node, TemplateDataFlag Flag)
		{
			Name = Value(Node, "name");
			Address = Value(Node, "address");
		}

		static string Value(IXMLNode Node, string Key)
		{
			if (Node.HasAttribute(Key))
				return Convert.ToString(Node.GetAttribute(Key));
			IXMLNode Child = Node.GetChildNodes().FindNode(Key);
			return Child == null ? "" : Child.GetText();
		}
	}

	namespace Units
	{
		[TUnitName("TemplateTypesUnit")]
		public sealed partial class TemplateTypesUnit
		{
			/// <summary>The order of a template data list: by name, case ignored.</summary>
			public static int CompareField(object Item1, object Item2)
			{
				return Elrevia.Vcl.Units.SysUtils.CompareText(((TTemplateData)Item1).Name, ((TTemplateData)Item2).Name);
			}
		}
	}
}
