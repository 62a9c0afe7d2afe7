// Unit AptaTestTypesUnit (not in the tree): the APTA test questions (TAptaTestQuery) of an audit file's test page and
// the program's question file (AptaTestQuestions.xml beside the program, TAuditStorageUnit.InitAptaQueryManager), and
// the result of the last run of a question (TAptaTestQueryResult). A question looks at the journal entries of the year
// that post on its base accounts (on the debit, the credit or either side, at least SmallestSumBaseAccount; in the
// journals of JournalIdExpression, "" = all; in the periods FromPeriod..ToPeriod of the year, 0 = unset) and rejects
// those whose amount on the contra accounts is not FromPercentage..ToPercentage of it (by at least
// SmallestSumDifference); without percentages those with no contra account posting (AptaTestReportUnit runs them).
// Written as "query" elements under the document element "apta-test-queries".
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AmountExpressionUnit;
using TaExpressionUnit;

namespace AptaTestTypesUnit
{
	/// <summary>The last run of a question: the journal entries looked at and those rejected (the sample).</summary>
	[TUnitName("AptaTestTypesUnit")]
	public partial struct TAptaTestQueryResult
	{
		public int NumberOfJournalEntries;
		public int NumberOfJournalEntriesAfterSampling;
	}

	[TUnitName("AptaTestTypesUnit")]
	public partial class TAptaTestQuery
	{
		internal string FId;
		internal string FCaption = "";
		internal string FDescription = "";
		internal readonly TAccountsExpression FBaseAccountsOldCOAT = new TAccountsExpression();
		internal readonly TAccountsExpression FBaseAccountsNewCOAT = new TAccountsExpression();
		internal readonly TAccountsExpression FContraAccountsOldCOAT = new TAccountsExpression();
		internal readonly TAccountsExpression FContraAccountsNewCOAT = new TAccountsExpression();
		internal readonly TTaExpression FJournalIdExpression = new TTaExpression();
		internal readonly TAmountValue FSmallestSumBaseAccount = new TAmountValue();
		internal readonly TAmountValue FSmallestSumDifference = new TAmountValue();
		internal readonly TAmountValue FFromPercentage = new TAmountValue();
		internal readonly TAmountValue FToPercentage = new TAmountValue();
		internal bool FHasResult;
		internal TAptaTestQueryResult FResult;

		/// <summary>A new question (the page's "new"): a new id, everything else empty.</summary>
		public TAptaTestQuery() { FId = AuditBasicUnit.TAuditBasic.CreateGUID(false); }

		public string Id { get { return FId; } }
		public string Caption { get { return FCaption; } set { FCaption = value ?? ""; } }
		public string Description { get { return FDescription; } set { FDescription = value ?? ""; } }
		public TAccountsExpression BaseAccountsOldCOAT { get { return FBaseAccountsOldCOAT; } }
		public TAccountsExpression BaseAccountsNewCOAT { get { return FBaseAccountsNewCOAT; } }
		public TAccountsExpression ContraAccountsOldCOAT { get { return FContraAccountsOldCOAT; } }
		public TAccountsExpression ContraAccountsNewCOAT { get { return FContraAccountsNewCOAT; } }
		public TBothDebitCreditChoice DebitOrCredit { get; set; }
		public TTaExpression JournalIdExpression { get { return FJournalIdExpression; } }
		public TAmountValue SmallestSumBaseAccount { get { return FSmallestSumBaseAccount; } }
		public TAmountValue SmallestSumDifference { get { return FSmallestSumDifference; } }
		public TAmountValue FromPercentage { get { return FFromPercentage; } }
		public TAmountValue ToPercentage { get { return FToPercentage; } }
		public int FromPeriod { get; set; }
		public int ToPeriod { get; set; }

		/// <summary>The result of the last run; false (Result untouched) when the question has not run.</summary>
		public bool GetResult(ref TAptaTestQueryResult Result)
		{
			if (FHasResult) Result = FResult;
			return FHasResult;
		}

