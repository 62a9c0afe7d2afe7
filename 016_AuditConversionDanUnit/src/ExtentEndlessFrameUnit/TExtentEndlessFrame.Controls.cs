// The controls of TExtentEndlessFrame (its form file is not in the tree): created, placed and wired in code. The panel
// holds the caption of the extent ("extent-caption" of the assignment entry, through the view Init gives MvLabel1) and
// the extent grid ("extent-endless" under ExtentView): the label text (read only) and the check column.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ExtentEndlessFrameUnit
{
	public partial class TExtentEndlessFrame
	{
		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			ExtentView = new MvViewUnit.TView(this);
			ExtentPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 230 };
			Shape2 = new TShape(this) { Dock = DockStyle.Top, Height = 1 };
			MvLabel1 = new MvModelViewControlsUnit.TMvLabel(this) { Address = "extent-caption", Left = 8, Top = 8, AutoSize = true };
			Extent_MvEndless = new MvEndlessControlUnit.TMvEndless(this) { Address = "extent-endless", Left = 8, Top = 28, Width = 385, Height = 178 };
			MvEndlessControlUnit.TEndlessColumn LabelColumn = Extent_MvEndless.Columns.Add();
			LabelColumn.Address = "labeltext-edit";
			LabelColumn.Width = 300;
			LabelColumn.ReadOnly = true;
			MvEndlessControlUnit.TEndlessColumn CheckColumn = Extent_MvEndless.Columns.Add();
			CheckColumn.Address = "chkbox";
			CheckColumn.Width = 60;
			Extent_Label_StrMvEdit = new MvModelViewControlsUnit.TStrMvEdit(this) { Address = "labeltext-edit", Visible = false };
			ExtentChkBox_MvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(this) { Address = "chkbox", Visible = false };
			ExtentPanel.Controls.AddRange(new Control[] { Shape2, MvLabel1, Extent_MvEndless, Extent_Label_StrMvEdit, ExtentChkBox_MvCheckBox });
			Controls.Add(ExtentPanel);
			Extent_MvEndless.ReconnectToView(ExtentView);
		}
	}
}
