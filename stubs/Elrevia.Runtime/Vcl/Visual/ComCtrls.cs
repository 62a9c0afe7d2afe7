// Replacement of the VCL unit ComCtrls, the pieces 016 uses: page control and tab sheets, tree view and nodes,
// rich edit, up-down, over the WinForms controls.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public delegate void TTabChangingEvent(object Sender, ref bool AllowChange);

	public partial class TTabSheet : TabPage
	{
		private TPageControl FPageControl;
		private bool FTabVisible = true;
		public TTabSheet(Component AOwner) { }

		/// <summary>The page control the sheet belongs to (setting it adds the sheet).</summary>
		public TPageControl PageControl
		{
			get { return FPageControl; }
			set { FPageControl = value; if (value != null && FTabVisible) value.TabPages.Add(this); }
		}

		public string Caption { get { return Text; } set { Text = value; } }

		/// <summary>A hidden sheet leaves its tab control's pages (WinForms cannot hide a tab).</summary>
		public bool TabVisible
		{
			get { return FTabVisible; }
			set
			{
				if (value == FTabVisible) return;
				FTabVisible = value;
				if (FPageControl == null) return;
				TPageControl P = FPageControl;
				P.ByCode(() => { if (value) P.ShowSheet(this); else P.TabPages.Remove(this); });
			}
		}
	}

	public partial class TPageControl : TabControl
	{
		public TNotifyEvent OnChange;
		public TTabChangingEvent OnChanging;
		private readonly System.Collections.Generic.List<TTabSheet> FSheets = new System.Collections.Generic.List<TTabSheet>();

		public TPageControl(Component AOwner) { }

		private bool FByCode;
		// As in the VCL, OnChanging/OnChange follow the user's choice of a page, not a page set by code.
		public TTabSheet ActivePage { get { return SelectedTab as TTabSheet; } set { if (value != null && TabPages.Contains(value)) ByCode(() => SelectedTab = value); } }
		public int ActivePageIndex { get { return SelectedIndex; } set { ByCode(() => SelectedIndex = value); } }
		internal void ByCode(Action Change) { FByCode = true; try { Change(); } finally { FByCode = false; } }

		internal void ShowSheet(TTabSheet Sheet)
		{
			if (!FSheets.Contains(Sheet)) FSheets.Add(Sheet);
			int Pos = 0;
			foreach (TTabSheet S in FSheets)
			{
				if (S == Sheet) break;
				if (TabPages.Contains(S)) Pos++;
			}
			TabPages.Insert(Pos, Sheet);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			TTabSheet S = e.Control as TTabSheet;
			if (S != null && !FSheets.Contains(S)) FSheets.Add(S);
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			if (OnChanging != null && !FByCode)
			{
				bool Allow = true;
				OnChanging(this, ref Allow);
				e.Cancel = !Allow;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (OnChange != null && !FByCode) OnChange(this); }
	}

	/// <summary>A rich edit: Lines as a TStrings, the selection's text and attributes.</summary>
	public partial class TCustomRichEdit : RichTextBox
	{
		public readonly TStrings Lines;
		public TNotifyEvent OnChange;
		public TCustomRichEdit(Component AOwner) { Lines = new TMemoStrings(this); }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public string SelText { get { return SelectedText; } set { SelectedText = value; } }

		private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

		/// <summary>The text with its formatting as RTF. Mono's RTF writer ends the text with a paragraph mark that
		/// reading gives back as one more line end: it is dropped, so text goes through Rtf unchanged.</summary>
		public new string Rtf
		{
			get { return base.Rtf; }
			set
			{
				base.Rtf = value;
				if (OnMono && TextLength > 0 && Text.EndsWith("\n"))
				{
					Select(TextLength - 1, 1);
					SelectedText = "";
				}
			}
		}
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (OnChange != null) OnChange(this); }
	}

	public partial class TRichEdit : TCustomRichEdit
	{
		public TRichEdit(Component AOwner) : base(AOwner) { }
	}

	/// <summary>An up-down: a number from Min to Max in steps of Increment.</summary>
	public partial class TUpDown : NumericUpDown
	{
		public TNotifyEvent OnClick;
		public TUpDown(Component AOwner) { Minimum = 0; Maximum = 100; }
		public int Position { get { return (int)Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
		public int Min { get { return (int)Minimum; } set { Minimum = value; } }
		public int Max { get { return (int)Maximum; } set { Maximum = value; } }
		protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); if (OnClick != null) OnClick(this); }
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class ComCtrls { }
}
