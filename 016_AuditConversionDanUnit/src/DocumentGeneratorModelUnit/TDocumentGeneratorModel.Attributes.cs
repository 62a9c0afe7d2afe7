// A piece of DocumentGeneratorModelUnit.TDocumentGeneratorModel: the attributes a template carries (as a word processor
// model does), e.g. its AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute (TWpRoutines.GetWpTemplateAttribute).
using WordProcessorAttributes;

namespace DocumentGeneratorModelUnit
{
	public partial class TDocumentGeneratorModel
	{
		readonly TWordProcessorAttributeList FAttributes = new TWordProcessorAttributeList();

		public TWordProcessorAttributeList Attributes => FAttributes;
	}
}
