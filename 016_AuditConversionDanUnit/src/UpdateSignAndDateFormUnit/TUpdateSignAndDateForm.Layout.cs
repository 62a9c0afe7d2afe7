// The sign-and-date dialog's controls (no form resource in the tree): created, placed and wired in code;
// its options record and class reference.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace UpdateSignAndDateFormUnit
{
	/// <summary>Which sections get the new signature and date, and the signature and date texts.</summary>
	public partial struct TUpdateSignAndDateOptions
	{
		public bool IndependentAnalyze;
		public bool CompanyDescription;
		public bool RoutineDescription;
		public bool BookkeepingRoutines;
		public bool AuditPlanning;
		public bool OtherForms;
		public byte[] Signum;
		public byte[] Date;

		/// <summary>The record as Delphi starts it: no section, empty signature and date (100 characters each).</summary>
		public void __Initialize__()
		{
			this = default(TUpdateSignAndDateOptions);
			Signum = new byte[101];
			Date = new byte[101];
		}
	}

	public partial class TUpdateSignAndDateForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class UpdateSignAndDateFormClassRef : TForm.FormClassRef
		{
			public static new readonly UpdateSignAndDateFormClassRef Instance = new UpdateSignAndDateFormClassRef();
			public UpdateSignAndDateFormClassRef() { FInstanceTypeHandle = typeof(TUpdateSignAndDateForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(Component AOwner) { return new TUpdateSignAndDateForm(AOwner); }
		}

		protected override void CreateComponents()
		{
			ClientWidth = 360;
			ClientHeight = 290;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			Options_Panel = new TPanel(this) { Dock = DockStyle.Fill };
			Button_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			Label1 = new TLabel(this) { Text = "Signatur", Left = 12, Top = 14, AutoSize = true };
			SignEdit = new TEdit(this) { Left = 100, Top = 10, Width = 80 };
			Label2 = new TLabel(this) { Text = "Dato", Left = 12, Top = 44, AutoSize = true };
			DateEdit = new TEdit(this) { Left = 100, Top = 40, Width = 100 };
			Bevel1 = new TBevel(this) { Left = 12, Top = 72, Width = 336, Height = 2 };
			Label3 = new TLabel(this) { Text = "Opdater:", Left = 12, Top = 82, AutoSize = true };
			IndependentAnalyzeCheckBox = new TCheckBox(this) { Text = "Uafhængighedsanalyse", Left = 24, Top = 104, Width = 300 };
			CompanyDescriptionCheckBox = new TCheckBox(this) { Text = "Virksomhedsbeskrivelse", Left = 24, Top = 128, Width = 300 };
			RoutineDescriptionCheckBox = new TCheckBox(this) { Text = "Rutinebeskrivelse", Left = 24, Top = 152, Width = 300 };
			BookkeepingRoutinesCheckBox = new TCheckBox(this) { Text = "Bogføringsrutiner", Left = 24, Top = 176, Width = 300 };
			AuditPlanningCheckBox = new TCheckBox(this) { Text = "Revisionsplanlægning", Left = 24, Top = 200, Width = 300 };
			OtherFormsCheckBox = new TCheckBox(this) { Text = "Øvrige skemaer", Left = 24, Top = 224, Width = 300 };
			Options_Panel.Controls.AddRange(new Control[] { Label1, SignEdit, Label2, DateEdit, Bevel1, Label3, IndependentAnalyzeCheckBox,
				CompanyDescriptionCheckBox, RoutineDescriptionCheckBox, BookkeepingRoutinesCheckBox, AuditPlanningCheckBox, OtherFormsCheckBox });
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 110, Top = 8 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 190, Top = 8 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 270, Top = 8 };
			HelpButton.OnClick = HelpButtonClick;
			Button_Panel.Controls.AddRange(new Control[] { OKButton, CancelButton, HelpButton });
			Controls.Add(Options_Panel);
			Controls.Add(Button_Panel);
			AcceptButton = OKButton;
			base.CancelButton = CancelButton;
			OnKeyDown = FormKeyDown;
			OnCloseQuery = FormCloseQuery;
		}
	}
}
