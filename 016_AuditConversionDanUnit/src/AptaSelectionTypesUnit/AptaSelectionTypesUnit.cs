// Unit AptaSelectionTypesUnit (not in the tree): the selection queries of the transaction analysis (APTA) that an audit
// post or step holds (TPostMd/TStepMd.SelectionQueries) and the library of them (TAptaSelectionQueriesHandler,
// "SelectionQueries.xml"). A query has an id, a caption, a description, free attributes (the work paper stores its
// "wp-guid" there), the conditions on journal and ledger entries, the accounts it selects in the old and the new chart
// of accounts and the MUS amount. Written under the list's element (SaveToXml(Node, "queries")) as "query" elements.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AmountExpressionUnit;
using TaExpressionUnit;

namespace AptaSelectionTypesUnit
{
	/// <summary>Named texts of a query (the work paper's "wp-guid", the step's "when-ref"); an unset name reads "".</summary>
	[TUnitName("AptaSelectionTypesUnit")]
	public partial class TAptaQueryAttributes
	{
		internal readonly List<KeyValuePair<string, string>> FItems = new List<KeyValuePair<string, string>>();

		internal int IndexOf([In] string Name)
		{
			for (int I = 0; I < FItems.Count; I++)
				if (string.Equals(FItems[I].Key, Name, System.StringComparison.OrdinalIgnoreCase)) return I;
			return -1;
		}

		public string get_Attribute([In] string Name)
		{
			int I = IndexOf(Name);
			return I < 0 ? "" : FItems[I].Value;
		}

		public void set_Attribute([In] string Name, [In] string Value)
		{
			int I = IndexOf(Name);
			if (I < 0) FItems.Add(new KeyValuePair<string, string>(Name, Value));
			else FItems[I] = new KeyValuePair<string, string>(Name, Value);
		}

		public void Delete([In] string Name)
		{
			int I = IndexOf(Name);
			if (I >= 0) FItems.RemoveAt(I);
		}

		public void Assign(TAptaQueryAttributes Source)
		{
			FItems.Clear();
			FItems.AddRange(Source.FItems);
		}

		internal void LoadFromXml(IXMLNode Node)
		{
			FItems.Clear();
			if (Node == null) return;
			for (IXMLNode Child = Node.GetChildNodes().First(); Child != null; Child = Child.NextSibling())
				if (Elrevia.Delphi.Units.System.CompareText(Child.GetLocalName(), "attribute") == 0)
					set_Attribute(MvModelUnit.TXml.ChildTextValue(Child, "name", ""), MvModelUnit.TXml.ChildTextValue(Child, "value", ""));
		}

		internal void SaveToXml(IXMLNode Node)
		{
			foreach (KeyValuePair<string, string> Item in FItems)
			{
				IXMLNode Child = Node.AddChild("attribute");
				MvModelUnit.TXml.AddStringChild(Child, "name", Item.Key);
				MvModelUnit.TXml.AddStringChild(Child, "value", Item.Value);
			}
		}
	}

	[TUnitName("AptaSelectionTypesUnit")]
	public partial class TAptaSelectionQuery
	{
		internal string FId;
		internal string FCaption;
		internal string FDescription;
		internal readonly TAptaQueryAttributes FAttributes = new TAptaQueryAttributes();
		internal readonly TTaExpression FJournalIdExpression = new TTaExpression();
		internal readonly TTaExpression FJournalEntryIdExpression = new TTaExpression();
		internal readonly TTaExpression FJournalEntryDateExpression = new TTaExpression();
		internal readonly TTaExpression FLedgerEntryDateExpression = new TTaExpression();
		internal readonly TTaExpression FJournalEntryTextExpression = new TTaExpression();
		internal readonly TTaExpression FLedgerEntryTextExpression = new TTaExpression();
		internal readonly TLedgerEntryAmountExpression FLedgerEntryAmountExpression = new TLedgerEntryAmountExpression();
		internal readonly TAccountsExpression FAccountsOldCOAT = new TAccountsExpression();
		internal readonly TAccountsExpression FAccountsNewCOAT = new TAccountsExpression();
		internal readonly TAmountValue FMusAmount = new TAmountValue();

