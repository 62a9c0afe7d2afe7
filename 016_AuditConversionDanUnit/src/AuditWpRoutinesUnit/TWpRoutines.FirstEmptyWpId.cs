// AuditWpRoutinesUnit.TWpRoutines.FirstEmptyWpId (not in the tree): the free identifier a new word processor model of
// an audit file gets (the conversions' copies of the compiled report, the template archive's connected documents).
// The lowest identifier from 0 up that no model of the manager holds, as TDocumentGeneratorModelManager.GetWpModel
// picks one; -1 (no free slot) when there is no manager.
using WordProcessorModelManagerUnit;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		public static int FirstEmptyWpId(TWordProcessorModelManager WpModelManager)
		{
			if (WpModelManager == null) return -1;
			int Id = 0;
			while (WpModelManager.FindModel(Id) != null) Id++;
			return Id;
		}

		/// <summary>The free identifier of a new document template (TWpTemplateArchive.Extract), found as above.</summary>
		public static int FirstEmptyTemplateId(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager)
		{
			int Id = 0;
			while (DgdModelManager.FindModel(Id) != null) Id++;
			return Id;
		}

		public static int FirstEmptyWpId(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			return FirstEmptyWpId(AuditStorageUnit == null ? null : AuditStorageUnit.WpModelManager);
		}
	}
}
