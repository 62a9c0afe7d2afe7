// The controls of TRisk_Frame (its form file is not in the tree): created, placed and wired in code. Top down in the base
// panel: the control-risk text (label, memo on "control-risk"), the inherent-risk grid ("inherentrisk-grid": risk text,
// special risk, linked account items, linked account claims) with its buttons, and at the bottom the list of the risks
// recorded on the other forms. Expand_Shrink_Frame shows one of the two text panels. The grid's cell editors are made
// hidden, as the company pages make theirs.
using System.Windows.Forms;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;

namespace RiskFrameUnit
{
	public partial class TRisk_Frame
	{
		private T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private TBitBtn Button(Control Parent, string Caption, int Left, int Top, int Width)
		{
			TBitBtn Result = new TBitBtn(this) { Caption = Caption, Left = Left, Top = Top, Width = Width };
			Parent.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			BasePanel = Put(new TPanel(this), this, DockStyle.Fill, 0);

			AllRisks_Panel = Put(new TPanel(this), BasePanel, DockStyle.Bottom, 120);
			Shape1 = Put(new TShape(this), AllRisks_Panel, DockStyle.Top, 1);
			AllRisks_Label = Put(new TLabel(this) { Caption = "Risici registreret på de øvrige arbejdssider" }, AllRisks_Panel, DockStyle.Top, 18);
			AllRisks_RichEdit = Put(new TRichEdit(this) { ReadOnly = true }, AllRisks_Panel, DockStyle.Fill, 0);

			Control_TextPanel = Put(new TPanel(this), BasePanel, DockStyle.Top, 153);
			Shape13 = Put(new TShape(this), Control_TextPanel, DockStyle.Top, 1);
			Label15 = Put(new TLabel(this) { Caption = "Kontrolrisiko" }, Control_TextPanel, DockStyle.Top, 18);
			ControlRiskTextMvMemo = Put(new TMvMemo(this) { Address = "control-risk", ScrollBars = ScrollBars.Vertical }, Control_TextPanel, DockStyle.Fill, 0);

			InherentRiskTextPanel = Put(new TPanel(this), BasePanel, DockStyle.Top, 266);
			Shape14 = Put(new TShape(this), InherentRiskTextPanel, DockStyle.Top, 1);
			Label3 = Put(new TLabel(this) { Caption = "Iboende risiko" }, InherentRiskTextPanel, DockStyle.Top, 18);
			TPanel Buttons = Put(new TPanel(this), InherentRiskTextPanel, DockStyle.Bottom, 30);
			OpenPostList_BitBtn = Button(Buttons, "Regnskabsposter...", 8, 3, 130);
			OpenPostList_BitBtn.Click += (S, E) => OpenPostList_BitBtnClick(OpenPostList_BitBtn);
			AccountClaimBitBtn = Button(Buttons, "Revisionsmål...", 142, 3, 130);
			AccountClaimBitBtn.Click += (S, E) => AccountClaimBitBtnClick(AccountClaimBitBtn);
			ConnectToActionButton = new TButton(this) { Caption = "Gå til handlinger", Left = 276, Top = 3, Width = 130 };
			ConnectToActionButton.Click += (S, E) => ConnectToActionButtonClick(ConnectToActionButton);
			Buttons.Controls.Add(ConnectToActionButton);

			InherentRisk_MvEndless = Put(new TMvEndless(this) { Address = "inherentrisk-grid" }, InherentRiskTextPanel, DockStyle.Fill, 0);
			InherentRisk_MvEndless.DoubleClick += (S, E) => InherentRisk_MvEndlessDblClick(InherentRisk_MvEndless);
			string[] Columns = { "inherentrisknot-str", "inherentspecialrisk-toggel", "postconnectionlist-str", "accountclaimconnection-str" };
			string[] Titles = { "Iboende risiko", "Betydelig\r\nrisiko", "Regnskabsposter", "Revisionsmål" };
			int[] Widths = { 400, 60, 150, 150 };
			for (int I = 0; I < Columns.Length; I++)
			{
				TEndlessColumn Col = InherentRisk_MvEndless.Columns.Add();
				Col.Address = Columns[I];
				Col.Caption = Titles[I];
				Col.Width = Widths[I];
			}

			// The grid's cell editors.
			RiskNotation_MvMemo = new TMvMemo(this) { Address = "inherentrisknot-str", Visible = false };
			InherentSpecialRisk_MvCheckBox = new TMvCheckBox(this) { Address = "inherentspecialrisk-toggel", Visible = false };
			InherentSpecialRisk_MvCheckBox.Click += (S, E) => InherentSpecialRisk_MvCheckBoxClick(InherentSpecialRisk_MvCheckBox);
			ConnectedPostList_StrMvEdit = new TStrMvEdit(this) { Address = "postconnectionlist-str", Visible = false };
			ConnectedAccountClaim_StrMvEdit = new TStrMvEdit(this) { Address = "accountclaimconnection-str", Visible = false };
			ConnectedAccountClaim_StrMvEdit.DoubleClick += (S, E) => ConnectedAccountClaim_StrMvEditDblClick(ConnectedAccountClaim_StrMvEdit);
			ConnectedAccountClaim_StrMvEdit.OnConvertMdTextToUiText = ConnectedAccountClaim_StrMvEditConvertMdTextToUiText;
			InherentRisk_MvEndless.Columns.get_List(3).Control = ConnectedAccountClaim_StrMvEdit;
			InherentRiskTextPanel.Controls.AddRange(new Control[] { RiskNotation_MvMemo, InherentSpecialRisk_MvCheckBox, ConnectedPostList_StrMvEdit, ConnectedAccountClaim_StrMvEdit });
		}
	}
}
