// Replacement of the VCL units Graphics, Controls, StdCtrls, ImgList, Forms and Windows, members 016's update-audit form
// and audit-step frame call: the bitmap's transparency, the colour names of TColorValues, the combo box's Clear, the
// list box's SetFocus, copying and freeing an image list, where and how long a hint shows, the check list box's
// text-direction flags, and the DrawText formats for one vertically centred line.
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public enum TTransparentMode { tmAuto, tmFixed }

	public partial class TBitmap
	{
		private bool FTransparent;
		private TColor FTransparentColor = TColor.clWhite;

		/// <summary>TransparentColor (tmFixed) or the bottom-left pixel's colour (tmAuto) is drawn transparent.</summary>
		public TTransparentMode TransparentMode = TTransparentMode.tmAuto;
		public TColor TransparentColor { get { return FTransparentColor; } set { FTransparentColor = value; TransparentMode = TTransparentMode.tmFixed; } }
		public bool Transparent
		{
			get { return FTransparent; }
			set
			{
				FTransparent = value;
				if (value && FBitmap != null)
				{
					FBitmap.MakeTransparent(TransparentMode == TTransparentMode.tmFixed ? VclColors.ToColor(FTransparentColor) : FBitmap.GetPixel(0, FBitmap.Height - 1));
					Changed();
				}
			}
		}
	}

	/// <summary>The colour names of the VCL's TColor values (TColorValues.Window is clWindow...).</summary>
	public static partial class TColorValues
	{
		public const TColor Black = TColor.clBlack, White = TColor.clWhite, Window = TColor.clWindow, BtnFace = Elrevia.Vcl.Units.Graphics.clBtnFace;
	}

	public partial class TComboBox
	{
		/// <summary>Removes the items and the text.</summary>
		public void Clear() { Items.Clear(); Text = ""; }
	}

	public partial class TListBox
	{
		public void SetFocus() { Focus(); }
	}

	public partial class TImageList
	{
		/// <summary>Takes the size and the images of Source.</summary>
		public void Assign(TImageList Source)
		{
			FIcons.Clear();
			if (Source == null) return;
			Width = Source.Width;
			Height = Source.Height;
			FIcons.AddRange(Source.FIcons);
		}

		public void Free() { Dispose(); }
	}

	public partial struct THintInfo
	{
		/// <summary>Milliseconds the hint stays; where (screen) it shows.</summary>
		public int HideTimeout;
		public TPoint HintPos;
	}

	public partial class TCheckListBox
	{
		/// <summary>The DrawText flags with the control's reading order added (right to left: DT_RTLREADING).</summary>
		public int DrawTextBiDiModeFlags(int Flags) { return UseRightToLeftAlignment() ? Flags | 0x20000 : Flags; }
		public bool UseRightToLeftAlignment() { return RightToLeft == RightToLeft.Yes; }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public const uint DT_VCENTER = 0x4;
		public const uint DT_SINGLELINE = 0x20;
		public const uint DT_EXTERNALLEADING = 0x200;
	}
}
