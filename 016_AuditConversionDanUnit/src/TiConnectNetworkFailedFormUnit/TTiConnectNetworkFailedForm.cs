// Unit TiConnectNetworkFailedFormUnit (not in the tree): the dialog shown when the connection to the network server
// failed at start: try the network again, or work locally; gives the server state chosen. Controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using tiTigerConnectionUnit;

namespace TiConnectNetworkFailedFormUnit
{
	[TUnitName("TiConnectNetworkFailedFormUnit")]
	public partial class TTiConnectNetworkFailedForm : TForm
	{
		public TLabel InfoLabel;
		public TButton RetryButton;
		public TButton LocalButton;

		public TTiConnectNetworkFailedForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Netværk";
			ClientWidth = 420;
			ClientHeight = 130;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			InfoLabel = new TLabel(this) { Left = 16, Top = 16, Width = 388, Height = 60, AutoSize = false,
				Caption = "Forbindelsen til netværksserveren fejlede.\r\nVil du prøve igen, eller arbejde lokalt?" };
			RetryButton = new TButton(this) { Caption = "Prøv igen", ModalResult = TModalResult.mrRetry, Left = 120, Top = 90, Width = 90 };
			LocalButton = new TButton(this) { Caption = "Arbejd lokalt", ModalResult = TModalResult.mrCancel, Left = 220, Top = 90, Width = 90 };
			Controls.AddRange(new Control[] { InfoLabel, RetryButton, LocalButton });
			AcceptButton = RetryButton;
			CancelButton = LocalButton;
		}

		/// <summary>The network state when the user retries (setting it connects again), else the local (offline) state.</summary>
		public static TServerState ShowDialog(TForm.FormClassRef Self)
		{
			TTiConnectNetworkFailedForm Form = new TTiConnectNetworkFailedForm(null);
			try
			{
				return Form.ShowModal() == (int)TModalResult.mrRetry ? TServerState.ssNetwork : TServerState.Offline;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
