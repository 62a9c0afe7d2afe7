// Unit LicenseExpiredExceptionFormUnit (not in the tree): the dialog telling that the licence has expired and the system has given time off (its days); controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace LicenseExpiredExceptionFormUnit
{
	[TUnitName("LicenseExpiredExceptionFormUnit")]
	public partial class TLicenseExpiredExceptionForm : TForm
	{
		public enum TLogotype { lgtp_Backup }

		/// <summary>The owner the application's callers name: its main form.</summary>
		public static class RejuvinateSelf
		{
			public static Component AuditAppMainForm { get { return Elrevia.Vcl.Units.Forms.Application.MainForm; } }
		}

		public TLabel InfoLabel;
		public TButton OKButton;

		public TLicenseExpiredExceptionForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Licens";
			ClientWidth = 420;
			ClientHeight = 150;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			InfoLabel = new TLabel(this) { Left = 16, Top = 16, Width = 388, Height = 90, AutoSize = false };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 170, Top = 112 };
			Controls.Add(InfoLabel);
			Controls.Add(OKButton);
			AcceptButton = OKButton;
		}

		public static void ShowDialog(Component AOwner, int DaysLeft, string MaterialNum, TLogotype Logotype, string ExtraText)
		{
			TLicenseExpiredExceptionForm Form = new TLicenseExpiredExceptionForm(AOwner);
			try
			{
				string Text = DaysLeft > 0 ? string.Format("Din licens til programmet er udløbet, men du har fået henstand: programmet kan anvendes i {0} dage endnu.", DaysLeft) : "Din licens til programmet er udløbet, og henstanden er brugt.";
				if (!string.IsNullOrEmpty(MaterialNum))
					Text += "\r\n\r\nMaterialenummer: " + MaterialNum;
				if (!string.IsNullOrEmpty(ExtraText))
					Text += "\r\n\r\n" + ExtraText;
				Form.InfoLabel.Caption = Text;
				Form.ShowModal();
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
