// The controls of TMvPlanning_PreparationMeetingFrame (its form file is not in the tree): created, placed and wired in
// code. Top down: the top panel's host, then in the scrolling bottom panel the significant events (label, memo or
// checklist, the checklist switch, the three add-to flags) and the observations from previous audits (label, memo, flags).
// The bound controls take the addresses TMvPreparationMeetingModel.PageFactory makes; the labels' captions are the
// Danish interface texts (AuditStrings; the tree caption of the previous years' observations).
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvPlanning_PreparationMeetingViewUnit
{
	public partial class TMvPlanning_PreparationMeetingFrame
	{
		private T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private T Bind<T>(T C, Control Parent, string Address, int Left, int Top, int Width, int Height) where T : Control, IMvControl
		{
			C.Left = Left; C.Top = Top; C.Width = Width;
			if (Height > 0) C.Height = Height;
			C.Address = Address;
			C.ReconnectToView(PlanningModelView);
			Parent.Controls.Add(C);
			return C;
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			PlanningModelView = new TView(this);
			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 80);
			BottomScrollBox = Put(new TScrollBox(this), this, DockStyle.Fill, 0);
			BottomPanel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 460);

			SignificantPanel = Put(new TPanel(this), BottomPanel, DockStyle.Top, 230);
			Shape1 = Put(new TShape(this), SignificantPanel, DockStyle.Top, 1);
			SignificantLabel = Put(new TLabel(this) { Caption = global::AuditStrings.Units.AuditStrings.cSignificantEventsLabel }, SignificantPanel, DockStyle.Top, 18);
			SignificantMvMemo = Bind(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, SignificantPanel, "significant-event-text", 8, 22, 850, 150);
			UseSignificantCheckListMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Anvend tjekliste" }, SignificantPanel, "use-significant-checklist", 700, 0, 150, 0);
			UseSignificantCheckListMvCheckBox.Click += (S, E) => UseSignificantCheckListMvCheckBoxClick(UseSignificantCheckListMvCheckBox);
			UseSignificantCheckListMvCheckBox.BringToFront();
			Print_to_PM_Significant_MvCheckBox = Bind(new TMvCheckBox(this), SignificantPanel, "add-to-pm2", 8, 178, 190, 0);
			AddToLetter_Significant_MvCheckBox = Bind(new TMvCheckBox(this), SignificantPanel, "add-to-letter-description2", 204, 178, 190, 0);
			AddToModified_Significant_MvCheckBox = Bind(new TMvCheckBox(this), SignificantPanel, "add-to-modified2", 400, 178, 190, 0);

			ConclusionPanel = Put(new TPanel(this), BottomPanel, DockStyle.Top, 230);
			Shape2 = Put(new TShape(this), ConclusionPanel, DockStyle.Top, 1);
			ConclusionLabel = Put(new TLabel(this) { Caption = "Forhold fra tidligere års revision" }, ConclusionPanel, DockStyle.Top, 18);
			ConclusionMvMemo = Bind(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, ConclusionPanel, "observations-previous-audits-text", 8, 22, 850, 150);
			Print_to_PM_Conclusion_MvCheckBox = Bind(new TMvCheckBox(this), ConclusionPanel, "add-to-pm", 8, 178, 190, 0);
			AddToLetter_Conclusion_MvCheckBox = Bind(new TMvCheckBox(this), ConclusionPanel, "add-to-letter-description", 204, 178, 190, 0);
			AddToMidified_Conclusion_MvCheckBox = Bind(new TMvCheckBox(this), ConclusionPanel, "add-to-modified", 400, 178, 190, 0);
		}
	}
}
