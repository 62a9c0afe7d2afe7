// Replacement of the VCL units Controls and StdCtrls, members 016's checklist frame and company description frame call:
// focus and hints of the Mv controls' bases, the combo box's items with objects, the label's OnClick and Align, the
// frame's help keyword.
using System;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TWinControl
	{
		private string FHint = "";
		private bool FShowHint;
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public void SetFocus() { Focus(); }
	}

	public partial class TCustomMemo
	{
		private string FHint = "";
		private bool FShowHint;
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public void SetFocus() { Focus(); }
	}

	public partial class TCustomLabel
	{
		private string FHint = "";
		private bool FShowHint;
		public new TNotifyEvent OnClick;
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint || FHint != ""); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public TAlign Align { get { return VclColors.FromDock(Dock); } set { Dock = VclColors.ToDock(value); } }
		protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (OnClick != null) OnClick(this); }
	}

	public partial class TCustomComboBox
	{
		private TComboBoxStrings FItems;
		/// <summary>The items as a TStrings (each may carry an object).</summary>
		public new TStrings Items { get { return FItems ?? (FItems = new TComboBoxStrings(this)); } }
		public int ItemIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public void Destroy() { Dispose(); }
	}

	public partial class TComboBoxStrings
	{
		/// <summary>An item with an object: shown by its text.</summary>
		private sealed class TItem
		{
			public readonly string Text; public readonly object Obj;
			public TItem(string AText, object AObj) { Text = AText; Obj = AObj; }
			public override string ToString() { return Text; }
		}
		public override object GetObject(int Index) { TItem I = FComboBox.Items[Index] as TItem; return I == null ? null : I.Obj; }
		public override void PutObject(int Index, object AObject) { FComboBox.Items[Index] = new TItem(Convert.ToString(FComboBox.Items[Index]), AObject); }
	}

	public partial class TFrame
	{
		/// <summary>The help topic (keyword) of the frame.</summary>
		public string HelpKeyword { get; set; }
	}
}
