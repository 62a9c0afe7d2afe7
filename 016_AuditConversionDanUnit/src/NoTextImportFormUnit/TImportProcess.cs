// Pieces of NoTextImportFormUnit that are not in the tree, written from TNoTextImportForm's use of them: the error the
// import stops with, a step of the import queue that knows its column and year (TImportProcess), and the step that
// puts back the closing balances of a year lying between two imported years (TBalanceFixProcess: they are captured
// when the queue is made, before any balance is reset, and written back when its turn comes).
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;

namespace NoTextImportFormUnit
{
	public class ETextImportException : System.Exception
	{
		public ETextImportException(string Msg) : base(Msg) { }
	}

	public partial class TImportProcess : ProgressDialog.TProcess
	{
		public TImportColumnKind Kind;
		public int YearIndex;

		public partial class ImportProcessRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly ImportProcessRef Instance = new ImportProcessRef { FInstanceTypeHandle = typeof(TImportProcess).TypeHandle };
		}
	}

	public partial class TBalanceFixProcess : ProgressDialog.TProcess
	{
		public int YearUniqueId;
		IAccountsManager FAccountsManager;
		readonly List<KeyValuePair<IBalance, Elrevia.Delphi.Currency>> FBalances = new List<KeyValuePair<IBalance, Elrevia.Delphi.Currency>>();

		/// <summary>Notes the closing balance of every account in every year as it is now.</summary>
		public void GetBalancesToRestore(IAccountsManager AccountsManager, IAccountList AccountList)
		{
			FAccountsManager = AccountsManager;
			for (int I = 0; I < AccountList.GetCount(); I++)
			{
				IBalanceQuery Query = AccountsManager.NewBalanceQuery();
				Query.SetAccountUniqueId(AccountList.GetAccount(I).GetUniqueId());
				IBalanceList Balances = AccountsManager.GetBalanceList(Query);
				for (int B = 0; B < Balances.GetCount(); B++)
					FBalances.Add(new KeyValuePair<IBalance, Elrevia.Delphi.Currency>(Balances.GetBalance(B), Balances.GetBalance(B).GetClosing()));
			}
		}

		/// <summary>Writes back the noted closing balances of the year YearUniqueId.</summary>
		public void RestoreSomeBalancesFix(object Sender, int Index, ref bool Continue)
		{
			foreach (KeyValuePair<IBalance, Elrevia.Delphi.Currency> Pair in FBalances)
				if (Pair.Key.GetFinancialYearUniqueId() == YearUniqueId)
				{
					Pair.Key.SetClosing(Pair.Value);
					FAccountsManager.AddOrModifyBalance(Pair.Key);
				}
		}

		public partial class BalanceFixProcessRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly BalanceFixProcessRef Instance = new BalanceFixProcessRef { FInstanceTypeHandle = typeof(TBalanceFixProcess).TypeHandle };
		}
	}
}

namespace NoTextImportFormUnit
{
	/// <summary>The numbers one to nine as words (a count of periods in the text import's messages).</summary>
	static class NumberWords
	{
		public static readonly string[] Texts = { "en", "to", "tre", "fire", "fem", "seks", "syv", "otte", "ni" };
	}
}
