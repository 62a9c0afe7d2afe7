/*
 * Copies journals, their journal entries and their ledger entries from an accounts manager into a
 * tree of J_Item, JE_Item and LE_Item objects, and can delete the copied entries as it reads them.
 * Another method writes such a tree back. It recreates any missing journal or account, re-adds
 * only the entries dated inside a known financial year and tags them with one fixed origin. The
 * list built by GetCurrentJournalEntryInfo has the shape that SetCurrentJournalEntryInfo reads.
 * SetCurrentJournalEntryInfo frees that list, so the caller must not use it afterwards.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using AccountsManagerInterfaceUnit;

namespace PreserveBKJournalInfoUnit
{
    public partial class TPreserveInfo
    {
        /// <summary>
        /// Returns one J_Item for every journal in the system, including journals with no matching
        /// entries. Entries are selected by the origin id, and also by the latest financial year
        /// when GetPreviousYears is false. With DeleteJournalInfo set, each ledger entry is deleted
        /// right after it is copied, and its journal entry after all of its ledger entries.
        /// </summary>
        public static TList GetCurrentJournalEntryInfo(PreserveInfoRef Self, AccountsManagerInterfaceUnit.IAccountsManager AM, int JEOriginId, bool DeleteJournalInfo, bool GetPreviousYears = true)
        {
            TList result = default(TList);
            J_Item JI = default(J_Item);
            LE_Item LE = default(LE_Item);
            JE_Item JE = default(JE_Item);
            int I = 0;
            int K = 0;
            IJournalList JournalList = AM.GetJournalList(AM.NewJournalQuery());
            IJournal Journal = default(IJournal);
            IJournalEntryList JournalEntryList = default(IJournalEntryList);
            IJournalEntry JournalEntry = default(IJournalEntry);
            ILedgerEntryList LedgerEntryList = default(ILedgerEntryList);
            ILedgerEntry LedgerEntry = default(ILedgerEntry);

            IJournalEntryQuery JournalEntryQuery = AM.NewJournalEntryQuery();
            ILedgerEntryQuery LedgerEntryQuery = default(ILedgerEntryQuery);
            IAccountQuery AccountQuery = default(IAccountQuery);

            IFinancialYearList SystemYears = default(IFinancialYearList);

            int J = 0;
            int[] OriginIds = new int[1];


            // The cancelled filter is left undefined rather than true or false, and each entry's
            // actual state is copied into JE_Cancelled below.
            JournalEntryQuery.SetCancelled(TExtendedBoolean.bUndefined);

            // Only the most recent year is fetched, and it is used only when previous years are
            // excluded.
            SystemYears = AM.GetLastXFinancialYearList(1);
            if (!GetPreviousYears)
                JournalEntryQuery.SetFinancialYearUniqueId(SystemYears.GetFinancialYear(0).GetUniqueId());
            // The query takes an array of origin ids, so the single id is wrapped in a one-element
            // array.
            OriginIds[0] = JEOriginId;
            JournalEntryQuery.SetArrayOfJournalEntryOriginUniqueId(OriginIds);

            // These queries are created once and reused, and each loop overwrites the one key it
            // filters on before fetching.
            LedgerEntryQuery = AM.NewLedgerEntryQuery();
            AccountQuery = AM.NewAccountQuery();

            result = new TList();

            for (J = 0; J <= JournalList.GetCount() - 1; ++J)
            {
                Journal = JournalList.GetJournal(J);

                JI = new J_Item();
                JI.J_Id = Journal.GetJournalId();
                // The journal is added before its entries are read, so a journal with no matching
                // entries still appears with an empty JE_List.
                result.Add(JI);

                // The origin and year filters set earlier stay on the query; only the journal
                // changes on each pass.
                JournalEntryQuery.SetJournalUniqueId(Journal.GetUniqueId());
                JournalEntryList = AM.GetJournalEntryList(JournalEntryQuery);

                for (I = 0; I <= JournalEntryList.GetCount() - 1; ++I)
                {
                    JournalEntry = JournalEntryList.GetJournalEntry(I);

                    JE = new JE_Item();
                    JE.JE_Id = JournalEntry.GetJournalEntryId();
                    JE.JE_Text = JournalEntry.GetJournalEntryText();
                    JE.JE_Date = JournalEntry.GetJournalEntryDate();
                    JE.JE_Cancelled = JournalEntry.GetCancelled();
                    JI.JE_List.Add(JE);

                    LedgerEntryQuery.SetJournalEntryUniqueId(JournalEntry.GetUniqueId());
                    LedgerEntryList = AM.GetLedgerEntryList(LedgerEntryQuery);

                    for (K = 0; K <= LedgerEntryList.GetCount() - 1; ++K)
                    {
                        LedgerEntry = LedgerEntryList.GetLedgerEntry(K);

                        LE = new LE_Item();
                        AccountQuery.SetAccountUniqueId(LedgerEntry.GetAccountUniqueId());
                        // The ledger entry stores an account unique id, which is translated here
                        // to the readable AccountId so that the restore can look the account up
                        // with GetAccount.
                        LE.Account = AM.GetAccountList(AccountQuery).GetAccount(0).AccountId;
                        LE.LE_Text = LedgerEntry.GetLedgerEntryText();
                        LE.LE_Date = LedgerEntry.GetLedgerEntryDate();
                        LE.Amount = LedgerEntry.GetAmount();
                        JE.LE_List.Add(LE);

                        if (DeleteJournalInfo)
                            AM.DeleteLedgerEntry(LedgerEntry);
                    }

                    if (DeleteJournalInfo)
                        AM.DeleteJournalEntry(JournalEntry);
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds journals, journal entries and ledger entries from a list of J_Item objects,
        /// freeing each item as it goes and the list at the end.
        /// </summary>
        public static void SetCurrentJournalEntryInfo(PreserveInfoRef Self, AccountsManagerInterfaceUnit.IAccountsManager AM, TList JournalInfoList)
        {
            JournalsHolder V = new JournalsHolder();
            J_Item JI = default(J_Item);
            JE_Item JE = default(JE_Item);
            LE_Item LE = default(LE_Item);

            IJournal Journal = default(IJournal);

            IJournalEntry JournalEntry = default(IJournalEntry);

            ILedgerEntry LedgerEntry = default(ILedgerEntry);
            IAccount Account = default(IAccount);
            int I = 0;
            int S = 0;
            int J = 0;

            int JEOriginID = 0;
            int Years = 0;
            IFinancialYearList YearList = default(IFinancialYearList);

            V.Journals = AM.GetJournalList(AM.NewJournalQuery());

            // Every restored entry is tagged with this origin, which is created on first use.
            JEOriginID = AM.AddJournalEntryOriginIfNotExistsGetUniqueId("Re", "Ralrenor Revisjon");

            // The years are counted and then the last N of them fetched, which gives every year.
            // For example, 3 years leads to GetLastXFinancialYearList(3).
            YearList = AM.GetFinancialYearList(AM.NewFinancialYearQuery());
            Years = YearList.GetCount();
            YearList = AM.GetLastXFinancialYearList(Years);
                // The finally block frees the list even if writing fails part way through.
                try
                {
                    for (S = 0; S <= JournalInfoList.Count - 1; ++S)
                    {
                        JI = (J_Item)JournalInfoList[S];

                        // Journals are matched by J_Id, and a journal that is missing is created
                        // with that id before its entries are added.
                        Journal = TPreserveInfo.FindJournal(ref V, JI);
                        if (Journal == null)
                        {
                            Journal = AM.NewJournal(JI.J_Id);
                            AM.AddOrModifyJournal(Journal);
                        }

                        for (I = 0; I <= JI.JE_List.Count - 1; ++I)
                        {
                            JE = (JE_Item)JI.JE_List[I];

                            // Entries dated outside every financial year in the system are not
                            // restored.
                            if (TPreserveInfo.DateInFinancialYears(JE.JE_Date, YearList))
                            {
                                JournalEntry = AM.NewJournalEntry();
                                JournalEntry.SetJournalUniqueId(Journal.GetUniqueId());
                                JournalEntry.SetJournalEntryId(JE.JE_Id);
                                JournalEntry.SetJournalEntryOriginUniqueId(JEOriginID);
                                JournalEntry.SetJournalEntryText(JE.JE_Text);
                                JournalEntry.SetJournalEntryDate(JE.JE_Date);
                                // The entry is cancelled before it is saved, so it is stored in
                                // the cancelled state.
                                if (JE.JE_Cancelled)
                                    AM.CancelJournalEntry(JournalEntry);
                                AM.AddOrModifyJournalEntry(JournalEntry);

                                for (J = 0; J <= JE.LE_List.Count - 1; ++J)
                                {
                                    LE = (LE_Item)JE.LE_List[J];

                                    LedgerEntry = AM.NewLedgerEntry(JournalEntry);
                                    // An account that no longer exists is recreated with the
                                    // stored AccountId and a placeholder name.
                                    Account = AM.GetAccount(LE.Account);
                                    if (Account == null)
                                    {
                                        Account = AM.NewAccount();
                                        Account.AccountId = LE.Account;
                                        Account.SetAccountName("XXX");
                                        AM.AddOrModifyAccount(Account);
                                    }
                                    LedgerEntry.SetAccountUniqueId(Account.GetUniqueId());
                                    // The position J in LE_List, starting at 0, becomes the order
                                    // number, which keeps the original sequence of ledger lines.
                                    LedgerEntry.SetOrderNumberWithinJournalEntry(J);
                                    LedgerEntry.SetLedgerEntryText(LE.LE_Text);
                                    LedgerEntry.SetLedgerEntryDate(LE.LE_Date);
                                    LedgerEntry.SetAmount(LE.Amount);
                                    AM.AddOrModifyLedgerEntry(LedgerEntry,-1);
                                    LE.Free();
                                }

                                JE.Free();
                            }
                        }

                        JI.Free();
                    }
                }
                finally
                {
                    JournalInfoList.Free();
                }
        }

        /// <summary>
        /// The begin and end dates are both inclusive, so for a year running 1 Jan to 31 Dec both
        /// 1 Jan and 31 Dec match. Returns false when the list is empty.
        /// </summary>
        private static bool DateInFinancialYears([TDate] TDateTime Date, IFinancialYearList Years)
        {
            bool result = false;
            bool Found = false;
            int I = 0;
            Found = false;
            for (I = 0; I <= Years.GetCount() - 1; ++I)
            {
                if ((Date >= Years.GetFinancialYear(I).GetStartDate()) && (Date <= Years.GetFinancialYear(I).GetEndDate()))
                {
                    Found = true;
                    break;
                }
            }
            result = Found;
            return result;
        }

        /// <summary>
        /// Does a linear, case-sensitive ordinal search of the journal list for JI.J_Id. It returns
        /// the first match, or null, which the caller treats as a request to create the journal. V
        /// is only read here.
        /// </summary>
        private static AccountsManagerInterfaceUnit.IJournal FindJournal(ref JournalsHolder V, J_Item JI)
        {
            int I = 0;
            AccountsManagerInterfaceUnit.IJournal result = default(AccountsManagerInterfaceUnit.IJournal);
            AccountsManagerInterfaceUnit.IJournal Journal = default(AccountsManagerInterfaceUnit.IJournal);

            result = null;
            for (I = 0; I <= V.Journals.GetCount() - 1; ++I)
            {
                Journal = V.Journals.GetJournal(I);
                if ((string.CompareOrdinal(JI.J_Id, Journal.GetJournalId()) == 0))
                {
                    result = Journal;
                    break;
                }
            }
            return result;
        }
    }

    // JournalsHolder (the journal list, passed by reference to FindJournal) is declared once, in
    // MvNavigationTreeUnit/UNavigationTreeUnit.cs.

    internal class J_Item
    {
        public string J_Id;
        /// <summary>
        /// Holds JE_Item objects, one per copied journal entry.
        /// </summary>
        public TList JE_List = new TList();
        public void Free() =>
            Elrevia.Delphi.TObjectHelper.Free(this);
    }

    internal class JE_Item
    {
        /// <summary>
        /// This is the readable journal entry id, which is written back with SetJournalEntryId on
        /// restore.
        /// </summary>
        public string JE_Id;
        public string JE_Text;
        public TDateTime JE_Date;
        public bool JE_Cancelled;
        /// <summary>
        /// Holds LE_Item objects in their original order, which the restore turns into order
        /// numbers.
        /// </summary>
        public TList LE_List = new TList();
        public void Free() =>
            Elrevia.Delphi.TObjectHelper.Free(this);
    }

    internal class LE_Item
    {
        public string LE_Text;
        /// <summary>
        /// This is the account's AccountId, not its unique id, because unique ids are looked up
        /// again on restore.
        /// </summary>
        public string Account;
        public Currency Amount;
        public TDateTime LE_Date;
        public void Free() =>
            Elrevia.Delphi.TObjectHelper.Free(this);
    }
}
