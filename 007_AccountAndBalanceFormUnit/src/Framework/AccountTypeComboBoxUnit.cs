// A combo box of account types (AccountTypeComboBoxUnit.TAccountTypeComboBox).
using AccountsManagerInterfaceUnit;
using Elrevia.Vcl;

namespace AccountTypeComboBoxUnit
{
	public partial class TAccountTypeComboBox : TComboBox
	{
		private static readonly TAccountType[] Types = { TAccountType.atRealOrNominal, TAccountType.atPersonal };
		private static readonly string[] Names = { "Balance- eller resultatkonto", "Personkonto" };

		public TAccountTypeComboBox(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			foreach (string Name in Names)
				base.Items.Add(Name);
			SelectedIndex = 0;
		}

		/// <summary>The chosen account type; a type the list does not hold selects nothing.</summary>
		public TAccountType SelectedAccountType
		{
			get { return SelectedIndex >= 0 ? Types[SelectedIndex] : TAccountType.atRealOrNominal; }
			set { SelectedIndex = System.Array.IndexOf(Types, value); }
		}
	}
}
