// The two year arguments TAuditStorageUnit gives TPostAccountList.Create(Self, True, StartYear, NoOfYears), under the
// names the translation wrote for them: the accounts of a post start at year 1 and span 2 years (its readers take
// GetUB(1), this year, and GetUB(2), last year).
namespace AccountUnit
{
	public partial class TMergeShowType
	{
		public const int mstHD = 1;
	}

	public partial class TPostType
	{
		public const int ptBalanceSheet = 2;
	}
}
