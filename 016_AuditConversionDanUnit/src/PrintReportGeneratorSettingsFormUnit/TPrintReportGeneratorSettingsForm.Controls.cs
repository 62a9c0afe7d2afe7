// The controls of TPrintReportGeneratorSettingsForm (its form resource, not in the tree): the report to make as radio
// buttons (FormShow hides the auditor's note and moves the letter and the risks up), Preview, Document and Cancel; the
// application's idle event enables the buttons while the form is open.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace PrintReportGeneratorSettingsFormUnit
{
	public partial class TPrintReportGeneratorSettingsForm
	{
		protected override void CreateComponents()
		{
			Text = "Rapportgenerator";
			ClientWidth = 320;
			ClientHeight = 270;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Label1 = new TLabel(this) { Caption = "Vælg rapport:", Left = 16, Top = 12, AutoSize = true };
			EmptyDocumentRadioButton = new TRadioButton(this) { Caption = "Tomt dokument", Left = 16, Top = 36, Width = 288 };
			PMRadioButton = new TRadioButton(this) { Caption = "Revisornotat", Left = 16, Top = 60, Width = 288 };
			LetterToBoardRadioButton = new TRadioButton(this) { Caption = "Ledelsesbrev", Left = 16, Top = 84, Width = 288 };
			RiskRadioButton = new TRadioButton(this) { Caption = "Registrerede risici", Left = 16, Top = 108, Width = 288, Checked = true };
			ASMReportRadioButton = new TRadioButton(this) { Caption = "Planlægningsmemo", Left = 16, Top = 132, Width = 288 };
			SRMReportRadioButton = new TRadioButton(this) { Caption = "Sammenfattende memo", Left = 16, Top = 156, Width = 288 };
			CompleteRadioButton = new TRadioButton(this) { Caption = "Samlet rapport", Left = 16, Top = 180, Width = 288 };
			PreviewButton = new TButton(this) { Caption = "Vis", Left = 64, Top = 228, OnClick = PreviewButtonClick };
			DocumentButton = new TButton(this) { Caption = "Dokument", Left = 148, Top = 228, OnClick = DocumentButtonClick };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 232, Top = 228 };
			Controls.AddRange(new Control[] { Label1, EmptyDocumentRadioButton, PMRadioButton, LetterToBoardRadioButton, RiskRadioButton, ASMReportRadioButton,
				SRMReportRadioButton, CompleteRadioButton, PreviewButton, DocumentButton, CancelButton });
			((Form)this).CancelButton = CancelButton;
			ApplicationEvents = new TApplicationEvents(this) { OnIdle = ApplicationEventsIdle };
			FormClosed += (s, e) => ApplicationEvents.Free();
			OnShow = FormShow;
		}
	}
}
