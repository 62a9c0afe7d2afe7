// The unit class of TransferToKlientDataModuleUnit (not in the tree): the data module of the transfer of audit files to
// the bureau's clients (TransferToKlientDataModule) and the orders of its file list.
using Elrevia.Delphi;

namespace TransferToKlientDataModuleUnit.Units
{
	[TUnitName("TransferToKlientDataModuleUnit")]
	public sealed partial class TransferToKlientDataModuleUnit
	{
		public static TTransferToKlientDataModule TransferToKlientDataModule;
	}
}
