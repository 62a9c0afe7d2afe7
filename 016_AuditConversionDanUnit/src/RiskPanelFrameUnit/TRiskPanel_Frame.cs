// RiskPanelFrameUnit.TRiskPanel_Frame (not in the tree, nor its form file): the risk panel of the company description pages
// (TMvCompanyDescriptionFrame hosts it in its RiskPanel). Its buttons open the page's inherent risks or its control risk in
// a dialog made of TRisk_Frame over the page's own view (the page's model holds the risk models, TRisk_Frame.EstablishAllRiskMd);
// when the dialog closes the page is told through OnRiskDialogClosed.
using System.Windows.Forms;
using BaseAppStorageUnit;
using Elrevia.Vcl;
using MvViewUnit;
using RiskFrameUnit;
using ReTypes;

namespace RiskPanelFrameUnit
{
	/// <summary>Called when the risk dialog of the panel has closed.</summary>
	public delegate void TRiskDialogClosedEvent(object Sender);

	[Elrevia.Delphi.TUnitName("RiskPanelFrameUnit")]
	public partial class TRiskPanel_Frame : TFrame
	{
		public TButton InherentRiskButton;
		public TButton ControlRiskButton;

		internal TBaseAppStorageUnit FAppStorageUnit;
		internal TFrame FParentFrame;
		internal TView FView;
		internal TRiskDialogClosedEvent FOnRiskDialogClosed;

		public TRiskPanel_Frame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			InherentRiskButton = new TButton(this) { Caption = "Iboende risici...", Left = 8, Top = 8, Width = 150 };
			InherentRiskButton.Click += (S, E) => ShowRiskDialog(TRiskType.rtInherentRisk);
			ControlRiskButton = new TButton(this) { Caption = "Kontrolrisiko...", Left = 166, Top = 8, Width = 150 };
			ControlRiskButton.Click += (S, E) => ShowRiskDialog(TRiskType.rtControlRisk);
			Controls.AddRange(new Control[] { InherentRiskButton, ControlRiskButton });
		}

		public void set_OnRiskDialogClosed(TRiskDialogClosedEvent Value) { FOnRiskDialogClosed = Value; }

		/// <summary>ParentFrame is the page the panel sits on; View shows the page's model.</summary>
		public void Init(TBaseAppStorageUnit AppStorageUnit, TFrame ParentFrame, TView View)
		{
			FAppStorageUnit = AppStorageUnit;
			FParentFrame = ParentFrame;
			FView = View;
		}

		internal void ShowRiskDialog(TRiskType RiskType)
		{
			if (FView == null) return;
			TForm Dialog = new TForm(null) { Caption = RiskType == TRiskType.rtControlRisk ? "Kontrolrisiko" : "Iboende risici", Width = 900, StartPosition = FormStartPosition.CenterParent };
			try
			{
				TRisk_Frame Frame = new TRisk_Frame(Dialog) { Dock = DockStyle.Fill };
				Dialog.Controls.Add(Frame);
				Dialog.ClientSize = new System.Drawing.Size(Dialog.ClientSize.Width, Frame.Init(FAppStorageUnit, FView.GetModel(""), RiskType, FView, null));
				Dialog.ShowModal();
				// The frame's bound controls leave the page's view with the dialog.
				Frame.InherentRisk_MvEndless.ReconnectToView(null);
				Frame.ControlRiskTextMvMemo.ReconnectToView(null);
			}
			finally
			{
				Dialog.Free();
			}
			if (FOnRiskDialogClosed != null) FOnRiskDialogClosed(this);
		}
	}
}
