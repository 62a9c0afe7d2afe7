// Missing class of MvUnderstandingTheClientViewUnit (not in the tree, no form resource): the page of the company description
// form "understanding of the client and its environment" (TMvUnderstandingTheClientModel): its caption, the description memo
// and the three report flags, created, placed and bound in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;
using AuditMvViewUnit;

namespace MvUnderstandingTheClientViewUnit
{
	[Elrevia.Delphi.TUnitName("MvUnderstandingTheClientViewUnit")]
	public partial class TMvUnderstandingTheClientFrame : TFrame, IAuditViewGui
	{
		public TLabel CaptionLabel;
		public MvViewUnit.TView DescriptionModelView;
		public MvModelViewControlsUnit.TMvMemo DescriptionTextMvMemo;
		public MvModelViewControlsUnit.TMvCheckBox AddToPmMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal AuditFormMdUnit.TAuditFormMd FFormData;

		public TMvUnderstandingTheClientFrame(Component AOwner) : base(AOwner)
		{
			DescriptionModelView = new MvViewUnit.TView(this);
			CaptionLabel = new TLabel(this) { Caption = "Forståelse af klienten og dens omgivelser", Left = 8, Top = 8, AutoSize = true };
			DescriptionTextMvMemo = new MvModelViewControlsUnit.TMvMemo(this) { Address = "descriptiontext-memo", Left = 8, Top = 28, Width = 600, Height = 200 };
			AddToPmMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(this) { Address = "add-to-pm-description", Left = 8, Top = 236, Width = 200 };
			AddToLetterMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(this) { Address = "add-to-letter-description", Left = 216, Top = 236, Width = 200 };
			AddToModifiedMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(this) { Address = "add-to-modified-description", Left = 424, Top = 236, Width = 200 };
			Controls.AddRange(new Control[] { CaptionLabel, DescriptionTextMvMemo, AddToPmMvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox });
		}

		public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			FAppStorageUnit = AppStorageUnit;
			FFormData = AuditFormMd;
			DescriptionModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager;
			DescriptionModelView.BaseAddress = AuditFormMd.GetAddress().GetAsString();
			CompDataUnit.TCompData.SetCbCaption(AddToPmMvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
			AddToModifiedMvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
			DescriptionTextMvMemo.ReconnectToView(DescriptionModelView);
			AddToPmMvCheckBox.ReconnectToView(DescriptionModelView);
			AddToLetterMvCheckBox.ReconnectToView(DescriptionModelView);
			AddToModifiedMvCheckBox.ReconnectToView(DescriptionModelView);
		}

		public void DoneGui()
		{
			DescriptionTextMvMemo.ReconnectToView(null);
			AddToPmMvCheckBox.ReconnectToView(null);
			AddToLetterMvCheckBox.ReconnectToView(null);
			AddToModifiedMvCheckBox.ReconnectToView(null);
		}

		/// <summary>The country layer's help id of the page, else none.</summary>
		public string GetHelpId()
		{
			string Result = null;
			if (!((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out Result))
				Result = "";
			return Result;
		}
	}
}
