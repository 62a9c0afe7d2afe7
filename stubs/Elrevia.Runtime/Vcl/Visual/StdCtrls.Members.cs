// Replacement of the VCL units StdCtrls, ExtCtrls, Forms, Buttons, ImgList and ActnList, the members 016's dialogs and
// frames call on the standard controls: colours, hints, bounds, child controls, list box item geometry, scroll bars,
// image list drawing and the action list's actions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	internal static partial class VclHints
	{
		private static readonly ToolTip FTip = new ToolTip();
		internal static void Set(Control C, string Hint, bool Show) { FTip.SetToolTip(C, Show ? Hint : null); }
	}

	public partial class TPanel
	{
		private string FHint = "";
		private bool FShowHint;
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public bool ParentBackground { get; set; }
		public string Caption { get { return Text; } set { Text = value; } }
		public TAlign Align { get { return VclColors.FromDock(Dock); } set { Dock = VclColors.ToDock(value); } }
		public TRect BoundsRect { get { return new TRect(Left, Top, Right, Bottom); } set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); } }
		public int ControlCount { get { return Controls.Count; } }
		public Control get_Controls(int Index) { return Controls[Index]; }
		public void RemoveControl(Control AControl) { Controls.Remove(AControl); }
		public new bool DoubleBuffered { get { return base.DoubleBuffered; } set { base.DoubleBuffered = value; } }
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
	}

	public partial class TLabel
	{
		private string FHint = "";
		private bool FShowHint;
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
	}

	public partial class TButton
	{
		private string FHint = "";
		private bool FShowHint;
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
		/// <summary>The default button: Enter on the form clicks it.</summary>
		public bool Default { get; set; }
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			Form F = FindForm();
			if (Default && F != null) F.AcceptButton = this;
		}
		public TPoint ClientToScreen(TPoint P) { Point S = PointToScreen(new Point(P.X, P.Y)); return new TPoint(S.X, S.Y); }
	}

	public partial class TCheckBox
	{
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
	}

	public partial class TRadioButton
	{
		public new int Tag { get { return base.Tag is int ? (int)base.Tag : 0; } set { base.Tag = value; } }
	}

	public partial class TMemo
	{
		/// <summary>The VCL's Focused(): whether the memo has the input focus.</summary>
		public new bool Focused() { return base.Focused; }
	}

	public partial class TListBox
	{
		private string FHint = "";
		private bool FShowHint;
		private TCanvas FCanvas;
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TControlCanvas { Control = this }); } }
		public string Hint { get { return FHint; } set { FHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public bool ShowHint { get { return FShowHint; } set { FShowHint = value; VclHints.Set(this, FHint, FShowHint); } }
		public TRect ItemRect(int Index) { Rectangle R = GetItemRectangle(Index); return new TRect(R.Left, R.Top, R.Right, R.Bottom); }
		/// <summary>The item at the point; -1 (or the count when Existing is false) below the last item.</summary>
		public int ItemAtPos(TPoint Pos, bool Existing)
		{
			int I = IndexFromPoint(Pos.X, Pos.Y);
			return I != NoMatches ? I : Existing ? -1 : base.Items.Count;
		}
		public void SelectAll() { for (int I = 0; I < base.Items.Count; I++) SetSelected(I, true); }
		public TPoint ClientToScreen(TPoint P) { Point S = PointToScreen(new Point(P.X, P.Y)); return new TPoint(S.X, S.Y); }
	}

	public partial class TCheckListBox
	{
		private TCanvas FCanvas;
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TControlCanvas { Control = this }); } }
	}

	public partial class TComboBox
	{
		private TCanvas FCanvas;
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TControlCanvas { Control = this }); } }
		public int DropDownCount { get { return MaxDropDownItems; } set { MaxDropDownItems = Math.Max(1, value); } }
		public void AddItem(string Item, object AObject) { Items.AddObject(Item, AObject); }
	}

	/// <summary>A scroll bar of a scrolling control: Position and Range in pixels.</summary>
	public partial class TControlScrollBar
	{
		private readonly ScrollableControl FControl;
		internal TControlScrollBar(ScrollableControl AControl) { FControl = AControl; }
		public int Position
		{
			get { return FControl.VerticalScroll.Value; }
			set { FControl.AutoScrollPosition = new Point(-FControl.AutoScrollPosition.X, value); }
		}
		public int Range
		{
			get { return FControl.AutoScrollMinSize.Height; }
			set { FControl.AutoScrollMinSize = new Size(FControl.AutoScrollMinSize.Width, value); }
		}
	}

	public partial class TScrollBox
	{
		private TControlScrollBar FVertScrollBar;
		public TControlScrollBar VertScrollBar { get { return FVertScrollBar ?? (FVertScrollBar = new TControlScrollBar(this)); } }
	}

	public partial class TImageList
	{
		/// <summary>Draws image Index at X, Y on the canvas (greyed when not Enabled).</summary>
		public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled)
		{
			if (Index < 0 || Index >= FIcons.Count) return;
			TBitmap B = new TBitmap();
			using (Bitmap Bm = FIcons[Index].ToBitmap())
			{
				if (Enabled) B.LoadFromBitmap(Bm);
				else using (Bitmap G = new Bitmap(Bm.Width, Bm.Height))
				{
					using (Graphics Gr = Graphics.FromImage(G)) ControlPaint.DrawImageDisabled(Gr, Bm, 0, 0, Color.Transparent);
					B.LoadFromBitmap(G);
				}
			}
			Canvas.Draw(X, Y, B);
			B.Free();
		}
	}

	public partial class TAction
	{
		public string Category = "";
	}

	public partial class TActionList
	{
		public int ActionCount { get { return FActions.Count; } }
		public TAction get_Actions(int Index) { return FActions[Index]; }
	}
}
