// The row manager templates of the account row model manager (TTransferAnnualAccount, TDataRowManagerAttributeConvert):
// the metadata of the template (*.arm) the file's rows come from, and of the template each data row manager was read
// from (null when none was); the data row managers by index.
namespace AccountRowModelManagerUnit
{
	public partial class TAccountRowModelManager
	{
		public TemplateMetadataUnit.TTemplateMetadata TemplateMetaData { get; } = new TemplateMetadataUnit.TTemplateMetadata();

		public AccountRows.TDataRowManager get_RowManagers(int Index) { return FRowManagers[Index]; }
	}
}

namespace AccountRows
{
	public partial class TDataRowManager
	{
		public TemplateMetadataUnit.TTemplateMetadata TemplateMetaData;
	}
}
