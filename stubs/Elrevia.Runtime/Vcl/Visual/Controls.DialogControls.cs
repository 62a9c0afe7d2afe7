// Replacement of the VCL units Controls, Forms, StdCtrls, ExtCtrls, Buttons, ComCtrls, ActnList, ImgList, Outline and
// Graphics: the pieces the dialogs of 004, 007 and 009 use (over System.Windows.Forms), until "vcl" has them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public enum TModalResult { mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7, mrOK = mrOk }
	public enum TCursor : short { crDefault = 0, crArrow = -2, crHourGlass = -11, crHourglass = crHourGlass }
	[Flags] public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
	public enum TCloseAction { caNone, caHide, caFree, caMinimize }
	[Flags] public enum TFontStyles { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
	public enum TViewStyle { vsIcon, vsSmallIcon, vsList, vsReport }
	/// <summary>A colour: $00BBGGRR, or a system colour ($FF0000nn, nn the system colour index).</summary>
	public enum TColor : int { clBlack = 0, clRed = 0x0000FF, clGray = 0x808080, clWhite = 0xFFFFFF, clWindowText = unchecked((int)0xFF000008), clWindow = unchecked((int)0xFF000005) }

	public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
	public delegate void TKeyPressEvent(object Sender, ref char Key);
	public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);

	public struct TConstraintSize
	{
		public int Value;
		public static explicit operator TConstraintSize(int V) { return new TConstraintSize { Value = V }; }
		public static implicit operator int(TConstraintSize V) { return V.Value; }
	}

	internal static class VclConversions
	{
		internal static AnchorStyles ToAnchorStyles(TAnchors A)
		{
			return ((A & TAnchors.akLeft) != 0 ? AnchorStyles.Left : 0) | ((A & TAnchors.akTop) != 0 ? AnchorStyles.Top : 0)
				| ((A & TAnchors.akRight) != 0 ? AnchorStyles.Right : 0) | ((A & TAnchors.akBottom) != 0 ? AnchorStyles.Bottom : 0);
		}

		internal static TAnchors FromAnchorStyles(AnchorStyles A)
		{
			return ((A & AnchorStyles.Left) != 0 ? TAnchors.akLeft : 0) | ((A & AnchorStyles.Top) != 0 ? TAnchors.akTop : 0)
				| ((A & AnchorStyles.Right) != 0 ? TAnchors.akRight : 0) | ((A & AnchorStyles.Bottom) != 0 ? TAnchors.akBottom : 0);
		}

		internal static Color ToColor(TColor C)
		{
			int V = (int)C;
			if ((V & unchecked((int)0xFF000000)) == unchecked((int)0xFF000000))
				return (V & 0xFF) == 5 ? SystemColors.Window : SystemColors.WindowText;
			return Color.FromArgb(V & 0xFF, (V >> 8) & 0xFF, (V >> 16) & 0xFF);
		}
	}

	public static partial class TControlHelper
	{
		/// <summary>The VCL's SetFocus: gives the control the input focus.</summary>
		public static void SetFocus(this Control AControl) { AControl.Focus(); }
	}

	/// <summary>The size limits of a form.</summary>
	public partial class TSizeConstraints
	{
		private readonly Form FForm;
		public TSizeConstraints(Form AForm) { FForm = AForm; }
		public TConstraintSize MinWidth
		{
			get { return (TConstraintSize)FForm.MinimumSize.Width; }
			set { FForm.MinimumSize = new Size(value, FForm.MinimumSize.Height); }
		}
	}

	public partial class TCustomForm
	{
		public TCloseEvent OnClose;
		public TNotifyEvent OnDestroy;
		private TSizeConstraints FConstraints;

		public string Caption { get { return Text; } set { Text = value; } }
		public TSizeConstraints Constraints { get { return FConstraints ?? (FConstraints = new TSizeConstraints(this)); } }
		public TModalResult ModalResult { get { return (TModalResult)DialogResult; } set { DialogResult = (DialogResult)value; } }

		/// <summary>Shows the form modally; the result is the modal result (Controls.mrOk...).</summary>
		public int ShowModal() { return (int)ShowDialog(); }

		public void SelectNext(Control CurControl, bool GoForward, bool CheckTabStop)
		{
			SelectNextControl(CurControl, GoForward, CheckTabStop, true, true);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (OnClose != null)
			{
				TCloseAction Action = TCloseAction.caHide;
				OnClose(this, ref Action);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && OnDestroy != null)
			{
				TNotifyEvent Handler = OnDestroy;
				OnDestroy = null;
				Handler(this);
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The screen: its cursor.</summary>
	public partial class TScreen
	{
		private TCursor FCursor = TCursor.crDefault;
		public TCursor Cursor
		{
			get { return FCursor; }
			set
			{
				FCursor = value;
				Application.UseWaitCursor = value == TCursor.crHourGlass;
				System.Windows.Forms.Cursor.Current = value == TCursor.crHourGlass ? Cursors.WaitCursor : Cursors.Default;
			}
		}
	}

	/// <summary>A VCL font over the control's own font and colour.</summary>
	public partial class TFont
	{
		private readonly Control FControl;
		public TFont(Control AControl) { FControl = AControl; }
		public TColor Color { set { FControl.ForeColor = VclConversions.ToColor(value); } }
		public TFontStyles Style
		{
			get
			{
				FontStyle S = FControl.Font.Style;
				return ((S & FontStyle.Bold) != 0 ? TFontStyles.fsBold : 0) | ((S & FontStyle.Italic) != 0 ? TFontStyles.fsItalic : 0)
					| ((S & FontStyle.Underline) != 0 ? TFontStyles.fsUnderline : 0) | ((S & FontStyle.Strikeout) != 0 ? TFontStyles.fsStrikeOut : 0);
			}
			set
			{
				FontStyle S = ((value & TFontStyles.fsBold) != 0 ? FontStyle.Bold : 0) | ((value & TFontStyles.fsItalic) != 0 ? FontStyle.Italic : 0)
					| ((value & TFontStyles.fsUnderline) != 0 ? FontStyle.Underline : 0) | ((value & TFontStyles.fsStrikeOut) != 0 ? FontStyle.Strikeout : 0);
				FControl.Font = new Font(FControl.Font, S);
			}
		}
	}

	public partial class TButton
	{
		private TAction FAction;
		public TModalResult ModalResult { get { return (TModalResult)DialogResult; } set { DialogResult = (DialogResult)value; } }
		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }

		/// <summary>The action the button shows (caption, enabled, visible) and executes when clicked.</summary>
		public TAction Action
		{
			get { return FAction; }
			set
			{
				FAction = value;
				if (value != null)
				{
					value.Link(this);
					OnClick = Sender => FAction.Execute();
				}
			}
		}
	}

	public partial class TLabel : Label
	{
		public TLabel(Component AOwner) { }
		public string Caption { get { return Text; } set { Text = value; } }
		public bool WordWrap { get { return !AutoSize; } set { AutoSize = !value; } }
		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }
	}

	public partial class TCustomEdit
	{
		public TNotifyEvent OnChange;
		public TNotifyEvent OnClick;
		public TNotifyEvent OnEnter;
		public TNotifyEvent OnExit;
		public TKeyPressEvent OnKeyPress;
		private TFont FFont;

		public new TFont Font { get { return FFont ?? (FFont = new TFont(this)); } }

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (OnChange != null) OnChange(this); }
		protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (OnExit != null) OnExit(this); }

		// The WinForms methods OnClick, OnEnter and OnKeyPress bear the names of the VCL events: their events are used.
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Click += (s, e) => { if (OnClick != null) OnClick(this); };
			Enter += (s, e) => { if (OnEnter != null) OnEnter(this); };
			KeyPress += (s, e) =>
			{
				if (OnKeyPress == null)
					return;
				char Key = e.KeyChar;
				OnKeyPress(this, ref Key);
				if (Key == (char)0)
					e.Handled = true;
				else
					e.KeyChar = Key;
			};
		}
	}

	public partial class TEdit : TCustomEdit
	{
		public TEdit(Component AOwner) : base(AOwner) { }
	}

	public partial class TCheckBox : CheckBox
	{
		public TNotifyEvent OnClick;
		public TCheckBox(Component AOwner) { }
		public string Caption { get { return Text; } set { Text = value; } }
		/// <summary>As in the VCL, OnClick also follows a change of Checked by code.</summary>
		protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); if (OnClick != null) OnClick(this); }
	}

	public partial class TRadioButton : RadioButton
	{
		public TNotifyEvent OnClick;
		public TRadioButton(Component AOwner) { }
		public string Caption { get { return Text; } set { Text = value; } }
		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }
		protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); if (Checked && OnClick != null) OnClick(this); }
	}

	/// <summary>The items of a combo box as a TStrings.</summary>
	public partial class TComboBoxStrings : TStrings
	{
		private readonly ComboBox FComboBox;
		public TComboBoxStrings(ComboBox AComboBox) { FComboBox = AComboBox; }
		public override string Get(int Index) { return System.Convert.ToString(FComboBox.Items[Index]); }
		public override int GetCount() { return FComboBox.Items.Count; }
		public override void Clear() { FComboBox.Items.Clear(); }
		public override void Delete(int Index) { FComboBox.Items.RemoveAt(Index); }
		public override void Insert(int Index, string S) { FComboBox.Items.Insert(Index, S ?? ""); } // a nil string is empty
	}

	public partial class TComboBox : ComboBox
	{
		public TNotifyEvent OnChange;
		public new readonly TStrings Items;
		public TComboBox(Component AOwner) { Items = new TComboBoxStrings(this); }
		public int ItemIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		/// <summary>As in the VCL, OnChange follows the user's choice only.</summary>
		protected override void OnSelectionChangeCommitted(EventArgs e) { base.OnSelectionChangeCommitted(e); if (OnChange != null) OnChange(this); }
	}

	public partial class TGroupBox : GroupBox
	{
		public TGroupBox(Component AOwner) { }
		public string Caption { get { return Text; } set { Text = value; } }
	}

	public partial class TPanel : Panel
	{
		public TPanel(Component AOwner) { }
		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }
	}

	/// <summary>A bevel: a sunken line.</summary>
	public partial class TBevel : Label
	{
		public TBevel(Component AOwner) { BorderStyle = BorderStyle.Fixed3D; AutoSize = false; }
		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }
	}

	/// <summary>A shape: a filled rectangle in its BackColor.</summary>
	public partial class TShape : Panel
	{
		public TShape(Component AOwner) { }
	}

	public partial class TSpeedButton
	{
		public TNotifyEvent OnClick;
		public string Caption { get { return Text; } set { Text = value; } }
		protected override void OnCreateControl() { base.OnCreateControl(); Click += (s, e) => { if (OnClick != null) OnClick(this); }; }
	}

	public partial class TStatusBar : StatusBar
	{
		public TStatusBar(Component AOwner) { }
	}

	/// <summary>A group of radio buttons, one per line of Items, in Columns columns.</summary>
	public partial class TRadioGroup : GroupBox
	{
		public TNotifyEvent OnClick;
		public readonly TStringList Items = new TStringList();
		private int FColumns = 1;
		// As in the VCL, the group owns its buttons: they are its components (TRadioButton), in item order.
		private readonly List<TRadioButton> FButtons = new List<TRadioButton>();

		public TRadioGroup(Component AOwner) { Items.OnChange = Sender => Rebuild(); }

		public string Caption { get { return Text; } set { Text = value; } }
		public int Columns { get { return FColumns; } set { FColumns = Math.Max(1, value); Rebuild(); } }

		public int ItemIndex
		{
			get { return FButtons.FindIndex(B => B.Checked); }
			set { for (int I = 0; I < FButtons.Count; I++) FButtons[I].Checked = I == value; }
		}

		private void Rebuild()
		{
			foreach (TRadioButton B in FButtons) { Controls.Remove(B); B.Dispose(); }
			FButtons.Clear();
			int Count = Items.Count, Rows = (Count + FColumns - 1) / Math.Max(FColumns, 1), Width = (ClientSize.Width - 16) / FColumns;
			for (int I = 0; I < Count; I++)
			{
				TRadioButton B = new TRadioButton(this) { Text = Items.get_Strings(I), Left = 8 + (I / Math.Max(Rows, 1)) * Width, Top = 16 + (I % Math.Max(Rows, 1)) * 20, Width = Width };
				TComponentHelper.Create(B, this);
				B.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked && OnClick != null) OnClick(this); };
				FButtons.Add(B);
				Controls.Add(B);
			}
		}
	}

	/// <summary>An item of a list view; SubItems are the columns after the caption.</summary>
	public partial class TListItem : ListViewItem
	{
		public object Data;
		public readonly TStrings SubItems;
		public TListItem() { SubItems = new TListSubItems(this); }
		public string Caption { get { return Text; } set { Text = value; } }
		public void MakeVisible(bool PartialOK) { EnsureVisible(); }
	}

	public partial class TListSubItems : TStrings
	{
		private readonly ListViewItem FItem;
		public TListSubItems(ListViewItem AItem) { FItem = AItem; }
		// The WinForms sub item 0 is the item's own text.
		public override string Get(int Index) { return FItem.SubItems[Index + 1].Text; }
		public override int GetCount() { return FItem.SubItems.Count - 1; }
		public override void Clear() { while (GetCount() > 0) Delete(0); }
		public override void Delete(int Index) { FItem.SubItems.RemoveAt(Index + 1); }
		public override void Insert(int Index, string S) { FItem.SubItems.Insert(Index + 1, new ListViewItem.ListViewSubItem(FItem, S)); }
	}

	public partial class TListItems
	{
		private readonly ListView FListView;
		public TListItems(ListView AListView) { FListView = AListView; }
		public TListItem Add() { TListItem Item = new TListItem(); FListView.Items.Add(Item); return Item; }
		/// <summary>The rows; setting the count makes the list virtual (its rows come from the list view's OnData).</summary>
		public int Count
		{
			get { return FListView.VirtualMode ? FListView.VirtualListSize : FListView.Items.Count; }
			set { FListView.VirtualListSize = value; FListView.VirtualMode = true; }
		}
		public TListItem this[int Index] { get { return (TListItem)FListView.Items[Index]; } }
		public void Clear() { FListView.Items.Clear(); }
	}

	public partial class TListColumn : ColumnHeader
	{
		public new int Tag;
		public int MaxWidth;
		public string Caption { get { return Text; } set { Text = value; } }
	}

	public partial class TListColumns
	{
		private readonly ListView FListView;
		public TListColumns(ListView AListView) { FListView = AListView; }
		public TListColumn Add() { TListColumn Column = new TListColumn(); FListView.Columns.Add(Column); return Column; }
		public int Count { get { return FListView.Columns.Count; } }
	}

	public partial class TListView : ListView
	{
		public TNotifyEvent OnDblClick;
		public TLVSelectItemEvent OnSelectItem;
		public new readonly TListItems Items;
		public new readonly TListColumns Columns;

		public TListView(Component AOwner)
		{
			Items = new TListItems(this);
			Columns = new TListColumns(this);
			HideSelection = false;
		}

		public TAnchors Anchors { get { return VclConversions.FromAnchorStyles(base.Anchor); } set { base.Anchor = VclConversions.ToAnchorStyles(value); } }
		public TViewStyle ViewStyle { set { View = value == TViewStyle.vsReport ? View.Details : value == TViewStyle.vsList ? View.List : value == TViewStyle.vsSmallIcon ? View.SmallIcon : View.LargeIcon; } }
		public bool RowSelect { get { return FullRowSelect; } set { FullRowSelect = value; } }
		public bool ReadOnly { get { return !LabelEdit; } set { LabelEdit = !value; } }
		public int SelCount { get { return SelectedIndices.Count; } }
		public TListItem Selected { get { return SelectedIndices.Count > 0 ? (TListItem)base.Items[SelectedIndices[0]] : null; } }
		public TListItem ItemFocused { get { return (TListItem)FocusedItem; } set { FocusedItem = value; } }
		public TListColumn get_Column(int Index) { return (TListColumn)base.Columns[Index]; }

		public int ItemIndex
		{
			get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
			set { SelectedIndices.Clear(); if (value >= 0 && value < base.Items.Count) SelectedIndices.Add(value); }
		}

		/// <summary>Removes the items (the VCL's Clear keeps the columns).</summary>
		public new void Clear() { base.Items.Clear(); }

		protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (OnDblClick != null) OnDblClick(this); }

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			base.OnItemSelectionChanged(e);
			if (OnSelectItem != null)
				OnSelectItem(this, (TListItem)e.Item, e.IsSelected);
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			base.OnColumnWidthChanging(e);
			TListColumn Column = base.Columns[e.ColumnIndex] as TListColumn;
			if (Column != null && Column.MaxWidth > 0 && e.NewWidth > Column.MaxWidth)
			{
				e.NewWidth = Column.MaxWidth;
				e.Cancel = true;
			}
		}
	}

	/// <summary>An outline: a tree whose items are numbered from 1 in the order they are shown.</summary>
	public partial class TOutline : TreeView
	{
		public TNotifyEvent OnDblClick;
		public TOutline(Component AOwner) { }

		private static void Collect(TreeNodeCollection ANodes, List<TreeNode> AList)
		{
			foreach (TreeNode Node in ANodes) { AList.Add(Node); Collect(Node.Nodes, AList); }
		}

		private List<TreeNode> All() { var List = new List<TreeNode>(); Collect(Nodes, List); return List; }

		public TreeNode get_Items(int Index) { return All()[Index - 1]; }
		public int SelectedItem { get { return SelectedNode == null ? 0 : All().IndexOf(SelectedNode) + 1; } }
		public void Clear() { Nodes.Clear(); }
		protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (OnDblClick != null) OnDblClick(this); }
	}

	/// <summary>An action: a command with caption, enabled and visible state shared by the controls linked to it.</summary>
	public partial class TAction : TBasicAction
	{
		public TNotifyEvent OnExecute;
		public TNotifyEvent OnUpdate;
		private readonly List<Control> FLinks = new List<Control>();
		private string FCaption = "";
		private bool FEnabled = true, FVisible = true;
		private TActionList FActionList;

		public TAction(Component AOwner) : base(AOwner) { }

		public TActionList ActionList
		{
			get { return FActionList; }
			set { FActionList = value; if (value != null) value.Add(this); }
		}

		public string Caption { get { return FCaption; } set { FCaption = value; foreach (Control C in FLinks) C.Text = value; } }
		public bool Enabled { get { return FEnabled; } set { FEnabled = value; foreach (Control C in FLinks) C.Enabled = value; } }
		public bool Visible { get { return FVisible; } set { FVisible = value; foreach (Control C in FLinks) C.Visible = value; } }

		internal void Link(Control AControl)
		{
			FLinks.Add(AControl);
			AControl.Text = FCaption;
			AControl.Enabled = FEnabled;
			AControl.Visible = FVisible;
		}

		public virtual bool Execute()
		{
			Update();
			if (!FEnabled)
				return false;
			// As in the VCL, the action list's OnExecute may handle the action before its own OnExecute.
			bool Handled = false;
			if (FActionList != null && FActionList.OnExecute != null)
				FActionList.OnExecute(this, ref Handled);
			if (Handled)
				return true;
			if (OnExecute == null)
				return false;
			OnExecute(this);
			return true;
		}

		/// <summary>Lets OnUpdate set the state (the action list's OnUpdate first), as the VCL does when the application is idle; true when one of them handled it.</summary>
		public virtual bool Update()
		{
			bool Handled = false;
			if (FActionList != null && FActionList.OnUpdate != null)
				FActionList.OnUpdate(this, ref Handled);
			if (!Handled && OnUpdate != null)
				OnUpdate(this);
			return Handled || OnUpdate != null;
		}
	}

	/// <summary>The actions of a form; their OnUpdate runs whenever the application is idle.</summary>
	public partial class TActionList : Component
	{
		private readonly List<TAction> FActions = new List<TAction>();

		public TActionList(Component AOwner)
		{
			Application.Idle += Idle;
			Form F = AOwner as Form;
			if (F != null)
				F.Disposed += (s, e) => Application.Idle -= Idle;
		}

		internal void Add(TAction AAction) { FActions.Add(AAction); }

		private void Idle(object Sender, EventArgs e)
		{
			foreach (TAction A in FActions)
				A.Update();
		}
	}

	public partial class TIcon
	{
		public Icon Icon;
		public void Free() { }
	}

	/// <summary>A list of icons of one size.</summary>
	public partial class TImageList : Component
	{
		private readonly List<Icon> FIcons = new List<Icon>();
		public int Width = 16, Height = 16;
		public TImageList(Component AOwner) { }
		public void AddIcon(Icon AIcon) { FIcons.Add(new Icon(AIcon, Width, Height)); }
		public void GetIcon(int Index, TIcon AIcon) { AIcon.Icon = FIcons[Index]; }
	}

	public partial class TPicture
	{
		/// <summary>Takes the picture of an icon (a TIcon) or a bitmap.</summary>
		public void Assign(object Source)
		{
			TIcon I = Source as TIcon;
			if (I != null)
			{
				if (I.Icon != null)
					Bitmap.LoadFromBitmap(I.Icon.ToBitmap());
			}
			else
				Bitmap = (TBitmap)Source;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Controls
	{
		public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7;
		public const Elrevia.Vcl.TCursor crDefault = Elrevia.Vcl.TCursor.crDefault, crHourGlass = Elrevia.Vcl.TCursor.crHourGlass;
	}

	public sealed partial class Forms
	{
		public static readonly Elrevia.Vcl.TScreen Screen = new Elrevia.Vcl.TScreen();
	}

	public sealed partial class Graphics
	{
		public const Elrevia.Vcl.TColor clGray = Elrevia.Vcl.TColor.clGray, clWindowText = Elrevia.Vcl.TColor.clWindowText, clBlack = Elrevia.Vcl.TColor.clBlack, clWhite = Elrevia.Vcl.TColor.clWhite;
	}
}
