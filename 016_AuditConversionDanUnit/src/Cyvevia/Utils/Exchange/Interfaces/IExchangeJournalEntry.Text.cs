// Cyvevia.Utils.Exchange.Interfaces: a journal entry's number and text, as the import checks name an entry that does not
// balance (the shell's SaftImportControl.CheckJournalEntriesBalances).
namespace Cyvevia.Utils.Exchange.Interfaces
{
	public partial interface IExchangeJournalEntry
	{
		string JournalEntryNo { get; }
		string Text { get; }
	}
}
