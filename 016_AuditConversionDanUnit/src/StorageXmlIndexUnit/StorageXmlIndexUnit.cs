// The index of a storage archive (unit StorageXmlIndexUnit, not in the tree): the root (IXMLFileType) and its
// entries (IXMLEntryType), each an <entry type=".." description=".."> element with one <data name=".."/> per data
// block and its child entries.
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace StorageXmlIndexUnit
{
	/// <summary>An entry of the index.</summary>
	public interface IXMLEntryType
	{
		IXMLNode GetNode();
		string GetEntryType();
		string GetDescription();
		int GetDataCount();
		string GetDataName(int Index);
		int GetEntryCount();
		IXMLEntryType GetEntry(int Index);
	}

	/// <summary>The index's root: the file type and the top entries.</summary>
	public interface IXMLFileType
	{
		IXMLNode GetNode();
		string GetFileType();
		int GetEntryCount();
		IXMLEntryType GetEntry(int Index);
	}

	/// <summary>The index elements over the XML nodes.</summary>
	[TUnitName("StorageXmlIndexUnit")]
	public class TXMLEntryType : IXMLEntryType, IXMLFileType
	{
		public const string cEntry = "entry";
		public const string cData = "data";
		internal readonly IXMLNode FNode;

		public TXMLEntryType(IXMLNode Node) { FNode = Node; }

		public IXMLNode GetNode() { return FNode; }
		public string GetEntryType() { return AttrText("type"); }
		public string GetDescription() { return AttrText("description"); }
		public string GetFileType() { return AttrText("file-type"); }
		public int GetDataCount() { return Children(cData).Count; }
		public string GetDataName(int Index) { return System.Convert.ToString(Children(cData)[Index].GetAttribute("name")); }
		public int GetEntryCount() { return Children(cEntry).Count; }
		public IXMLEntryType GetEntry(int Index) { return new TXMLEntryType(Children(cEntry)[Index]); }

		string AttrText(string Name)
		{
			return FNode.HasAttribute(Name) ? System.Convert.ToString(FNode.GetAttribute(Name)) : "";
		}

		System.Collections.Generic.List<IXMLNode> Children(string Name)
		{
			var Result = new System.Collections.Generic.List<IXMLNode>();
			IXMLNodeList Nodes = FNode.GetChildNodes();
			for (int I = 0; I < Nodes.GetCount(); I++)
				if (Nodes.GetNode(I).GetNodeType() == TNodeType.ntElement && Nodes.GetNode(I).GetNodeName() == Name)
					Result.Add(Nodes.GetNode(I));
			return Result;
		}
	}
}
