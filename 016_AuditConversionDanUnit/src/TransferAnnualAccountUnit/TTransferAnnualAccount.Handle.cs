// TTransferAnnualAccount's class reference (not in the tree): the Self its class methods take (TAuditApp passes cdj).
using Elrevia.Delphi;

namespace TransferAnnualAccountUnit
{
	public partial class TTransferAnnualAccount
	{
		public partial class TransferAnnualAccountHandle : ClassReference
		{
			public static readonly TransferAnnualAccountHandle Instance = new TransferAnnualAccountHandle();
			public TransferAnnualAccountHandle() { FInstanceTypeHandle = typeof(TTransferAnnualAccount).TypeHandle; }
		}
	}
}
