// XmlUnit.TXml (not in the tree): the XML helper of the Mv framework under this unit's name (as BasicXmlUnit.TXml).
namespace XmlUnit
{
	public partial class TXml : MvModelUnit.TXml { }
}
