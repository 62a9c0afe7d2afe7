// TQualifiedOpininionHandler.ReadXML (not in the tree): reads the result file of the external qualified-opinion program
// (the "*<mask>*.xml" FindXMLFile finds in the temp folder) into the "qualified-opininion" node of BaseMd: its "data"
// element holds one "mtxt" element per text block in order (m1, m2, ...), each with the block's text ("mtxtdata") and
// whether it is used ("mtxtbool", "true"/"false").
namespace QualifiedOpininionHandlerUnit
{
	public partial class TQualifiedOpininionHandler
	{
		internal void ReadXML(MvModelUnit.ModelNode BaseMd)
		{
			MvModelUnit.ModelNode QualifiedMd = BaseMd.FindModel(cQualifiedOpininion, false);
			string FileName = FindXMLFile();
			if (QualifiedMd == null || FileName == "") return;
			Elrevia.Vcl.IXMLDocument Document = Elrevia.Vcl.Units.XmlDoc.LoadXMLDocument(FileName);
			Elrevia.Vcl.IXMLNode DataNode = Document.GetDocumentElement();
			if (DataNode != null && DataNode.GetLocalName() != cTagData) DataNode = DataNode.GetChildNodes().FindNode(cTagData);
			if (DataNode == null) return;
			int I = 0;
			for (Elrevia.Vcl.IXMLNode Node = DataNode.GetChildNodes().First(); Node != null && I < NoTextBlocks; Node = Node.NextSibling())
			{
				if (Node.GetLocalName() != cTagTxT) continue;
				I++;
				MvModelUnit.TBoolMd UseMd = QualifiedMd.FindModel("m" + I + c_UseBlock, false) as MvModelUnit.TBoolMd;
				MvModelUnit.TStrMd TextMd = QualifiedMd.FindModel("m" + I + c_TextBlock, false) as MvModelUnit.TStrMd;
				if (UseMd != null) UseMd.Value = MvModelUnit.TXml.ChildTextValue(Node, cTagTxTBool, cFalse) == cTrue;
				if (TextMd != null) TextMd.Value = MvModelUnit.TXml.ChildTextValue(Node, cTagTxTData, "");
			}
		}
	}
}
