// The new-year dialog of unit NewYearDocumentationPdfUnit (its types stand in MvNavigationTreeUnit/UNavigationTreeUnit.cs):
// before a year conversion, asks whether last year's file is to be locked and a PDF of the documentation saved
// (without, or with, the attached external documents); the answer is a set of TAskResultNewYearDocumentationPdf
// flags (nydoCancel when cancelled). Controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace NewYearDocumentationPdfUnit
{
	[TUnitName("NewYearDocumentationPdfUnit")]
	public partial class TNewYearDocumentationPdf : TForm, INewYearDocumentationPdf
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PdfChoice : TForm.FormClassRef
		{
			public static readonly new PdfChoice Instance = new PdfChoice();
			public PdfChoice() { FInstanceTypeHandle = typeof(TNewYearDocumentationPdf).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(Component AOwner) { return new TNewYearDocumentationPdf(AOwner); }
		}

		public TLabel InfoLabel;
		public TCheckBox LockCheckBox;
		public TCheckBox PdfCheckBox;
		public TCheckBox PdfWithExtDocCheckBox;
		public TButton OKButton;
		public TButton CancelButton_;

		public TNewYearDocumentationPdf(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Nyt regnskabsår";
			ClientWidth = 460;
			ClientHeight = 190;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			InfoLabel = new TLabel(this) { Caption = "Før det nye regnskabsår oprettes:", Left = 16, Top = 14, AutoSize = true };
			LockCheckBox = new TCheckBox(this) { Text = "Lås sidste års revisionsfil (kan ikke annulleres)", Left = 16, Top = 40, Width = 430 };
			PdfCheckBox = new TCheckBox(this) { Text = "Gem en PDF-fil med al dokumentationen (uden vedhæftede eksterne dokumenter)", Left = 16, Top = 66, Width = 430 };
			PdfWithExtDocCheckBox = new TCheckBox(this) { Text = "Gem en PDF-fil med al dokumentationen og de vedhæftede eksterne dokumenter", Left = 16, Top = 92, Width = 430 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 280, Top = 150 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 364, Top = 150 };
			Controls.AddRange(new Control[] { InfoLabel, LockCheckBox, PdfCheckBox, PdfWithExtDocCheckBox, OKButton, CancelButton_ });
			AcceptButton = OKButton;
			CancelButton = CancelButton_;
		}

		/// <summary>The choices as flags: each box checked gives its flag; Cancel gives nydoCancel alone.</summary>
		public TAskResultNewYearDocumentationPdf AskNewYearDocumentationPdf()
		{
			if (ShowModal() != (int)TModalResult.mrOk)
				return TAskResultNewYearDocumentationPdf.nydoCancel;
			TAskResultNewYearDocumentationPdf Result = 0;
			if (LockCheckBox.Checked) Result |= TAskResultNewYearDocumentationPdf.nydoLock;
			if (PdfCheckBox.Checked) Result |= TAskResultNewYearDocumentationPdf.nydoPdf;
			if (PdfWithExtDocCheckBox.Checked) Result |= TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc;
			return Result;
		}

		public static TAskResultNewYearDocumentationPdf AskNewYearDocumentationPdf(PdfChoice Self)
		{
			TNewYearDocumentationPdf Form = (TNewYearDocumentationPdf)Self.Create(null);
			try
			{
				return Form.AskNewYearDocumentationPdf();
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
