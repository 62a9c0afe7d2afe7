// BasicXmlUnit.TXml (not in the tree): the XML helper of the Mv framework under this unit's name.
namespace BasicXmlUnit
{
	public partial class TXml : MvModelUnit.TXml { }
}
