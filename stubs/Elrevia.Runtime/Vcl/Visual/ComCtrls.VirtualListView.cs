// VCL pieces the text import form (016 TNoTextImportForm) calls: a virtual list view (Items.Count sets the row count
// (TListItems), OnData fills a row when it is shown), its columns by index with their alignment, its hint and screen position,
// the control style flag it sets, and the header rectangle it opens its column menu under (no header window here).
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public delegate void TLVOwnerDataEvent(object Sender, TListItem Item);

	[System.Flags]
	public enum TControlStyle { csNone = 0, csNeedsBorderPaint = 1 }

	public partial class TListColumns
	{
		public TListColumn this[int Index] { get { return (TListColumn)FListView.Columns[Index]; } }
		public void BeginUpdate() { FListView.BeginUpdate(); }
		public void EndUpdate() { FListView.EndUpdate(); }
	}

	public partial class TListColumn
	{
		public new TAlignment Alignment
		{
			get { return TextAlign == HorizontalAlignment.Right ? TAlignment.taRightJustify : TextAlign == HorizontalAlignment.Center ? TAlignment.taCenter : TAlignment.taLeftJustify; }
			set { TextAlign = value == TAlignment.taRightJustify ? HorizontalAlignment.Right : value == TAlignment.taCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
		}
	}

	public partial class TListView
	{
		public TLVOwnerDataEvent OnData;
		public string Hint { get { return VclHintText; } set { VclHintText = value; VclHints.Set(this, value, true); } }
		string VclHintText = "";
		public TPoint ClientToScreen(TPoint P) { System.Drawing.Point S = PointToScreen(new System.Drawing.Point(P.X, P.Y)); return new TPoint(S.X, S.Y); }

		protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
		{
			base.OnRetrieveVirtualItem(e);
			TListItem Item = new TListItem { FVirtualIndex = e.ItemIndex };
			e.Item = Item;
			OnData?.Invoke(this, Item);
			while (Item.SubItems.Count < Columns.Count - 1) Item.SubItems.Add("");
		}
	}

	public partial class TListItem
	{
		/// <summary>The item's row (in a virtual list, the row it was made for).</summary>
		public new int Index { get { return FVirtualIndex >= 0 ? FVirtualIndex : base.Index; } }
		internal int FVirtualIndex = -1;
	}

	public partial class TPanel
	{
		public TControlStyle ControlStyle;
	}

	public partial class TEdit
	{
		public void SetFocus() { Focus(); }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		/// <summary>The screen rectangle of the window (empty for a window that is not a control here).</summary>
		public static bool GetWindowRect(System.IntPtr Handle, out Elrevia.Vcl.TRect R)
		{
			Control C = Handle == System.IntPtr.Zero ? null : Control.FromHandle(Handle);
			System.Drawing.Rectangle B = C == null ? System.Drawing.Rectangle.Empty : C.RectangleToScreen(C.ClientRectangle);
			R = new Elrevia.Vcl.TRect(B.Left, B.Top, B.Right, B.Bottom);
			return C != null;
		}
	}

	public static partial class CommCtrl
	{
		/// <summary>The header window of a list view: WinForms keeps it inside the list view, so there is none.</summary>
		public static System.IntPtr ListView_GetHeader(System.IntPtr ListView) { return System.IntPtr.Zero; }
	}
}
