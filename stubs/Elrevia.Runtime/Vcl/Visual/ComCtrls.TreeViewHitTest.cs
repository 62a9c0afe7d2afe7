// Replacement of the VCL ComCtrls TTreeView members that 016's routine description frame uses: Images (the node icons),
// GetHitTestInfoAt with the THitTest set (bit per THitTest ordinal) and Perform of the item-height message
// TVM_SETITEMHEIGHT.
using System;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	/// <summary>Where a point lies relative to a tree view and its items (Delphi's THitTest, in its order).</summary>
	public enum THitTest { htAbove, htBelow, htNowhere, htOnItem, htOnButton, htOnIcon, htOnIndent, htOnLabel, htOnRight, htOnStateIcon, htToLeft, htToRight }

	public partial class TImageList
	{
		/// <summary>The images as a WinForms image list of the same size (for the controls that show them).</summary>
		internal ImageList ToImageList()
		{
			ImageList L = new ImageList();
			L.ImageSize = new System.Drawing.Size(Width, Height);
			L.ColorDepth = ColorDepth.Depth32Bit;
			foreach (System.Drawing.Icon I in FIcons)
				L.Images.Add(I);
			return L;
		}
	}

	public partial class TTreeView
	{
		public const int TVM_SETITEMHEIGHT = 0x1100 + 27;

		TImageList FImages;

		/// <summary>The node icons (TTreeNode.ImageIndex / SelectedIndex index into them); the view takes the images the
		/// list holds when it is set.</summary>
		public TImageList Images
		{
			get { return FImages; }
			set { FImages = value; ImageList = value == null ? null : value.ToImageList(); }
		}

		/// <summary>The THitTest set of the point (X, Y), a bit per THitTest ordinal.</summary>
		public int GetHitTestInfoAt(int X, int Y)
		{
			TreeViewHitTestInfo Info = HitTest(X, Y);
			int Result = 0;
			switch (Info.Location)
			{
				case TreeViewHitTestLocations.Image: Result = Bit(THitTest.htOnIcon) | Bit(THitTest.htOnItem); break;
				case TreeViewHitTestLocations.Label: Result = Bit(THitTest.htOnLabel) | Bit(THitTest.htOnItem); break;
				case TreeViewHitTestLocations.StateImage: Result = Bit(THitTest.htOnStateIcon) | Bit(THitTest.htOnItem); break;
				case TreeViewHitTestLocations.PlusMinus: Result = Bit(THitTest.htOnButton); break;
				case TreeViewHitTestLocations.Indent: Result = Bit(THitTest.htOnIndent); break;
				case TreeViewHitTestLocations.RightOfLabel: Result = Bit(THitTest.htOnRight); break;
				case TreeViewHitTestLocations.AboveClientArea: Result = Bit(THitTest.htAbove); break;
				case TreeViewHitTestLocations.BelowClientArea: Result = Bit(THitTest.htBelow); break;
				case TreeViewHitTestLocations.LeftOfClientArea: Result = Bit(THitTest.htToLeft); break;
				case TreeViewHitTestLocations.RightOfClientArea: Result = Bit(THitTest.htToRight); break;
				default: Result = Bit(THitTest.htNowhere); break;
			}
			return Result;
		}

		static int Bit(THitTest H) { return 1 << (int)H; }

		/// <summary>Sends a message to the tree view: TVM_SETITEMHEIGHT sets the item height (WParam) and gives the old
		/// one; other messages are not supported.</summary>
		public IntPtr Perform(int Msg, IntPtr WParam, IntPtr LParam)
		{
			if (Msg == TVM_SETITEMHEIGHT)
			{
				int Old = ItemHeight;
				ItemHeight = Math.Max(1, WParam.ToInt32());
				return new IntPtr(Old);
			}
			throw new NotSupportedException("Perform(" + Msg + ")");
		}
	}
}
