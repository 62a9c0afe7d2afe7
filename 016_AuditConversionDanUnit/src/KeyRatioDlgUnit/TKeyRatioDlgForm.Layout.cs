// The controls of TKeyRatioDlgForm (its form file is not in the tree): created, placed and wired in code. The key
// ratio frame (GetKeyRatioFrame) is built into the scroll box of the main panel; the tab controls of the three kinds
// (FormShow hides them) sit above it; the button panel holds print, close and the resize symbol.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace KeyRatioDlgUnit
{
	public partial class TKeyRatioDlgForm
	{
		protected override void CreateComponents()
		{
			Caption = "Nøgletal";
			ClientWidth = 800;
			ClientHeight = 600;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			MainPanel = new TPanel(this) { Dock = DockStyle.Fill };
			KeyRatioTabControl = new TTabControl(this) { Dock = DockStyle.Top, Height = 24 };
			BalanceTabControl = new TTabControl(this) { Dock = DockStyle.Top, Height = 24 };
			ResultTabControl = new TTabControl(this) { Dock = DockStyle.Top, Height = 24 };
			KeyRatioTabControl.OnChange = TabControlChange;
			BalanceTabControl.OnChange = TabControlChange;
			ResultTabControl.OnChange = TabControlChange;
			KeyRatioScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill };
			MainPanel.Controls.AddRange(new Control[] { KeyRatioScrollBox, ResultTabControl, BalanceTabControl, KeyRatioTabControl });

			ButtonsPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 41 };
			PrintButton = new TButton(this) { Caption = "Udskriv", Left = 8, Top = 8, Width = 80 };
			PrintButton.OnClick = PrintButtonClick;
			CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrOk, Left = 96, Top = 8, Width = 80 };
			ResizeSymbolStatusBar = new TStatusBar(this) { Width = 20, Height = 20 };
			ResizeSymbolPanel = new TPanel(this) { Width = 8, Height = 8 };
			ResizeSymbolPanel2 = new TPanel(this) { Width = 8, Height = 8 };
			ButtonsPanel.Controls.AddRange(new Control[] { PrintButton, CloseButton, ResizeSymbolStatusBar, ResizeSymbolPanel, ResizeSymbolPanel2 });
			Controls.AddRange(new Control[] { MainPanel, ButtonsPanel });
			base.CancelButton = CloseButton;
			OnShow = FormShow;
			OnDestroy = FormDestroy;
			KeyPress += (S, E) => { char Key = E.KeyChar; FormKeyPress(this, ref Key); E.KeyChar = Key; };
		}
	}
}
