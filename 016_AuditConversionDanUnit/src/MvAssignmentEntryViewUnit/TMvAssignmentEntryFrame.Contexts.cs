// Missing pieces of MvAssignmentEntryViewUnit (not in the tree): the frames of TMvAssignmentEntryFrame's merge methods
// that their nested procedures share (in Delphi, the outer procedure's locals): MergeFiles' target audit file, and
// Merge's user name and target tree (Isdocumentimported, Getnewfilename).
namespace MvAssignmentEntryViewUnit
{
	internal struct MergeStorageContext
	{
		public AuditStorageUnit.TAuditStorageUnit LTargetAppStorage;
	}

	internal struct MergeContext
	{
		public string AUserName;
		public MvModelUnit.ModelNode LTargetTreeMd;
	}
}
