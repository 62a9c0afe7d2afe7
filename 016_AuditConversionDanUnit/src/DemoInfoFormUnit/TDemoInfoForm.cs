// Unit DemoInfoFormUnit (not in the tree): the demo dialog, shown at start while the program runs as a demo (days left)
// and when the demo period has ended (0 days); controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace DemoInfoFormUnit
{
	[TUnitName("DemoInfoFormUnit")]
	public partial class TDemoInfoForm : TForm
	{
		public enum TLogotype { lgtp_Backup }

		/// <summary>The owner the application's callers name: its main form.</summary>
		public static class RejuvinateSelf
		{
			public static Component AuditAppMainForm { get { return Elrevia.Vcl.Units.Forms.Application.MainForm; } }
		}

		public TLabel InfoLabel;
		public TButton OKButton;

		public TDemoInfoForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Demoversion";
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

		/// <summary>DaysLeft 0: the demo period has ended; else the days of it left.</summary>
		public static void ShowDialog(Component AOwner, int DaysLeft, string MaterialNum = "", TLogotype Logotype = TLogotype.lgtp_Backup, string ExtraText = "")
		{
			TDemoInfoForm Form = new TDemoInfoForm(AOwner);
			try
			{
				string Text = DaysLeft > 0
					? string.Format("Dette er en demoversion af programmet. Der er {0} dage tilbage af demoperioden.", DaysLeft)
					: "Demoperioden er udløbet.";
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
