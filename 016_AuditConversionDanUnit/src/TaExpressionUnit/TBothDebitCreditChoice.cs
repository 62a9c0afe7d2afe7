// TaExpressionUnit.TBothDebitCreditChoice (not in the tree): which side of the base accounts an APTA test query looks
// at (TAptaTestQuery.DebitOrCredit): either side, the debit side (shown "+") or the credit side ("-"). The test page
// names the values bdccXxx, its printout bdcXxx: one enum, the printout's names are aliases.
namespace TaExpressionUnit
{
	[Elrevia.Delphi.TUnitName("TaExpressionUnit")]
	public enum TBothDebitCreditChoice : byte
	{
		bdccToIgnore, bdccDebit, bdccCredit,
		bdcBoth = bdccToIgnore, bdcDebit = bdccDebit, bdcCredit = bdccCredit
	}
}
