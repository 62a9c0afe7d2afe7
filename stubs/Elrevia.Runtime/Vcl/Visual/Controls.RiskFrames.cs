// Replacement of the VCL units Graphics, Controls, StdCtrls, ComCtrls and Forms, members 016's risk frames, audit report
// frames and summary review call: TFontStyle, the rich edit's font and selection style, the memo's colour, the combo box's Clear,
// the frame's class, vertical scroll bar and SelectFirst, and TControl's ClassName of a class reference.
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	/// <summary>A font style; TFontStyles is the set of them (bit 1 shl ord).</summary>
	public enum TFontStyle { fsBold, fsItalic, fsUnderline, fsStrikeOut }

	public partial class TTextAttributes
	{
		/// <summary>The style of the selected text (of the text typed next when nothing is selected).</summary>
		public TFontStyles Style
		{
			get
			{
				FontStyle S = (FBox.SelectionFont ?? FBox.Font).Style;
				return ((S & FontStyle.Bold) != 0 ? TFontStyles.fsBold : 0) | ((S & FontStyle.Italic) != 0 ? TFontStyles.fsItalic : 0)
					| ((S & FontStyle.Underline) != 0 ? TFontStyles.fsUnderline : 0) | ((S & FontStyle.Strikeout) != 0 ? TFontStyles.fsStrikeOut : 0);
			}
			set
			{
				FontStyle S = ((value & TFontStyles.fsBold) != 0 ? FontStyle.Bold : 0) | ((value & TFontStyles.fsItalic) != 0 ? FontStyle.Italic : 0)
					| ((value & TFontStyles.fsUnderline) != 0 ? FontStyle.Underline : 0) | ((value & TFontStyles.fsStrikeOut) != 0 ? FontStyle.Strikeout : 0);
				FBox.SelectionFont = new Font(FBox.SelectionFont ?? FBox.Font, S);
			}
		}
	}

	public partial class TCustomRichEdit
	{
		private TFont FFont;
		/// <summary>The VCL font of the rich edit (its Height sets the size).</summary>
		public new TFont Font { get { return FFont ?? (FFont = new TFont(this)); } }
	}

	public partial class TCustomMemo
	{
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
	}

	public partial class TCustomComboBox
	{
		/// <summary>Removes the items and the text.</summary>
		public void Clear() { Items.Clear(); Text = ""; }
	}

	public partial class TFrame
	{
		private TControlScrollBar FVertScrollBar;
		public TControlScrollBar VertScrollBar { get { return FVertScrollBar ?? (FVertScrollBar = new TControlScrollBar(this)); } }

		/// <summary>Focuses the first control in the tab order.</summary>
		public void SelectFirst() { SelectNextControl(null, true, true, true, true); }

		/// <summary>The frame's class reference (typed dynamic so it passes under each of its names).</summary>
		public dynamic ClassType() { return Elrevia.Delphi.TObjectHelper.ClassType(this); }
	}

	public partial class TControl
	{
		/// <summary>The name of the class a class reference stands for.</summary>
		public static string ClassName(object AClass) { return Elrevia.Delphi.TObjectHelper.ClassName(AClass); }
	}
}
