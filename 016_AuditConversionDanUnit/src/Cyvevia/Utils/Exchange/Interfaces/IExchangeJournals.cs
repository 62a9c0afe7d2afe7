// Cyvevia.Utils.Exchange.Interfaces (the program's own .NET exchange library, not in the tree): the journals of an
// imported file as the import checks see them (ISieImportControlService.CheckJournalEntriesBalances): each journal
// entry with its ledger entries and their amounts (positive = debit).
namespace Cyvevia.Utils.Exchange.Interfaces
{
	public partial interface IExchangeLedgerEntry
	{
		double Amount { get; }
	}

	public partial interface IExchangeJournalEntry
	{
		int Count { get; }
		IExchangeLedgerEntry this[int Index] { get; }
	}

	public partial interface IExchangeJournals
	{
		int Count { get; }
		IExchangeJournalEntry this[int Index] { get; }
	}
}