		/// <summary>A new query (the frame's "new"): a new id, everything else empty.</summary>
		public TAptaSelectionQuery()
		{
			FId = AuditBasicUnit.TAuditBasic.CreateGUID(false);
			FCaption = "";
			FDescription = "";
		}

		public string Id { get { return FId; } }
		public string Caption { get { return FCaption; } set { FCaption = value; } }
		public string Description { get { return FDescription; } set { FDescription = value; } }
		public TAptaQueryAttributes Attributes { get { return FAttributes; } }
		public TTaExpression JournalIdExpression { get { return FJournalIdExpression; } }
		public TTaExpression JournalEntryIdExpression { get { return FJournalEntryIdExpression; } }
		public TTaExpression JournalEntryDateExpression { get { return FJournalEntryDateExpression; } }
		public TTaExpression LedgerEntryDateExpression { get { return FLedgerEntryDateExpression; } }
		public TTaExpression JournalEntryTextExpression { get { return FJournalEntryTextExpression; } }
		public TTaExpression LedgerEntryTextExpression { get { return FLedgerEntryTextExpression; } }
		public TLedgerEntryAmountExpression LedgerEntryAmountExpression { get { return FLedgerEntryAmountExpression; } }
		public TAccountsExpression AccountsOldCOAT { get { return FAccountsOldCOAT; } }
		public TAccountsExpression AccountsNewCOAT { get { return FAccountsNewCOAT; } }
		public TAmountValue MusAmount { get { return FMusAmount; } }

		/// <summary>Everything of Source; its id too when KeepId.</summary>
		public void Assign(TAptaSelectionQuery Source, bool KeepId)
		{
			if (KeepId) FId = Source.FId;
			FCaption = Source.FCaption;
			FDescription = Source.FDescription;
			FAttributes.Assign(Source.FAttributes);
			FJournalIdExpression.Assign(Source.FJournalIdExpression);
			FJournalEntryIdExpression.Assign(Source.FJournalEntryIdExpression);
			FJournalEntryDateExpression.Assign(Source.FJournalEntryDateExpression);
			FLedgerEntryDateExpression.Assign(Source.FLedgerEntryDateExpression);
			FJournalEntryTextExpression.Assign(Source.FJournalEntryTextExpression);
			FLedgerEntryTextExpression.Assign(Source.FLedgerEntryTextExpression);
			FLedgerEntryAmountExpression.Assign(Source.FLedgerEntryAmountExpression);
			FAccountsOldCOAT.Assign(Source.FAccountsOldCOAT);
			FAccountsNewCOAT.Assign(Source.FAccountsNewCOAT);
			FMusAmount.Assign(Source.FMusAmount);
		}

		/// <summary>A copy of the query for a client's post or step: a library query gets its own id there when NewId.</summary>
		public TAptaSelectionQuery Duplicate(bool NewId)
		{
			TAptaSelectionQuery Result = new TAptaSelectionQuery();
			Result.Assign(this, !NewId);
			return Result;
		}

		public void LoadFromXml(IXMLNode Node)
		{
			FId = MvModelUnit.TXml.ChildTextValue(Node, "id", FId);
			FCaption = MvModelUnit.TXml.ChildTextValue(Node, "caption", "");
			FDescription = MvModelUnit.TXml.ChildTextValue(Node, "description", "");
			FAttributes.LoadFromXml(Node.GetChildNodes().FindNode("attributes"));
			FJournalIdExpression.LoadFromXml(Node, "journal-id");
			FJournalEntryIdExpression.LoadFromXml(Node, "journal-entry-id");
			FJournalEntryDateExpression.LoadFromXml(Node, "journal-entry-date");
			FLedgerEntryDateExpression.LoadFromXml(Node, "ledger-entry-date");
			FJournalEntryTextExpression.LoadFromXml(Node, "journal-entry-text");
			FLedgerEntryTextExpression.LoadFromXml(Node, "ledger-entry-text");
			FLedgerEntryAmountExpression.LoadFromXml(Node, "ledger-entry-amount");
			FAccountsOldCOAT.LoadFromXml(Node, "accounts-old-coat");
			FAccountsNewCOAT.LoadFromXml(Node, "accounts-new-coat");
			FMusAmount.LoadFromXml(Node, "mus-amount");
		}

