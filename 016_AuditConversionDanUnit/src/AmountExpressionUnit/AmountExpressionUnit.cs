// Unit AmountExpressionUnit (not in the tree): the amounts of a transaction analysis query: a fixed amount or the value
// of a field of the client file (an address of the model, e.g. the materiality of the planning), read through the data
// provider when the query is shown or run; and the ledger entry amount condition (amount, debit/credit/both).
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AmountExpressionUnit
{
	[TUnitName("AmountExpressionUnit")]
	public enum TAmountDebitCreditChoice : byte { DontCares, DebitAmount, CreditAmount }

	/// <summary>A field of the client file an amount is taken from: its model address and the caption shown for it.</summary>
	[TUnitName("AmountExpressionUnit")]
	public partial class TAmountAddress
	{
		public string Address = "";
		public string Caption = "";
	}

	[TUnitName("AmountExpressionUnit")]
	public partial class TAmountValue
	{
		internal Currency FAmount;
		internal bool FIsNothing = true;
		internal readonly TAmountAddress FAmmountAddress = new TAmountAddress();

		public Currency Amount { get { return FAmount; } set { FAmount = value; FIsNothing = false; } }
		/// <summary>No amount and no field given.</summary>
		public bool IsNothing { get { return FIsNothing && !IsField(); } }
		public TAmountAddress AmmountAddress { get { return FAmmountAddress; } }
		public bool IsField() { return FAmmountAddress.Address != ""; }

		/// <summary>The amount the query uses: the field's value in the client file when it is a field, else the amount.</summary>
		public Currency AmmountToUseInQuestion(DataProviderInterfaceUnit.IDataProvider DataProvider)
		{
			if (IsField() && DataProvider is DataProviderUnit.TDataProvider)
				foreach (var Item in ((DataProviderUnit.TDataProvider)DataProvider).FItems)
				{
					MvDataProviderItemUnit.TMvDataProviderItem MvItem = Item.Value.GetAsObject() as MvDataProviderItemUnit.TMvDataProviderItem;
					MvModelUnit.ModelNode Model = MvItem == null ? null : MvItem.GetModel(FAmmountAddress.Address);
					if (Model != null) return Model.ValueAsFloat();
				}
			return FAmount;
		}

		public void Assign(TAmountValue Source)
		{
			FAmount = Source.FAmount;
			FIsNothing = Source.FIsNothing;
			FAmmountAddress.Address = Source.FAmmountAddress.Address;
			FAmmountAddress.Caption = Source.FAmmountAddress.Caption;
		}

		public void LoadFromXml(IXMLNode Node, [In] string Name)
		{
			IXMLNode N = Node.GetChildNodes().FindNode(Name);
			FIsNothing = N == null || MvModelUnit.TXml.ChildTextValue(N, "amount", "") == "";
			FAmount = FIsNothing ? (Currency)0 : (Currency)decimal.Parse(MvModelUnit.TXml.ChildTextValue(N, "amount", "0"), System.Globalization.CultureInfo.InvariantCulture);
			FAmmountAddress.Address = MvModelUnit.TXml.ChildTextValue(N, "address", "");
			FAmmountAddress.Caption = MvModelUnit.TXml.ChildTextValue(N, "caption", "");
		}

		public void SaveToXml(IXMLNode Node, [In] string Name)
		{
			if (IsNothing) return;
			IXMLNode N = Node.AddChild(Name);
			if (!FIsNothing) MvModelUnit.TXml.AddStringChild(N, "amount", FAmount.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (IsField())
			{
				MvModelUnit.TXml.AddStringChild(N, "address", FAmmountAddress.Address);
				MvModelUnit.TXml.AddStringChild(N, "caption", FAmmountAddress.Caption);
			}
		}
	}

	/// <summary>The condition on the ledger entries' amount: at least Amount1, on the debit, the credit or either side.</summary>
	[TUnitName("AmountExpressionUnit")]
	public partial class TLedgerEntryAmountExpression
	{
		internal readonly TAmountValue FAmount1 = new TAmountValue();
		internal TAmountDebitCreditChoice FAmountDebitCreditChoice;

		public TAmountValue Amount1 { get { return FAmount1; } }
		public TAmountDebitCreditChoice AmountDebitCreditChoice { get { return FAmountDebitCreditChoice; } set { FAmountDebitCreditChoice = value; } }

		public bool ContainsSomething() { return !FAmount1.IsNothing; }

		public void Assign(TLedgerEntryAmountExpression Source)
		{
			FAmount1.Assign(Source.FAmount1);
			FAmountDebitCreditChoice = Source.FAmountDebitCreditChoice;
		}

		public void LoadFromXml(IXMLNode Node, [In] string Name)
		{
			IXMLNode N = Node.GetChildNodes().FindNode(Name);
			FAmount1.LoadFromXml(N ?? Node, "amount1");
			int Choice;
			FAmountDebitCreditChoice = int.TryParse(MvModelUnit.TXml.ChildTextValue(N, "debit-credit", "0"), out Choice) ? (TAmountDebitCreditChoice)Choice : TAmountDebitCreditChoice.DontCares;
		}

		public void SaveToXml(IXMLNode Node, [In] string Name)
		{
			if (!ContainsSomething()) return;
			IXMLNode N = Node.AddChild(Name);
			FAmount1.SaveToXml(N, "amount1");
			MvModelUnit.TXml.AddStringChild(N, "debit-credit", ((int)FAmountDebitCreditChoice).ToString());
		}
	}
}
