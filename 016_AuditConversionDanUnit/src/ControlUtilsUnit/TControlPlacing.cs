// The placing of the controls the pages make in code (their *.Controls.cs): a control docked on its parent with its
// width or height, set at its bounds, or a grid's hidden cell editor.
using System.Windows.Forms;

namespace ControlUtilsUnit
{
	public static class TControlPlacing
	{
		/// <summary>Docks C on Parent (in front of the controls docked before it); Size is its width or height.</summary>
		public static T Put<T>(T C, Control Parent, DockStyle Dock, int Size) where T : Control
		{
			C.Dock = Dock;
			if (Size > 0)
			{
				if (Dock == DockStyle.Left || Dock == DockStyle.Right) C.Width = Size; else C.Height = Size;
			}
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		/// <summary>Places C on Parent at its bounds.</summary>
		public static T At<T>(T C, Control Parent, int Left, int Top, int Width, int Height) where T : Control
		{
			C.SetBounds(Left, Top, Width, Height);
			Parent.Controls.Add(C);
			return C;
		}

		/// <summary>A cell editor of a grid on Parent (hidden; the grid's column at the same address shows and edits the cells).</summary>
		public static T Editor<T>(T C, Control Parent, string Address) where T : Control, MvViewUnit.IMvControl
		{
			C.Address = Address;
			C.Visible = false;
			Parent.Controls.Add(C);
			return C;
		}
	}
}
