// The frame of MvDiagram_AnalysisHeadFrameUnit (not in the tree: neither its code nor its form file): the page of the
// diagram analysis head (TMvDiagram_AnalysisHead_Model), with what its printout (TPrintDiagram_AnalysisHead) prints:
// the top panel, the form checklist of the graph pages under the head, and the conclusion. Its controls are made in
// TMvDiagram_AnalysisHeadFrame.Controls.cs.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvDiagram_AnalysisHeadFrameUnit
{
	[TUnitName("MvDiagram_AnalysisHeadFrameUnit")]
	public partial class TMvDiagram_AnalysisHeadFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public MvViewUnit.TView Diagram_AnalysisHeadView;
		public TPanel MainTopPanel;
		public TPanel FormCheckList_Panel;
		public TScrollBox BottomScrollBox;
		public TPanel ConclusionPanel;
		public TShape Shape1;
		public TLabel ConclusionLabel;
		public TMvMemo ConclusionTextMvMemo;

		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal MvDiagram_AnalysisUnit.TMvDiagram_AnalysisHead_Model FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		internal FormCheckListFrameUnit.TFormCheckList_Frame FormCheckList_Frame;

		static TMvDiagram_AnalysisHeadFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvDiagram_AnalysisHeadFrameUnit).TypeHandle);
		}

		public TMvDiagram_AnalysisHeadFrame(Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

		/// <summary>Binds the view to the head page's models and fills the top panel and the form checklist.</summary>
		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			FFormData = (MvDiagram_AnalysisUnit.TMvDiagram_AnalysisHead_Model)AuditFormMd;
			Diagram_AnalysisHeadView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
			Diagram_AnalysisHeadView.BaseAddress = FFormData.GetAddress().GetAsString();
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
			FormCheckList_Frame = new FormCheckListFrameUnit.TFormCheckList_Frame(FormCheckList_Panel);
			BottomScrollBox.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Color = ColorStyleUnit.TColorStyle.GetTopPanelColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, Diagram_AnalysisHeadView.GetModel(""), true);
			TopPanel_Frame.Align = TAlign.alClient;
			FormCheckList_Frame.Init(FAppStorageUnit, FFormData.ItemMd);
			CompDataUnit.TCompData.SetConclusionMemoCaption(ConclusionLabel);
		}

		public void DoneGui()
		{
			TopPanel_Frame.Free();
			FormCheckList_Frame.Free();
		}

		/// <summary>The country's help id of the page, else none.</summary>
		public string GetHelpId()
		{
			string HelpId;
			return ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out HelpId) ? HelpId : null;
		}
	}
}
