// MvConversionUnit (not in the tree): the conversion manager of the Mv models. ConvertTag reads a conversion script (an
// XML file such as <ProgramPath>YearCnv.xml), finds its element named by the tag ("convert-financial-year") and hands
// each element under it, in order, to OnConversionTag with the model manager to convert. The script's own tags of the
// Mv framework are not in the tree: a tag the handler does not take (returns false) is left as it is. No script file
// (none is in the tree) converts nothing.
using System;
using System.IO;
using Elrevia.Vcl;

namespace MvConversionUnit
{
	/// <summary>Handles one tag of the script; false = not handled.</summary>
	public delegate bool TOnConversionTag(TConversionManager Sender, MvModelUnit.TModelManager Data, IXMLNode Node);

	[Elrevia.Delphi.TUnitName("MvConversionUnit")]
	public partial class TConversionManager : TComponent
	{
		public TOnConversionTag OnConversionTag;

		public TConversionManager(TComponent AOwner) : base(AOwner) { }

		/// <summary>Runs the elements of the script FileName's element TagName over the models of Data.</summary>
		public void ConvertTag(MvModelUnit.TModelManager Data, string FileName, string TagName)
		{
			if (!File.Exists(FileName))
				return;
			TXMLDocument Doc = new TXMLDocument(null);
			Doc.LoadFromFile(FileName);
			IXMLNode Tag = FindTag(Doc.GetDocumentElement(), TagName);
			if (Tag == null)
				return;
			IXMLNodeList Nodes = Tag.GetChildNodes();
			for (int i = 0; i < Nodes.GetCount(); i++)
			{
				IXMLNode Node = Nodes.Get(i);
				if (Node.GetNodeType() == TNodeType.ntElement && OnConversionTag != null)
					OnConversionTag(this, Data, Node);
			}
		}

		private static IXMLNode FindTag(IXMLNode Node, string TagName)
		{
			if (Node == null)
				return null;
			if (string.Equals(Node.GetLocalName(), TagName, StringComparison.OrdinalIgnoreCase))
				return Node;
			IXMLNodeList Nodes = Node.GetChildNodes();
			for (int i = 0; i < Nodes.GetCount(); i++)
			{
				IXMLNode Found = FindTag(Nodes.Get(i), TagName);
				if (Found != null)
					return Found;
			}
			return null;
		}
	}
}
