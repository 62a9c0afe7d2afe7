// The unit class of TransferToKlientDataModuleUnit (not in the tree): the data module of the transfer of audit files to
// the bureau's clients (TransferToKlientDataModule) and the orders of its file list.
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace TransferToKlientDataModuleUnit.Units
{
	[TUnitName("TransferToKlientDataModuleUnit")]
	public sealed partial class TransferToKlientDataModuleUnit
	{
		public static TTransferToKlientDataModule TransferToKlientDataModule;

		/// <summary>The order Validate needs: by organisation number, then company name (case ignored), newest period first.</summary>
		public static int BaseInfoCompare(object Item1, object Item2)
		{
			TBaseInfoObj B1 = (TBaseInfoObj)Item1;
			TBaseInfoObj B2 = (TBaseInfoObj)Item2;
			int Result = string.CompareOrdinal(B1.OrgNumber ?? "", B2.OrgNumber ?? "");
			if (Result == 0)
				Result = SysUtils.AnsiCompareText(B1.CompanyName, B2.CompanyName);
			if (Result == 0)
				Result = ((double)B2.PeriodStartDate).CompareTo((double)B1.PeriodStartDate);
			return Result;
		}

		/// <summary>The order by file path.</summary>
		public static int BaseInfoFileNameCompare(object Item1, object Item2)
		{
			return SysUtils.AnsiCompareText(((TBaseInfoObj)Item1).FilePath, ((TBaseInfoObj)Item2).FilePath);
		}
	}
}
