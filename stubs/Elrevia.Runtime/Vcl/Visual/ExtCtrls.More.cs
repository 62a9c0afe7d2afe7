// Replacement of the VCL units ExtCtrls, ComCtrls, Tabs, AppEvnts and ExtDlgs, the pieces 016's frames declare: the grid
// panel (rows sized in percent, controls in cells), the notebook (one page shown), tab control and tab set, the header
// control with its sections, application events (OnIdle) and the picture save dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{

	/// <summary>A row of a grid panel: its Value is a percent (or pixels for absolute rows).</summary>
	public partial class TRowItem
	{
		private readonly TableLayoutPanel FPanel;
		private readonly int FIndex;
		internal TRowItem(TableLayoutPanel APanel, int AIndex) { FPanel = APanel; FIndex = AIndex; }
		public double Value
		{
			get { return FPanel.RowStyles[FIndex].Height; }
			set { FPanel.RowStyles[FIndex].Height = (float)value; }
		}
	}

	public partial class TRowCollection
	{
		private readonly TableLayoutPanel FPanel;
		internal TRowCollection(TableLayoutPanel APanel) { FPanel = APanel; }
		public int Count { get { return FPanel.RowStyles.Count; } }
		public TRowItem get_Items(int Index) { return new TRowItem(FPanel, Index); }
	}

	/// <summary>A control in a cell of a grid panel.</summary>
	public partial class TControlItem
	{
		private readonly TableLayoutPanel FPanel;
		public readonly Control Control;
		internal TControlItem(TableLayoutPanel APanel, Control AControl) { FPanel = APanel; Control = AControl; }
		public int Row { get { return FPanel.GetRow(Control); } set { FPanel.SetRow(Control, value); } }
		public int Column { get { return FPanel.GetColumn(Control); } set { FPanel.SetColumn(Control, value); } }
	}

	public partial class TControlCollection
	{
		private readonly TableLayoutPanel FPanel;
		internal TControlCollection(TableLayoutPanel APanel) { FPanel = APanel; }
		public int Count { get { return FPanel.Controls.Count; } }
		public TControlItem get_Items(int Index) { return new TControlItem(FPanel, FPanel.Controls[Index]); }
		public void AddControl(Control AControl, int AColumn, int ARow) { FPanel.Controls.Add(AControl, AColumn, ARow); }
	}

	public partial class TGridPanel : TableLayoutPanel
	{
		public readonly TRowCollection RowCollection;
		public readonly TControlCollection ControlCollection;
		public TGridPanel(Component AOwner) { RowCollection = new TRowCollection(this); ControlCollection = new TControlCollection(this); }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
	}

	/// <summary>A notebook: a stack of pages of which the one at PageIndex shows.</summary>
	public partial class TNotebook : Panel
	{
		public TNotebook(Component AOwner) { }
		public int PageIndex
		{
			get { for (int I = 0; I < Controls.Count; I++) if (Controls[I].Visible) return I; return -1; }
			set { for (int I = 0; I < Controls.Count; I++) Controls[I].Visible = I == value; }
		}
	}

	public partial class TTabControl : TabControl
	{
		public TNotifyEvent OnChange;
		public TTabControl(Component AOwner) { }
		public int TabIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (OnChange != null) OnChange(this); }
	}

	/// <summary>A row of tabs without pages.</summary>
	public partial class TTabSet : TabControl
	{
		public TNotifyEvent OnClick;
		public TTabSet(Component AOwner) { Height = 24; }
		public int TabIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (OnClick != null) OnClick(this); }
	}

	public partial class THeaderSection
	{
		internal ColumnHeader FColumn;
		public int MaxWidth;
		public string Text { get { return FColumn.Text; } set { FColumn.Text = value; } }
		public int Width { get { return FColumn.Width; } set { FColumn.Width = MaxWidth > 0 ? Math.Min(value, MaxWidth) : value; } }
	}

	public partial class THeaderSections
	{
		private readonly List<THeaderSection> FItems = new List<THeaderSection>();
		private readonly ListView FList;
		internal THeaderSections(ListView AList) { FList = AList; }
		public int Count { get { return FItems.Count; } }
		public THeaderSection get_Items(int Index) { return FItems[Index]; }
		public THeaderSection Add()
		{
			THeaderSection S = new THeaderSection { FColumn = FList.Columns.Add("") };
			FItems.Add(S);
			return S;
		}
	}

	/// <summary>A header control: a row of column titles (the header of a details list without items).</summary>
	public partial class THeaderControl : ListView
	{
		public readonly THeaderSections Sections;
		public THeaderControl(Component AOwner) { View = View.Details; Height = 22; Scrollable = false; Sections = new THeaderSections(this); }
	}

	/// <summary>The application's events: OnIdle runs whenever the message loop is idle, until Done is left false.</summary>
	public partial class TApplicationEvents : Component
	{
		public TIdleEvent OnIdle;
		public TApplicationEvents(Component AOwner) { Application.Idle += Idle; }
		private void Idle(object Sender, EventArgs e) { if (OnIdle != null) { bool Done = true; OnIdle(this, ref Done); } }
		public void Free() { Application.Idle -= Idle; Dispose(); }
	}

	public partial class TSavePictureDialog : TSaveDialog
	{
		public TSavePictureDialog(Component AOwner) : base(AOwner) { Filter = "Bitmaps (*.bmp)|*.bmp|PNG (*.png)|*.png|All files|*.*"; }
	}
}

namespace Elrevia.Vcl
{
	public enum TUpDownDirection { updNone, updUp, updDown }

	/// <summary>What a hint about to show says and where (Forms.THintInfo).</summary>
	public partial struct THintInfo
	{
		public Control HintControl;
		public TPoint CursorPos;
		public string HintStr;
	}

	/// <summary>A paint box: a surface its OnPaint draws on through Canvas.</summary>
	public partial class TPaintBox : Control
	{
		public new TNotifyEvent OnPaint;
		private TControlCanvas FCanvas;
		public TPaintBox(Component AOwner) { DoubleBuffered = true; Paint += PaintCanvas; }
		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TControlCanvas { Control = this }); } }

		private void PaintCanvas(object Sender, PaintEventArgs e)
		{
			if (OnPaint == null) return;
			TCanvas Cv = Canvas;
			Cv.FGraphics = e.Graphics;
			try { OnPaint(this); } finally { Cv.FGraphics = null; }
		}
	}
}
