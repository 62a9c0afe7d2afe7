// Replacement of the VCL units Controls, Forms, StdCtrls, ComCtrls and Windows, members 016's forms call on the
// WinForms-based controls: Repaint, Color of edits, the list box's VCL members, screen resolution, list columns,
// the application's exe name and the colour byte helpers.
using System;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public static partial class TControlHelper
	{
		/// <summary>The VCL's Repaint: redraws the control at once.</summary>
		public static void Repaint(this Control AControl) { AControl.Refresh(); }
	}

	public partial class TCustomForm
	{
		/// <summary>Set by forms whose Destroy guards against a second call.</summary>
		protected bool Disposed_;
	}

	public partial class TCustomEdit
	{
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
	}

	public partial class TListBox
	{
		public int ItemIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
		public int Count { get { return base.Items.Count; } }
		public void Clear() { Items.Clear(); }
	}

	public partial class TScreen
	{
		/// <summary>The screen's resolution in dots per inch.</summary>
		public int PixelsPerInch { get { using (System.Drawing.Graphics G = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) return (int)Math.Round(G.DpiX); } }
	}

	/// <summary>A column width (Delphi's TWidth = 0..MaxInt).</summary>
	public struct TWidth
	{
		public int Value;
		public static explicit operator TWidth(int V) { return new TWidth { Value = V }; }
		public static implicit operator int(TWidth V) { return V.Value; }
	}

	public partial class TListColumns
	{
		public TListColumn get_Items(int Index) { return (TListColumn)FListView.Columns[Index]; }
		public void Clear() { FListView.Columns.Clear(); }
	}

	public partial class TApplication
	{
		/// <summary>The full path of the program file, in the folder of the program's assemblies (under a test host: the tests' folder).</summary>
		public string ExeName { get { return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(TApplication).Assembly.Location), System.IO.Path.GetFileName(Application.ExecutablePath)); } }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
	}

	public sealed partial class Graphics
	{
		/// <summary>The RGB value ($00BBGGRR) of a colour; system colours give their current value.</summary>
		public static int ColorToRGB(Elrevia.Vcl.TColor Color) { return (int)Elrevia.Vcl.VclColors.FromRgb(Elrevia.Vcl.VclColors.ToColor(Color)); }
	}
}

namespace Elrevia.Vcl
{
	public static partial class VclColors
	{
		public static TColor FromRgb(System.Drawing.Color C) { return (TColor)(C.R | (C.G << 8) | (C.B << 16)); }
	}
}

namespace Elrevia.Vcl
{
	public partial class TCustomDrawGrid
	{
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		/// <summary>The colour of the fixed (title) cells.</summary>
		public TColor FixedColor = unchecked((TColor)(int)0xFF00000F);
	}
}

namespace Elrevia.Vcl
{
	/// <summary>A window message as the message loop gets it (Windows MSG).</summary>
	public partial struct tagMSG
	{
		public System.IntPtr hwnd;
		public uint message;
		public System.IntPtr wParam;
		public System.IntPtr lParam;
		public uint time;
		public TPoint pt;
	}

	public partial class TApplication
	{
		private bool FTerminated;
		/// <summary>True once Terminate was called (the program is closing).</summary>
		public bool Terminated { get { return FTerminated; } }
		public void BringToFront() { if (MainForm != null) MainForm.Activate(); }
		public void Minimize() { if (MainForm != null) MainForm.WindowState = FormWindowState.Minimized; }
		/// <summary>Shows the exception's message in a message box, as the VCL's default exception handler does.</summary>
		public void ShowException(Exception E) { MessageBox.Show(E == null ? "" : E.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error); }
	}

	public partial class TScreen
	{
		/// <summary>The control that has the input focus in the active form.</summary>
		public Control ActiveControl { get { Form F = Form.ActiveForm; Control C = F == null ? null : F.ActiveControl; while (C is ContainerControl && ((ContainerControl)C).ActiveControl != null) C = ((ContainerControl)C).ActiveControl; return C; } }
	}

	public partial class TCustomEdit
	{
		public string SelText { get { return SelectedText; } set { SelectedText = value; } }
	}
}
