// The view of the incoming balances page (unit MvIncommingBalanceViewUnit, not in the tree; its form file is lost): the
// headings over the description memo (Label1) and the conclusion memo (Label2), which the model's report reads. Their
// text is the headings the page's printout prints over the same memos (IncommingBalance.txt, lines 1 and 2).
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvIncommingBalanceViewUnit
{
	[TUnitName("MvIncommingBalanceViewUnit")]
	public partial class TMvIncommingBalanceFrame : TFrame
	{
		public TLabel Label1;
		public TLabel Label2;

		public TMvIncommingBalanceFrame(Component AOwner) : base(AOwner)
		{
			Label1 = new TLabel(this) { Parent = this, Left = 8, Top = 8 };
			Label2 = new TLabel(this) { Parent = this, Left = 8, Top = 160 };
			TStringList Headings = new TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(Headings, "IncommingBalance.txt") && Headings.Count > 1)
				{
					Label1.Caption = Headings.get_Strings(0);
					Label2.Caption = Headings.get_Strings(1);
				}
			}
			finally
			{
				Headings.Free();
			}
		}
	}
}
