// Replacement of the VCL units StdCtrls, CheckLst, Buttons and Dialogs, the pieces 016's dialogs use: TMemo (Lines as a
// TStrings over the text box), TCheckListBox, TBitBtn, TOpenDialog, and the owner-draw state of list items.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	[Flags] public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16 }

	/// <summary>The lines of a text box (memo, rich edit) as a TStrings.</summary>
	public partial class TMemoStrings : TStrings
	{
		private readonly TextBoxBase FBox;
		public TMemoStrings(TextBoxBase ABox) { FBox = ABox; }
		private System.Collections.Generic.List<string> All() { return new System.Collections.Generic.List<string>(FBox.Lines); }
		private void Keep(System.Collections.Generic.List<string> L) { FBox.Lines = L.ToArray(); }
		public override string Get(int Index) { return FBox.Lines[Index]; }
		public override int GetCount() { return FBox.Lines.Length; }
		public override void Put(int Index, string S) { var L = All(); L[Index] = S; Keep(L); }
		public override void Clear() { FBox.Clear(); }
		public override void Delete(int Index) { var L = All(); L.RemoveAt(Index); Keep(L); }
		public override void Insert(int Index, string S) { var L = All(); L.Insert(Index, S); Keep(L); }
	}

	public partial class TMemo : TCustomMemo
	{
		public readonly TStrings Lines;
		public TNotifyEvent OnChange;
		public TMemo(Component AOwner) : base(AOwner) { Lines = new TMemoStrings(this); ScrollBars = ScrollBars.Vertical; }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (OnChange != null) OnChange(this); }
	}

	/// <summary>A list box with a check box on each line.</summary>
	public partial class TCheckListBox : CheckedListBox
	{
		public new readonly TStrings Items;
		public new TNotifyEvent OnClick;
		public TNotifyEvent OnClickCheck;
		private readonly System.Collections.Generic.HashSet<int> FDisabled = new System.Collections.Generic.HashSet<int>();

		public TCheckListBox(Component AOwner)
		{
			Items = new TListBoxStrings(this);
			CheckOnClick = true;
			SelectedIndexChanged += (s, e) => { if (OnClick != null) OnClick(this); };
			// As in the VCL, OnClickCheck follows the user's clicks only; the check changes after ItemCheck, so
			// OnClickCheck runs afterwards and sees the new state.
			ItemCheck += (s, e) =>
			{
				if (FByCode) return;
				if (FDisabled.Contains(e.Index)) { e.NewValue = e.CurrentValue; return; }
				if (OnClickCheck != null && IsHandleCreated) BeginInvoke(() => OnClickCheck(this));
			};
		}

		public int Count { get { return base.Items.Count; } }
		public int ItemIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		public bool get_Checked(int Index) { return GetItemChecked(Index); }
		private bool FByCode;
		public void set_Checked(int Index, bool Value) { FByCode = true; try { SetItemChecked(Index, Value); } finally { FByCode = false; } }
		public TCheckBoxState get_State(int Index) { return (TCheckBoxState)(int)GetItemCheckState(Index); }
		public void set_State(int Index, TCheckBoxState Value) { FByCode = true; try { SetItemCheckState(Index, (CheckState)(int)Value); } finally { FByCode = false; } }
		public void set_ItemEnabled(int Index, bool Value) { if (Value) FDisabled.Remove(Index); else FDisabled.Add(Index); }
		public bool get_ItemEnabled(int Index) { return !FDisabled.Contains(Index); }
		public void AddItem(string Item, object AObject) { Items.AddObject(Item, AObject); }
		public new void Clear() { Items.Clear(); FDisabled.Clear(); }
	}

	/// <summary>The VCL's common base of TListBox and TCheckListBox, as code that casts a list box to it uses it (Count,
	/// Clear). Here each list box derives from its WinForms control, so the cast gives this view of the list box.</summary>
	public partial class TCustomListBox
	{
		private readonly ListBox FListBox;
		private TCustomListBox(ListBox AListBox) { FListBox = AListBox; }
		public static explicit operator TCustomListBox(ListBox AListBox) { return AListBox == null ? null : new TCustomListBox(AListBox); }
		public int Count { get { return FListBox.Items.Count; } }
		public void Clear() { TCheckListBox C = FListBox as TCheckListBox; if (C != null) C.Clear(); else FListBox.Items.Clear(); }
	}

	/// <summary>A button with a picture.</summary>
	public partial class TBitBtn : TButton
	{
		public TBitBtn(Component AOwner) : base(AOwner) { }
	}

	public partial class TOpenDialog : Component
	{
		public string FileName = "";
		public string Filter = "";
		public string DefaultExt = "";
		public string Title = "";
		public string InitialDir = "";
		/// <summary>The filter shown first (1-based, as in the VCL).</summary>
		public int FilterIndex = 1;

		public TOpenDialog(Component AOwner) { }

		/// <summary>The WinForms dialog Execute shows (TSaveDialog shows a save dialog).</summary>
		protected virtual FileDialog NewFileDialog() { return new OpenFileDialog(); }

		/// <summary>Shows the dialog; true when the user chose a file, which FileName then holds.</summary>
		public bool Execute()
		{
			using (FileDialog D = NewFileDialog())
			{
				D.FileName = FileName;
				D.Filter = Filter;
				D.DefaultExt = DefaultExt;
				D.Title = Title;
				D.InitialDirectory = InitialDir;
				D.FilterIndex = FilterIndex;
				if (D.ShowDialog() != DialogResult.OK)
					return false;
				FileName = D.FileName;
				return true;
			}
		}
	}
}