		public void SetResult(TAptaTestQueryResult Result) { FResult = Result; FHasResult = true; }

		/// <summary>Everything of Source (its result too); its id too when KeepId.</summary>
		public void Assign(TAptaTestQuery Source, bool KeepId)
		{
			if (KeepId) FId = Source.FId;
			FCaption = Source.FCaption;
			FDescription = Source.FDescription;
			FBaseAccountsOldCOAT.Assign(Source.FBaseAccountsOldCOAT);
			FBaseAccountsNewCOAT.Assign(Source.FBaseAccountsNewCOAT);
			FContraAccountsOldCOAT.Assign(Source.FContraAccountsOldCOAT);
			FContraAccountsNewCOAT.Assign(Source.FContraAccountsNewCOAT);
			DebitOrCredit = Source.DebitOrCredit;
			FJournalIdExpression.Assign(Source.FJournalIdExpression);
			FSmallestSumBaseAccount.Assign(Source.FSmallestSumBaseAccount);
			FSmallestSumDifference.Assign(Source.FSmallestSumDifference);
			FFromPercentage.Assign(Source.FFromPercentage);
			FToPercentage.Assign(Source.FToPercentage);
			FromPeriod = Source.FromPeriod;
			ToPeriod = Source.ToPeriod;
			FHasResult = Source.FHasResult;
			FResult = Source.FResult;
		}

		public void LoadFromXml(IXMLNode Node)
		{
			FId = MvModelUnit.TXml.ChildTextValue(Node, "id", FId);
			FCaption = MvModelUnit.TXml.ChildTextValue(Node, "caption", "");
			FDescription = MvModelUnit.TXml.ChildTextValue(Node, "description", "");
			FBaseAccountsOldCOAT.LoadFromXml(Node, "base-accounts-old-coat");
			FBaseAccountsNewCOAT.LoadFromXml(Node, "base-accounts-new-coat");
			FContraAccountsOldCOAT.LoadFromXml(Node, "contra-accounts-old-coat");
			FContraAccountsNewCOAT.LoadFromXml(Node, "contra-accounts-new-coat");
			DebitOrCredit = (TBothDebitCreditChoice)Int(Node, "debit-or-credit");
			FJournalIdExpression.LoadFromXml(Node, "journal-id");
			FSmallestSumBaseAccount.LoadFromXml(Node, "smallest-sum-base-account");
			FSmallestSumDifference.LoadFromXml(Node, "smallest-sum-difference");
			FFromPercentage.LoadFromXml(Node, "from-percentage");
			FToPercentage.LoadFromXml(Node, "to-percentage");
			FromPeriod = Int(Node, "from-period");
			ToPeriod = Int(Node, "to-period");
			IXMLNode ResultNode = Node.GetChildNodes().FindNode("result");
			FHasResult = ResultNode != null;
			if (FHasResult)
			{
				FResult.NumberOfJournalEntries = Int(ResultNode, "journal-entries");
				FResult.NumberOfJournalEntriesAfterSampling = Int(ResultNode, "journal-entries-after-sampling");
			}
		}

		static int Int(IXMLNode Node, [In] string Name)
		{
			int Value;
			return int.TryParse(MvModelUnit.TXml.ChildTextValue(Node, Name, "0"), out Value) ? Value : 0;
		}

