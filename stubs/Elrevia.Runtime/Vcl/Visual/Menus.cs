// Replacement of the VCL unit Menus: TMenuItem (a menu item holding its sub-items) and TPopupMenu over WinForms menus.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TMenuItem : ToolStripMenuItem
	{
		public new TNotifyEvent OnClick;
		public TMenuItem(Component AOwner) { Click += (s, e) => { if (OnClick != null) OnClick(this); }; }

		/// <summary>The caption; "-" makes the item a separator line, as in the VCL.</summary>
		public string Caption { get { return Text; } set { Text = value; } }
		public new int Tag { get { return base.Tag is int ? (int)base.Tag : 0; } set { base.Tag = value; } }
		private readonly System.Collections.Generic.List<TMenuItem> FItems = new System.Collections.Generic.List<TMenuItem>();
		public int Count { get { return FItems.Count; } }
		public TMenuItem get_Items(int Index) { return FItems[Index]; }
		/// <summary>Adds a sub-item; an item captioned "-" shows as a separator line.</summary>
		public void Add(TMenuItem Item) { FItems.Add(Item); DropDownItems.Add(Item.Caption == "-" ? new ToolStripSeparator() : Item); }
		public void Clear() { FItems.Clear(); DropDownItems.Clear(); }
	}

	public partial class TPopupMenu : ContextMenuStrip
	{
		/// <summary>The root item: its sub-items are the menu's items.</summary>
		public new readonly TMenuItem Items;
		public TNotifyEvent OnPopup;

		public TPopupMenu(Component AOwner)
		{
			Items = new TMenuItem(null);
			Opening += (s, e) =>
			{
				base.Items.Clear();
				if (OnPopup != null) OnPopup(this);
				while (Items.DropDownItems.Count > 0) base.Items.Add(Items.DropDownItems[0]);
				// WinForms cancels showing a menu that had no items when asked; the items only come in here.
				e.Cancel = base.Items.Count == 0;
			};
			Closed += (s, e) => { while (base.Items.Count > 0) Items.DropDownItems.Add(base.Items[0]); };
		}

		/// <summary>Shows the menu at the screen point X, Y.</summary>
		public void Popup(int X, int Y) { Show(new System.Drawing.Point(X, Y)); }
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Menus { }
}