		public void SaveToXml(IXMLNode Node)
		{
			MvModelUnit.TXml.AddStringChild(Node, "id", FId);
			MvModelUnit.TXml.AddStringChild(Node, "caption", FCaption);
			MvModelUnit.TXml.AddStringChild(Node, "description", FDescription);
			FAttributes.SaveToXml(Node.AddChild("attributes"));
			FJournalIdExpression.SaveToXml(Node, "journal-id");
			FJournalEntryIdExpression.SaveToXml(Node, "journal-entry-id");
			FJournalEntryDateExpression.SaveToXml(Node, "journal-entry-date");
			FLedgerEntryDateExpression.SaveToXml(Node, "ledger-entry-date");
			FJournalEntryTextExpression.SaveToXml(Node, "journal-entry-text");
			FLedgerEntryTextExpression.SaveToXml(Node, "ledger-entry-text");
			FLedgerEntryAmountExpression.SaveToXml(Node, "ledger-entry-amount");
			FAccountsOldCOAT.SaveToXml(Node, "accounts-old-coat");
			FAccountsNewCOAT.SaveToXml(Node, "accounts-new-coat");
			FMusAmount.SaveToXml(Node, "mus-amount");
		}

		public void Free() { }
	}

	/// <summary>The queries of a post, a step or the library; OwnsObjects: Delete/Clear/Free free them (a template's
	/// post shares the library's queries and does not own them).</summary>
	[TUnitName("AptaSelectionTypesUnit")]
	public partial class TAptaSelectionQueries
	{
		internal readonly List<TAptaSelectionQuery> FItems = new List<TAptaSelectionQuery>();
		internal readonly bool FOwnsObjects;

		public TAptaSelectionQueries(bool OwnsObjects) { FOwnsObjects = OwnsObjects; }

		public int Count { get { return FItems.Count; } }

		public TAptaSelectionQuery get_Items(int Index) { return FItems[Index]; }
		public TAptaSelectionQuery this[int Index] { get { return FItems[Index]; } }

		public int Add(TAptaSelectionQuery Query) { FItems.Add(Query); return FItems.Count - 1; }

		public void Delete(int Index)
		{
			TAptaSelectionQuery Query = FItems[Index];
			FItems.RemoveAt(Index);
			if (FOwnsObjects) Query.Free();
		}

		public void Clear()
		{
			if (FOwnsObjects) foreach (TAptaSelectionQuery Query in FItems) Query.Free();
			FItems.Clear();
		}

		public void Free() { Clear(); }

		/// <summary>The query with the id (case ignored), null when none.</summary>
		public TAptaSelectionQuery FindQuery([In] string Id)
		{
			foreach (TAptaSelectionQuery Query in FItems)
				if (Elrevia.Delphi.Units.System.CompareText(Query.Id, Id) == 0) return Query;
			return null;
		}

		/// <summary>Adds the "query" elements under the child Name of Node (none: nothing is added).</summary>
		public void LoadFromXml(IXMLNode Node, [In] string Name)
		{
			IXMLNode ListNode = Node.GetChildNodes().FindNode(Name);
			if (ListNode == null) return;
			for (IXMLNode Child = ListNode.GetChildNodes().First(); Child != null; Child = Child.NextSibling())
				if (Elrevia.Delphi.Units.System.CompareText(Child.GetLocalName(), "query") == 0)
				{
					TAptaSelectionQuery Query = new TAptaSelectionQuery();
					Query.LoadFromXml(Child);
					FItems.Add(Query);
				}
		}

		public void SaveToXml(IXMLNode Node, [In] string Name)
		{
			IXMLNode ListNode = Node.AddChild(Name);
			foreach (TAptaSelectionQuery Query in FItems) Query.SaveToXml(ListNode.AddChild("query"));
		}
	}
}