		public void SaveToXml(IXMLNode Node, bool WithoutResult)
		{
			MvModelUnit.TXml.AddStringChild(Node, "id", FId);
			MvModelUnit.TXml.AddStringChild(Node, "caption", FCaption);
			MvModelUnit.TXml.AddStringChild(Node, "description", FDescription);
			FBaseAccountsOldCOAT.SaveToXml(Node, "base-accounts-old-coat");
			FBaseAccountsNewCOAT.SaveToXml(Node, "base-accounts-new-coat");
			FContraAccountsOldCOAT.SaveToXml(Node, "contra-accounts-old-coat");
			FContraAccountsNewCOAT.SaveToXml(Node, "contra-accounts-new-coat");
			MvModelUnit.TXml.AddStringChild(Node, "debit-or-credit", ((int)DebitOrCredit).ToString());
			FJournalIdExpression.SaveToXml(Node, "journal-id");
			FSmallestSumBaseAccount.SaveToXml(Node, "smallest-sum-base-account");
			FSmallestSumDifference.SaveToXml(Node, "smallest-sum-difference");
			FFromPercentage.SaveToXml(Node, "from-percentage");
			FToPercentage.SaveToXml(Node, "to-percentage");
			MvModelUnit.TXml.AddStringChild(Node, "from-period", FromPeriod.ToString());
			MvModelUnit.TXml.AddStringChild(Node, "to-period", ToPeriod.ToString());
			if (FHasResult && !WithoutResult)
			{
				IXMLNode ResultNode = Node.AddChild("result");
				MvModelUnit.TXml.AddStringChild(ResultNode, "journal-entries", FResult.NumberOfJournalEntries.ToString());
				MvModelUnit.TXml.AddStringChild(ResultNode, "journal-entries-after-sampling", FResult.NumberOfJournalEntriesAfterSampling.ToString());
			}
		}

		public void Free() { }
	}

	/// <summary>The questions of a file (TAptaQueryManager.TestQuestions) or of the program's question file.</summary>
	[TUnitName("AptaTestTypesUnit")]
	public partial class TAptaTestQueries
	{
		internal readonly List<TAptaTestQuery> FItems = new List<TAptaTestQuery>();

		public int Count { get { return FItems.Count; } }
		public TAptaTestQuery get_Items(int Index) { return FItems[Index]; }

		public int Add(TAptaTestQuery Query) { FItems.Add(Query); return FItems.Count - 1; }

		public void Delete(int Index) { FItems.RemoveAt(Index); }

		/// <summary>Moves the question at Index by Offset places (-1 up, +1 down).</summary>
		public void Move(int Index, int Offset)
		{
			TAptaTestQuery Query = FItems[Index];
			FItems.RemoveAt(Index);
			FItems.Insert(Index + Offset, Query);
		}

		public void Clear() { FItems.Clear(); }
		public void Free() { Clear(); }

		/// <summary>Takes the questions of the stream (written by SaveToStream or a question file) in place of its own.</summary>
		public void LoadFromStream(System.IO.Stream Stream)
		{
			TXMLDocument Doc = new TXMLDocument(null);
			Doc.LoadFromStream(Stream);
			Load(Doc);
		}

		public void LoadFromFile([In] string FileName)
		{
			TXMLDocument Doc = new TXMLDocument(null);
			Doc.LoadFromFile(FileName);
			Load(Doc);
		}

		void Load(TXMLDocument Doc)
		{
			FItems.Clear();
			for (IXMLNode Child = Doc.GetDocumentElement().GetChildNodes().First(); Child != null; Child = Child.NextSibling())
				if (Elrevia.Delphi.Units.System.CompareText(Child.GetLocalName(), "query") == 0)
				{
					TAptaTestQuery Query = new TAptaTestQuery();
					Query.LoadFromXml(Child);
					FItems.Add(Query);
				}
		}

		TXMLDocument Save(bool WithoutResults)
		{
			TXMLDocument Doc = new TXMLDocument(null);
			Doc.SetActive(true);
			Doc.SetEncoding("UTF-8");
			Doc.SetDocumentElement(Doc.CreateElement("apta-test-queries", ""));
			foreach (TAptaTestQuery Query in FItems)
				Query.SaveToXml(Doc.GetDocumentElement().AddChild("query"), WithoutResults);
			return Doc;
		}

		public void SaveToStream(System.IO.Stream Stream) { Save(false).SaveToStream(Stream); }

		/// <summary>Writes the questions to FileName; a question file for every client (the program's) WithoutResults.</summary>
		public void SaveToFile([In] string FileName, bool WithoutResults) { Save(WithoutResults).SaveToFile(FileName); }
	}
}
