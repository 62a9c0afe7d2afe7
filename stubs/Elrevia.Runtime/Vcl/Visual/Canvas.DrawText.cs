// Replacement of the VCL units Graphics, ComCtrls and Windows, members 016's audit-step selection-query frame calls:
// the canvas's Handle (the canvas itself stands for the device context) with Windows.DrawText (measure with
// DT_CALCRECT, else draw, word-wrapped, right-aligned with DT_RIGHT), GetSystemMetrics for the scroll bar sizes, and
// the tree node's DeleteChildren, Expand(Recurse), GetLastChild and child indexer, and TFrame's class reference MetaTFrame.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TCanvas
	{
		/// <summary>The device context the Windows text calls draw on: the canvas itself.</summary>
		public TCanvas Handle { get { return this; } }

		/// <summary>Windows' DrawText on this canvas: the text's height; with DT_CALCRECT only measured (R.Bottom set).</summary>
		internal int DrawTextIn(string S, ref TRect R, uint Format)
		{
			TextFormatFlags Flags = TextFormatFlags.NoPadding;
			if ((Format & Elrevia.Vcl.Units.Windows.DT_WORDBREAK) != 0) Flags |= TextFormatFlags.WordBreak;
			if ((Format & Elrevia.Vcl.Units.Windows.DT_RIGHT) != 0) Flags |= TextFormatFlags.Right;
			if ((Format & Elrevia.Vcl.Units.Windows.DT_NOPREFIX) != 0) Flags |= TextFormatFlags.NoPrefix;
			if ((Format & Elrevia.Vcl.Units.Windows.DT_SINGLELINE) != 0) Flags |= TextFormatFlags.SingleLine;
			if ((Format & Elrevia.Vcl.Units.Windows.DT_VCENTER) != 0) Flags |= TextFormatFlags.VerticalCenter;
			int Width = R.Right - R.Left;
			Size Sz = TextRenderer.MeasureText(string.IsNullOrEmpty(S) ? " " : S, Font.Value, new Size(Width > 0 ? Width : int.MaxValue, int.MaxValue), Flags);
			if ((Format & Elrevia.Vcl.Units.Windows.DT_CALCRECT) != 0)
			{
				R.Bottom = R.Top + Sz.Height;
				if (Width <= 0) R.Right = R.Left + Sz.Width;
				return Sz.Height;
			}
			System.Drawing.Rectangle Box = System.Drawing.Rectangle.FromLTRB(R.Left, R.Top, R.Right, R.Bottom);
			Use(G => TextRenderer.DrawText(G, S ?? "", Font.Value, Box, Font.ForeColor, Flags));
			return Sz.Height;
		}
	}

	public partial class TTreeNode
	{
		[System.Runtime.CompilerServices.IndexerName("Children")]
		public TTreeNode this[int Index] { get { return (TTreeNode)Nodes[Index]; } }
		public void DeleteChildren() { Nodes.Clear(); }
		public void Expand(bool Recurse) { if (Recurse) ExpandAll(); else base.Expand(); }
		public TTreeNode GetLastChild() { return Nodes.Count == 0 ? null : (TTreeNode)Nodes[Nodes.Count - 1]; }
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public const uint DT_RIGHT = 0x2;
		public const uint DT_WORDBREAK = 0x10;
		public const uint DT_CALCRECT = 0x400;
		public const uint DT_NOPREFIX = 0x800;
		public const int SM_CXVSCROLL = 2;
		public const int SM_CYHSCROLL = 3;
		public const int SM_CYVSCROLL = 20;
		public const int SM_CXHSCROLL = 21;

		/// <summary>Writes S (Count -1: all of it) in R on the canvas DC; returns the text's height.</summary>
		public static int DrawText(TCanvas DC, string S, int Count, ref TRect R, uint Format)
		{
			if (S != null && Count >= 0 && Count < S.Length) S = S.Substring(0, Count);
			return DC.DrawTextIn(S, ref R, Format);
		}

		/// <summary>The scroll bar sizes of the system (the metrics the forms ask for).</summary>
		public static int GetSystemMetrics(int Index)
		{
			switch (Index)
			{
				case SM_CXVSCROLL: case SM_CXHSCROLL: return SystemInformation.VerticalScrollBarWidth;
				case SM_CYHSCROLL: case SM_CYVSCROLL: return SystemInformation.HorizontalScrollBarHeight;
				case 71: return SystemInformation.MenuCheckSize.Width; // SM_CXMENUCHECK
				default: throw new NotSupportedException("GetSystemMetrics(" + Index + ")");
			}
		}
	}
}

namespace Elrevia.Vcl
{
	public partial class TFrame
	{
		/// <summary>TFrame's class reference (FrameClassRef derives from it, as TForm's FormClassRef from
		/// MetaTForm); frame factories override CreateFrame.</summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTFrame : Elrevia.Delphi.ClassReference
		{
			public static MetaTFrame Instance = new MetaTFrame { FInstanceTypeHandle = typeof(TFrame).TypeHandle };
			public virtual object CreateFrame(System.ComponentModel.Component AOwner) { return Activator.CreateInstance(InstanceType, AOwner); }
		}
	}
}
