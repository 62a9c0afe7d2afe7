// The controls of TTopPanel_Frame (its form file is not in the tree): created, placed and wired in code. Top down: the
// page's caption ("caption-label"), the approvals (signature and date of "approved-by", "approved-by-client" and
// "approved-by-audit", the models EstablishApprovedByMd / EstablishClientRespSignAndDateMd / EstablishAuditRespSignAndDateMd
// make) and the guide text ("helptext-memo", read only). Init binds the view to the page's model.
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace TopPanelFrameUnit
{
	public partial class TTopPanel_Frame
	{
		internal TView TopPanelModelView;
		internal TMvLabel CaptionLabel;
		internal TPanel SignPanel;
		internal TStrMvEdit ApprovedBySignEdit, ClientRespSignEdit, AuditRespSignEdit;
		internal TDateMvEdit ApprovedByDateEdit, ClientRespDateEdit, AuditRespDateEdit;
		internal TMvMemo HelptextMemo;

		private T Bind<T>(T C, Control Parent, string Address, int Left, int Width) where T : Control, IMvControl
		{
			C.Address = Address;
			C.ReconnectToView(TopPanelModelView);
			C.SetBounds(Left, 3, Width, 21);
			Parent.Controls.Add(C);
			return C;
		}

		private void SignAndDate(string Caption, string Prefix, int Left, out TStrMvEdit Sign, out TDateMvEdit Date)
		{
			SignPanel.Controls.Add(new TLabel(this) { Caption = Caption, Left = Left, Top = 6, AutoSize = true });
			Sign = Bind(new TStrMvEdit(this), SignPanel, Prefix + "-sign", Left + 100, 60);
			Date = Bind(new TDateMvEdit(this), SignPanel, Prefix + "-date", Left + 164, 80);
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			TopPanelModelView = new TView(this);
			HelptextMemo = new TMvMemo(this) { Address = Units.TopPanelFrameUnit.CHelptext_memo, Dock = DockStyle.Fill, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
			HelptextMemo.ReconnectToView(TopPanelModelView);
			Controls.Add(HelptextMemo);
			SignPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 27 };
			Controls.Add(SignPanel);
			SignAndDate("Godkendt af", "approved-by", 8, out ApprovedBySignEdit, out ApprovedByDateEdit);
			SignAndDate("Klientansvarlig", "approved-by-client", 270, out ClientRespSignEdit, out ClientRespDateEdit);
			SignAndDate("Revisionsansvarlig", "approved-by-audit", 532, out AuditRespSignEdit, out AuditRespDateEdit);
			CaptionLabel = new TMvLabel(this) { Address = Units.TopPanelFrameUnit.CCaption_label, Dock = DockStyle.Top, Height = 29, Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold) };
			CaptionLabel.ReconnectToView(TopPanelModelView);
			CaptionLabel.Click += (S, E) => { Maximized = !Maximized; };
			Controls.Add(CaptionLabel);
		}
	}
}
