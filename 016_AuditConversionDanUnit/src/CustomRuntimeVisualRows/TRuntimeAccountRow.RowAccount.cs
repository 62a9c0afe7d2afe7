// The account of an account row (TRuntimeAccountRow.RowAccount, which TAccountManager lists the account ids of): the
// row's account id and caption with the amounts the row shows.
namespace CustomRuntimeVisualRows
{
	public partial class TRuntimeAccountRow
	{
		public RowAccountUnit.TRowAccount RowAccount
		{
			get
			{
				RowAccountUnit.TRowAccount Result = new RowAccountUnit.TRowAccount(AccountId, Caption, VisualValues.Values.Length);
				VisualValues.Values.CopyTo(Result.Values.Values, 0);
				return Result;
			}
		}
	}
}
