// Replacement of the colour side of the VCL unit Graphics: TColor ($00BBGGRR, or $FF0000nn for the system colour nn)
// to and from System.Drawing colours, the colour constants 016 names, and dock alignments.
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public static partial class VclColors
	{
		private static readonly Color[] SystemTable =
		{
			SystemColors.ScrollBar, SystemColors.Desktop, SystemColors.ActiveCaption, SystemColors.InactiveCaption, SystemColors.Menu,
			SystemColors.Window, SystemColors.WindowFrame, SystemColors.MenuText, SystemColors.WindowText, SystemColors.ActiveCaptionText,
			SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.AppWorkspace, SystemColors.Highlight, SystemColors.HighlightText,
			SystemColors.Control, SystemColors.ControlDark, SystemColors.GrayText, SystemColors.ControlText, SystemColors.InactiveCaptionText,
			SystemColors.ControlLightLight, SystemColors.ControlDarkDark, SystemColors.ControlLight, SystemColors.InfoText, SystemColors.Info
		};

		public static Color ToColor(TColor C)
		{
			int V = (int)C;
			if ((V & unchecked((int)0xFF000000)) == unchecked((int)0xFF000000))
				return (V & 0xFF) < SystemTable.Length ? SystemTable[V & 0xFF] : SystemColors.Control;
			return Color.FromArgb(V & 0xFF, (V >> 8) & 0xFF, (V >> 16) & 0xFF);
		}

		public static TColor FromColor(Color C)
		{
			if (C.IsSystemColor)
				for (int I = 0; I < SystemTable.Length; I++)
					if (SystemTable[I] == C)
						return (TColor)(unchecked((int)0xFF000000) | I);
			return (TColor)(C.R | (C.G << 8) | (C.B << 16));
		}

		public static DockStyle ToDock(TAlign A)
		{
			switch (A)
			{
				case TAlign.alTop: return DockStyle.Top;
				case TAlign.alBottom: return DockStyle.Bottom;
				case TAlign.alLeft: return DockStyle.Left;
				case TAlign.alRight: return DockStyle.Right;
				case TAlign.alClient: return DockStyle.Fill;
				default: return DockStyle.None;
			}
		}

		public static TAlign FromDock(DockStyle D)
		{
			switch (D)
			{
				case DockStyle.Top: return TAlign.alTop;
				case DockStyle.Bottom: return TAlign.alBottom;
				case DockStyle.Left: return TAlign.alLeft;
				case DockStyle.Right: return TAlign.alRight;
				case DockStyle.Fill: return TAlign.alClient;
				default: return TAlign.alNone;
			}
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Graphics
	{
		public const Elrevia.Vcl.TColor clRed = (Elrevia.Vcl.TColor)0x0000FF, clBlue = (Elrevia.Vcl.TColor)0xFF0000,
			clBtnFace = unchecked((Elrevia.Vcl.TColor)(int)0xFF00000F), clWindow = Elrevia.Vcl.TColor.clWindow;
	}
}
