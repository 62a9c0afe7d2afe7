// The report name dialog's class reference and controls (no form resource in the tree): created, placed and wired in code;
// TInteger's class reference. Init sizes the form from the panels it shows (name, year dependency, reference, earlier reports).
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ReportNameFormUnit
{
	public partial class TReportNameForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReportNameFormMeta : TForm.FormClassRef
		{
			public static new readonly ReportNameFormMeta Instance = new ReportNameFormMeta();
			public ReportNameFormMeta() { FInstanceTypeHandle = typeof(TReportNameForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(Component AOwner) { return new TReportNameForm(AOwner); }
		}

		protected override void CreateComponents()
		{
			Text = "Rapportnavn";
			ClientWidth = 420;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			FieldsPanel = new TPanel(this) { Dock = DockStyle.Left, Width = 320 };
			NamePanel = new TPanel(this) { Dock = DockStyle.Top, Height = 56 };
			ReportLabel = new TLabel(this) { Caption = "Rapportnavn", Left = 8, Top = 8, AutoSize = true };
			ReportNameEdit = new TEdit(this) { Left = 8, Top = 26, Width = 300 };
			NamePanel.Controls.AddRange(new Control[] { ReportLabel, ReportNameEdit });
			ConnectionPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 30 };
			YearDepCheckBox = new TCheckBox(this) { Text = "Årsafhængig", Left = 8, Top = 6, Width = 300 };
			ConnectionPanel.Controls.Add(YearDepCheckBox);
			ReferencePanel = new TPanel(this) { Dock = DockStyle.Top, Height = 50 };
			ReferenceLabel = new TLabel(this) { Caption = "Reference", Left = 8, Top = 4, AutoSize = true };
			ReferenceEdit = new TEdit(this) { Left = 8, Top = 22, Width = 300 };
			ReferencePanel.Controls.AddRange(new Control[] { ReferenceLabel, ReferenceEdit });
			PrevReportsPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 160 };
			PreviousReportsLabel = new TLabel(this) { Caption = "Tidligere rapporter", Left = 8, Top = 4, AutoSize = true };
			PrevReportsCheckListBox = new TCheckListBox(this) { Left = 8, Top = 22, Width = 300, Height = 100 };
			DeleteReportsButton = new TButton(this) { Caption = "Slet", Left = 8, Top = 128, Width = 75 };
			DeleteReportsButton.OnClick = DeleteReportsButtonClick;
			PrevReportsPanel.Controls.AddRange(new Control[] { PreviousReportsLabel, PrevReportsCheckListBox, DeleteReportsButton });
			// Docked to the top in reverse order: name, year dependency, reference, earlier reports.
			FieldsPanel.Controls.AddRange(new Control[] { PrevReportsPanel, ReferencePanel, ConnectionPanel, NamePanel });
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 332, Top = 8, Width = 80 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 332, Top = 38, Width = 80 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 332, Top = 68, Width = 80 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { FieldsPanel, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			base.CancelButton = CancelButton;
			OnKeyDown = FormKeyDown;
			OnCloseQuery = FormCloseQuery;
		}
	}

	internal partial class TInteger
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class IntegerMeta : ObjectClassRef
		{
			public static readonly IntegerMeta Instance = new IntegerMeta();
			public IntegerMeta() { FInstanceTypeHandle = typeof(TInteger).TypeHandle; }
		}
	}
}
