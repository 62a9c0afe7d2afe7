// Unit TaExpressionUnit (not in the tree): the conditions of a transaction analysis query (TAptaSelectionQuery) on a
// journal or ledger entry field (journal id, entry id, date, text) as the user wrote them in the query, and the accounts
// a query selects. Only what the selection-query frames show is here: the text (AsShortText) and the account ids.
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace TaExpressionUnit
{
	/// <summary>A condition on one field of the entries, kept as its text ("" = no condition).</summary>
	[TUnitName("TaExpressionUnit")]
	public partial class TTaExpression
	{
		internal string FText = "";

		public string Text { get { return FText; } set { FText = value ?? ""; } }

		public bool ContainsSomething() { return FText != ""; }

		/// <summary>The condition as the query grids show it (the same text whether Long or not: no shorter form is kept).</summary>
		public string AsShortText(bool Long, TaStatementUnit.ITaNotifyApp TaNotifyApp) { return FText; }

		public void Assign(TTaExpression Source) { FText = Source.FText; }

		public void LoadFromXml(IXMLNode Node, [In] string Name) { FText = MvModelUnit.TXml.ChildTextValue(Node, Name, ""); }

		public void SaveToXml(IXMLNode Node, [In] string Name) { if (FText != "") MvModelUnit.TXml.AddStringChild(Node, Name, FText); }
	}

	/// <summary>The accounts a query selects: their ids as a comma list.</summary>
	[TUnitName("TaExpressionUnit")]
	public partial class TAccountsExpression
	{
		internal string FAccountIds = "";

		public string AccountIds { get { return FAccountIds; } set { FAccountIds = value ?? ""; } }

		public string GetAsText() { return FAccountIds; }

		public void Assign(TAccountsExpression Source) { FAccountIds = Source.FAccountIds; }

		public void LoadFromXml(IXMLNode Node, [In] string Name) { FAccountIds = MvModelUnit.TXml.ChildTextValue(Node, Name, ""); }

		public void SaveToXml(IXMLNode Node, [In] string Name) { if (FAccountIds != "") MvModelUnit.TXml.AddStringChild(Node, Name, FAccountIds); }
	}
}
