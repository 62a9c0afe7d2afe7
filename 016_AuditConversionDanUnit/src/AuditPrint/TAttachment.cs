// AuditPrint.TAttachment (not in the tree): an attachment of a page's printout (TAuditMvPrintout.GetAttachedFiles): its
// description, the file (a link's own file or an embedded document's temp file), its web address and what it is.
namespace AuditPrint
{
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public partial class TAttachment : ReportTypesUnit.IAttachment
	{
		public readonly string Description, Path, Url;
		public readonly ReportTypesUnit.TAttachmentType AttachmentType;

		public TAttachment(string Description, string Path, string Url, ReportTypesUnit.TAttachmentType AttachmentType)
		{
			this.Description = Description; this.Path = Path; this.Url = Url; this.AttachmentType = AttachmentType;
		}
	}
}
