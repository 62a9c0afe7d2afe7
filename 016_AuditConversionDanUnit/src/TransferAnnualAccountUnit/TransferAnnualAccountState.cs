// The state TTransferAnnualAccount.TransferDataFromAnnualAccountProgram shares with its helpers (not in the tree).
namespace TransferAnnualAccountUnit
{
	public partial class TTransferAnnualAccount
	{
		internal struct TransferAnnualAccountState
		{
			public bool ExecuteFromAudit;
			public string TheOriginBKFileName;
			public AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit;
			/// <summary>The archive's accounts entries and the one being read.</summary>
			public Elrevia.Vcl.TObjectList LEntryList;
			public int Index;
		}
	}
}
