/*
 * Edits one control model in a modal dialog. ShowDialog copies the control's text, on and
 * special-risk flags, control type and test settings into the form, then shows it. The fields are
 * written back and true is returned only when the dialog closes with the OK result; on any other
 * result the model is left unchanged and false is returned. The form is created without an owner
 * and freed in a finally block, so it does not outlive the call.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvAuditStepModelsUnit;
using BaseAppStorageUnit;
using HelpSystemUnit;

namespace ActionControlFormUnit
{
	[TUnitNameAttribute("ActionControlFormUnit")]
	public partial class TActionControlForm : TForm
	{
		/// <summary>
		/// Modal result that ShowDialog compares against; only this result writes the edits back to
		/// the model.
		/// </summary>
		private const int mrOk = 1;
		
		public TLabel DescriptionLabel;
		public TEdit TextEdit;
		public TRadioButton ManualRadioButton;
		public TRadioButton Manuall_IT_dependentRadioButton;
		public TLabel Label1;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TCheckBox CompanyUseThisControlCheckBox;
		public TRadioButton AppRadioButton;
		public TCheckBox SpecialRiskCheckBox;
		public TCheckBox TestControlCheckBox;
		public TEdit TestOfControlEdit;
		public TLabel Label2;
		public TLabel TestOfControlLabel;
		public TShape Shape1;
		internal TBaseAppStorageUnit FAppStorageUnit;
		
		public void HelpButtonClick(System.Object Sender)
		{
			THelpSystem.ShowHelp("ActionControl_DLG");
		}
		
		public void HelpButtonKeyDown(System.Object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 pressed with no modifier keys opens the same help topic as the Help
			// button.
			if (Key == 112 && Shift == default(TShiftState)) this.HelpButtonClick(Sender);
		}
		
		[TMethodAttribute(4u)]
		public static bool ShowDialog(ActionControlFormHost Self, TBaseAppStorageUnit AppStorageUnit, TProcessMd ProcessMd, TCtrlMd CtrlMd)
		{
			TActionControlForm ActionControlForm;
			bool result = default;
			ActionControlForm = new TActionControlForm(null);
			try
			{
				ActionControlForm.FAppStorageUnit = AppStorageUnit;
				ActionControlForm.TextEdit.Text = CtrlMd.Text;
				ActionControlForm.CompanyUseThisControlCheckBox.Checked = CtrlMd.IsOn;
				ActionControlForm.SpecialRiskCheckBox.Checked = CtrlMd.SpecialRisk;
				// At most one of the three radio buttons matches the stored type; a tocBlank type
				// leaves all three unchecked.
				ActionControlForm.ManualRadioButton.Checked = CtrlMd.TypeOfControl == TTypeOfControl.tocManualControls;
				ActionControlForm.Manuall_IT_dependentRadioButton.Checked = CtrlMd.TypeOfControl == TTypeOfControl.tocManualControlsItDependent;
				ActionControlForm.AppRadioButton.Checked = CtrlMd.TypeOfControl == TTypeOfControl.tocApplicationControls;
				ActionControlForm.TestControlCheckBox.Checked = CtrlMd.TestIsOn;
				ActionControlForm.TestOfControlEdit.Text = CtrlMd.TestOfControl;
				if (ActionControlForm.ShowModal() == mrOk)
				{
					CtrlMd.Text = ActionControlForm.TextEdit.Text;
					CtrlMd.IsOn = ActionControlForm.CompanyUseThisControlCheckBox.Checked;
					CtrlMd.SpecialRisk = ActionControlForm.SpecialRiskCheckBox.Checked;
					// The radio buttons are tested in this order. When none is checked, as for a
					// control that started as tocBlank and was left unchanged, the type is stored
					// as tocBlank.
					if (ActionControlForm.ManualRadioButton.Checked) CtrlMd.TypeOfControl = TTypeOfControl.tocManualControls;
					else if (ActionControlForm.Manuall_IT_dependentRadioButton.Checked) CtrlMd.TypeOfControl = TTypeOfControl.tocManualControlsItDependent;
					else if (ActionControlForm.AppRadioButton.Checked) CtrlMd.TypeOfControl = TTypeOfControl.tocApplicationControls;
					else CtrlMd.TypeOfControl = TTypeOfControl.tocBlank;
					CtrlMd.TestIsOn = ActionControlForm.TestControlCheckBox.Checked;
					CtrlMd.TestOfControl = ActionControlForm.TestOfControlEdit.Text;
					result = true;
				}
			}
			finally
			{
				ActionControlForm.Free();
			}
			return result;
		}
		
		public TActionControlForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifierAttribute("CreateNew")]
		public TActionControlForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
	}
}
