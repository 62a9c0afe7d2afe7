// ModifyedAuditReporFrameUnit.TModifyedAuditReportPanel_Frame (not in the tree, nor its form file): the panel of the Danish
// audit report page where the modified conclusion is chosen (with reservation, adverse, disclaimer), kept by
// TModifyedAuditReportHandler in the file's modified-report model (the follow-up's checks ask for this choice). Shown only
// when the file has that model.
using BaseAppStorageUnit;
using Elrevia.Vcl;
using ModifyedAuditReportHandlerUnit;
using MvModelUnit;
using MvViewUnit;

namespace ModifyedAuditReporFrameUnit
{
	[Elrevia.Delphi.TUnitName("ModifyedAuditReporFrameUnit")]
	public partial class TModifyedAuditReportPanel_Frame : TFrame
	{
		public TLabel CaptionLabel;
		public TCheckBox ConclusionWithReservationCheckBox;
		public TCheckBox OffensiveConclusionCheckBox;
		public TCheckBox LackOfConclusionCheckBox;

		internal TBaseAppStorageUnit FAppStorageUnit;
		internal TNotifyEvent FOnChange;

		public TModifyedAuditReportPanel_Frame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CaptionLabel = new TLabel(this) { Caption = "Modificeret konklusion", Left = 8, Top = 6, AutoSize = true };
			ConclusionWithReservationCheckBox = new TCheckBox(this) { Caption = "Konklusion med forbehold", Left = 8, Top = 28, Width = 300 };
			OffensiveConclusionCheckBox = new TCheckBox(this) { Caption = "Afkræftende konklusion", Left = 8, Top = 52, Width = 300 };
			LackOfConclusionCheckBox = new TCheckBox(this) { Caption = "Manglende konklusion", Left = 8, Top = 76, Width = 300 };
			Controls.AddRange(new System.Windows.Forms.Control[] { CaptionLabel, ConclusionWithReservationCheckBox, OffensiveConclusionCheckBox, LackOfConclusionCheckBox });
		}

		/// <summary>Shows the stored choice; OnChange (may be null) is called after each change. BaseModel and View are the
		/// report page's.</summary>
		public void Init(TBaseAppStorageUnit AppStorageUnit, ModelNode BaseModel, TNotifyEvent OnChange, TView View)
		{
			FAppStorageUnit = AppStorageUnit;
			FOnChange = OnChange;
			Enabled = TModifyedAuditReportHandler.GetBaseModel(AppStorageUnit) != null;
			ConclusionWithReservationCheckBox.Checked = TModifyedAuditReportHandler.GetConclusionWithReservation(AppStorageUnit);
			OffensiveConclusionCheckBox.Checked = TModifyedAuditReportHandler.GetOffensiveConclusion(AppStorageUnit);
			LackOfConclusionCheckBox.Checked = TModifyedAuditReportHandler.GetLackOfConclusion(AppStorageUnit);
			ConclusionWithReservationCheckBox.CheckedChanged += (S, E) => { TModifyedAuditReportHandler.SetConclusionWithReservation(FAppStorageUnit, ConclusionWithReservationCheckBox.Checked); Changed(); };
			OffensiveConclusionCheckBox.CheckedChanged += (S, E) => { TModifyedAuditReportHandler.SetOffensiveConclusion(FAppStorageUnit, OffensiveConclusionCheckBox.Checked); Changed(); };
			LackOfConclusionCheckBox.CheckedChanged += (S, E) => { TModifyedAuditReportHandler.SetLackOfConclusion(FAppStorageUnit, LackOfConclusionCheckBox.Checked); Changed(); };
		}

		private void Changed() { if (FOnChange != null) FOnChange(this); }
	}
}
