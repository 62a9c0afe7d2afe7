// Replacement of the VCL units Controls, StdCtrls, Forms, Grids, Graphics, ActnList, Messages and Windows, members 016's
// work paper, key ratio, net graph and extent frames call: bounds of frames and windowed controls, the scroll box's
// OnResize, the frame's tab order, the grid option ordinals, the canvas's BrushCopy, the picture loaded from a file, the action's hint and shortcut, the action list's execute/update handlers, and the
// messages sent to a control by its handle (edit, scroll to top, combo drop-down width).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	/// <summary>A grid option by ordinal; TGridOptions is the set of them (bit 1 shl ord).</summary>
	public enum TGridOption { goFixedVertLine, goFixedHorzLine, goVertLine, goHorzLine, goRangeSelect, goDrawFocusSelected, goRowSizing, goColSizing, goRowMoving, goColMoving, goEditing, goTabs, goRowSelect, goAlwaysShowEditor, goThumbTracking }

	public partial class TWinControl
	{
		public TRect BoundsRect { get { return new TRect(Left, Top, Right, Bottom); } set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); } }
	}

	public partial class TFrame
	{
		public TRect BoundsRect { get { return new TRect(Left, Top, Right, Bottom); } set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); } }

		/// <summary>Fills List with the frame's focusable controls in tab order, the children of each after it.</summary>
		public virtual void GetTabOrderList(TList List)
		{
			AddTabOrder(this, List);
		}

		private static void AddTabOrder(Control Parent, TList List)
		{
			Control[] Children = new Control[Parent.Controls.Count];
			Parent.Controls.CopyTo(Children, 0);
			Array.Sort(Children, (A, B) => A.TabIndex.CompareTo(B.TabIndex));
			foreach (Control C in Children)
			{
				if (C.TabStop) List.Add(C);
				AddTabOrder(C, List);
			}
		}
	}

	public partial class TScrollBox
	{
		private TNotifyEvent FOnResize;
		private bool FResizeHooked;
		/// <summary>Called after the scroll box changed its size (null: none).</summary>
		public new TNotifyEvent OnResize
		{
			get { return FOnResize; }
			set
			{
				FOnResize = value;
				if (!FResizeHooked) { FResizeHooked = true; Resize += (S, E) => { if (FOnResize != null) FOnResize(this); }; }
			}
		}
	}

	/// <summary>The action list's handler of its actions' execute and update (Handled: done, the action's own is skipped).</summary>
	public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

	public partial class TActionList
	{
		public TActionEvent OnExecute;
		public TActionEvent OnUpdate;
	}

	public partial class TAction
	{
		private string FHint = "";
		/// <summary>The hint the linked controls show.</summary>
		public string Hint { get { return FHint; } set { FHint = value ?? ""; foreach (Control C in FLinks) VclHints.Set(C, FHint, FHint != ""); } }
		/// <summary>The key combination of the action (0: none).</summary>
		public int ShortCut;
	}

	public partial class TCanvas
	{
		/// <summary>Copies the Source part of Bitmap to Dest, the pixels of TransparentColor left out.</summary>
		public void BrushCopy(TRect Dest, TBitmap Bitmap, TRect Source, TColor TransparentColor)
		{
			if (Bitmap == null || Bitmap.FBitmap == null) return;
			Color Key = VclColors.ToColor(TransparentColor);
			Use(G =>
			{
				using (ImageAttributes A = new ImageAttributes())
				{
					A.SetColorKey(Key, Key);
					G.DrawImage(Bitmap.FBitmap, System.Drawing.Rectangle.FromLTRB(Dest.Left, Dest.Top, Dest.Right, Dest.Bottom),
						Source.Left, Source.Top, Source.Right - Source.Left, Source.Bottom - Source.Top, GraphicsUnit.Pixel, A);
				}
			});
		}
	}

	public partial class TPicture
	{
		/// <summary>Loads the picture from an image file (BMP, PNG, JPEG, GIF).</summary>
		public void LoadFromFile(string FileName)
		{
			using (System.Drawing.Bitmap B = new System.Drawing.Bitmap(FileName)) this.Bitmap.LoadFromBitmap(B);
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Messages
	{
		public const int WM_CUT = 0x0300;
		public const int WM_COPY = 0x0301;
		public const int WM_PASTE = 0x0302;
	}

	public static partial class Windows
	{
		public const int WM_VSCROLL = 0x0115;
		public const int SB_TOP = 6;
		public const int CB_SETDROPPEDWIDTH = 0x0160;
		public const int LVM_GETHEADER = 0x101F;
		public const int TVM_SETITEMHEIGHT = 0x111B;

		/// <summary>The handle of the control that has the input focus (IntPtr.Zero: none of this program's).</summary>
		public static IntPtr GetFocus()
		{
			Control C = Elrevia.Vcl.Units.Forms.Screen.ActiveControl;
			return C == null ? IntPtr.Zero : C.Handle;
		}

		/// <summary>Sends a message to the control of handle hWnd: the edit messages (cut, copy, paste) to a text control, a
		/// scroll to the top (WM_VSCROLL, SB_TOP) to a scrolling control, the drop-down width to a combo box, the header of a list
		/// view (LVM_GETHEADER), the item height of a tree view (TVM_SETITEMHEIGHT; returns the old one).</summary>
		public static IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
		{
			Control C = Control.FromHandle(hWnd);
			if (C == null) return IntPtr.Zero;
			switch (Msg)
			{
				case Messages.WM_CUT: if (C is TextBoxBase) ((TextBoxBase)C).Cut(); break;
				case Messages.WM_COPY: if (C is TextBoxBase) ((TextBoxBase)C).Copy(); break;
				case Messages.WM_PASTE: if (C is TextBoxBase) ((TextBoxBase)C).Paste(); break;
				case WM_VSCROLL:
					if ((int)wParam != SB_TOP) throw new NotSupportedException("WM_VSCROLL " + wParam);
					if (C is ScrollableControl) ((ScrollableControl)C).AutoScrollPosition = new Point(-((ScrollableControl)C).AutoScrollPosition.X, 0);
					break;
				case CB_SETDROPPEDWIDTH: if (C is ComboBox) ((ComboBox)C).DropDownWidth = (int)wParam; break;
				case LVM_GETHEADER:
				{
					// The column header of a list view (Mono keeps it as the list view's field header_control).
					System.Reflection.FieldInfo F = typeof(ListView).GetField("header_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					Control H = C is ListView && F != null ? F.GetValue(C) as Control : null;
					return H == null ? IntPtr.Zero : H.Handle;
				}
				case TVM_SETITEMHEIGHT:
				{
					if (!(C is TreeView)) break;
					int Old = ((TreeView)C).ItemHeight;
					((TreeView)C).ItemHeight = (int)wParam;
					return new IntPtr(Old);
				}
				default: throw new NotSupportedException("SendMessage(" + Msg + ")");
			}
			return IntPtr.Zero;
		}
	}
}
