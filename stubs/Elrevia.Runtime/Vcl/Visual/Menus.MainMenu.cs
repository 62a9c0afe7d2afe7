// Replacement of the VCL unit Menus, the pieces the audit application's main window (013 TMainForm) uses: TMainMenu (the
// form's menu bar, a WinForms MenuStrip; the sub-items of its root item Items stand on the bar) and TMenuItem.Remove.
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TMainMenu : MenuStrip
	{
		/// <summary>The root item: its sub-items are the menu bar's items.</summary>
		public new readonly TMenuItem Items;

		public TMainMenu(Component AOwner)
		{
			Items = new TMenuItem(null);
			Items.DropDown.ItemAdded += (s, e) => base.Items.Add(e.Item);
			Form F = AOwner as Form;
			if (F != null) { F.Controls.Add(this); F.MainMenuStrip = this; }
		}
	}

	public partial class TMenuItem
	{
		/// <summary>Takes the sub-item Item out of this item (and off the bar or drop-down it shows on).</summary>
		public void Remove(TMenuItem Item)
		{
			FItems.Remove(Item);
			if (Item.Owner != null) Item.Owner.Items.Remove(Item);
		}
	}
}
