// InternetSettingsFrameUnit.TInternetSettingsFrame (not in the tree): the options dialog's internet page: how the
// program reaches the internet (directly or through a proxy server with its address, port and login), loaded from and
// saved to the program's settings (section "Internet").
using Elrevia.Vcl;
using CYVEVIASettingsUnit;

namespace InternetSettingsFrameUnit
{
	public class TInternetSettingsFrame : TFrame
	{
		const string cSection = "Internet";
		public TCheckBox UseProxyCheckBox;
		public TEdit ProxyServerEdit, ProxyPortEdit, ProxyUserEdit, ProxyPasswordEdit;

		public TInternetSettingsFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			UseProxyCheckBox = new TCheckBox(this) { Caption = "Brug proxyserver", Left = 8, Top = 8, Width = 200, Parent = this };
			UseProxyCheckBox.OnClick = Sender => UpdateEnabled();
			ProxyServerEdit = AddEdit("Server", 36);
			ProxyPortEdit = AddEdit("Port", 64);
			ProxyUserEdit = AddEdit("Bruger", 92);
			ProxyPasswordEdit = AddEdit("Adgangskode", 120);
			ProxyPasswordEdit.PasswordChar = '*';
		}

		TEdit AddEdit(string Caption, int Top)
		{
			new TLabel(this) { Caption = Caption, Left = 8, Top = Top + 3, Parent = this };
			return new TEdit(this) { Left = 100, Top = Top, Width = 200, Parent = this };
		}

		void UpdateEnabled()
		{
			ProxyServerEdit.Enabled = ProxyPortEdit.Enabled = ProxyUserEdit.Enabled = ProxyPasswordEdit.Enabled = UseProxyCheckBox.Checked;
		}

		public void LoadFrameSettings()
		{
			TMEPSettings Settings = TMEPSettings.GetInstance();
			UseProxyCheckBox.Checked = Settings.ReadBool(cSection, "UseProxy", false, false);
			ProxyServerEdit.Text = Settings.ReadString(cSection, "ProxyServer", "", false);
			ProxyPortEdit.Text = Settings.ReadInteger(cSection, "ProxyPort", 8080, false).ToString();
			ProxyUserEdit.Text = Settings.ReadString(cSection, "ProxyUser", "", false);
			ProxyPasswordEdit.Text = Settings.ReadString(cSection, "ProxyPassword", "", false);
			UpdateEnabled();
		}

		public void SaveFrameSettings()
		{
			TMEPSettings Settings = TMEPSettings.GetInstance();
			Settings.WriteBool(cSection, "UseProxy", UseProxyCheckBox.Checked, false);
			Settings.WriteString(cSection, "ProxyServer", ProxyServerEdit.Text, false);
			int Port;
			Settings.WriteInteger(cSection, "ProxyPort", int.TryParse(ProxyPortEdit.Text, out Port) ? Port : 8080, false);
			Settings.WriteString(cSection, "ProxyUser", ProxyUserEdit.Text, false);
			Settings.WriteString(cSection, "ProxyPassword", ProxyPasswordEdit.Text, false);
		}
	}
}
