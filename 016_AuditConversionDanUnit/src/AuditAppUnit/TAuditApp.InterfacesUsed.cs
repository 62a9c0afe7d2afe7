// TAuditApp's handler of the document generator's OnGetInterfacesUsed (InitializeDgdSettingsComponent sets it; the
// method is not in the tree): the audit application adds no interfaces to a template's own.
namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		public string InterfacesUsed(DocumentGeneratorModelUnit.TDocumentGeneratorModel aModel)
		{
			return "";
		}
	}
}
