// The controls of TMvOtherInformationTopFrame (its form file is not in the tree): created, placed and wired in code. Top
// down: the top panel's host, the form checklist's host, and in the scrolling bottom the conclusion memo (its label's
// caption comes from TCompData.SetConclusionMemoCaption) with the three add-to flags. The bound controls take the
// addresses TMvOtherInformationTopModel.PageFactory makes.
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvOtherInformationTopFrameUnit
{
	public partial class TMvOtherInformationTopFrame
	{
		private T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private TMvCheckBox CheckBox(Control Parent, string Address, int Left, int Top)
		{
			TMvCheckBox Result = new TMvCheckBox(this) { Address = Address, Left = Left, Top = Top, Width = 190 };
			Result.ReconnectToView(OtherInformationTopView);
			Parent.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			OtherInformationTopView = new TView(this);
			BasePanel = Put(new TPanel(this), this, DockStyle.Fill, 0);
			MainTopPanel = Put(new TPanel(this), BasePanel, DockStyle.Top, 80);
			FormCheckList_Panel = Put(new TPanel(this), BasePanel, DockStyle.Top, 120);
			BottomScrollBox = Put(new TScrollBox(this), BasePanel, DockStyle.Fill, 0);
			Description_Panel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 240);
			Shape1 = Put(new TShape(this), Description_Panel, DockStyle.Top, 1);
			Label1 = Put(new TLabel(this), Description_Panel, DockStyle.Top, 18);
			DescriptionMemo_Panel = Put(new TPanel(this), Description_Panel, DockStyle.Top, 180);
			DescriptionTextMvMemo = Put(new TMvMemo(this) { Address = "conclusion-memo", ScrollBars = ScrollBars.Vertical }, DescriptionMemo_Panel, DockStyle.Fill, 0);
			DescriptionTextMvMemo.ReconnectToView(OtherInformationTopView);
			Print_to_PM_Conclusion_MvCheckBox = CheckBox(Description_Panel, "add-to-pm-conclusion", 8, 205);
			AddToLetterMvCheckBox = CheckBox(Description_Panel, "add-to-letter-conclusion", 204, 205);
			AddToModifiedMvCheckBox = CheckBox(Description_Panel, "add-to-modified-conclusion", 400, 205);
		}
	}
}
