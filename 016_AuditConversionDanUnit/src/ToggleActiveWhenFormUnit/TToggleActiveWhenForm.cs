// The dialog of unit ToggleActiveWhenFormUnit (not in the tree): when a time ("when") that holds data is unchecked on an
// audit step (TAuditStepFrame), asks whether that data moves to another time of the template's when-list or is deleted;
// the answer is a TCheckWhenOption and the chosen time's id. Controls created in code.
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ToggleActiveWhenFormUnit
{
	[TUnitName("ToggleActiveWhenFormUnit")]
	public enum TCheckWhenOption : byte { cwoMoveAllInfoToNewWhenObject, cwoDeleteAllInfoInWhenObject }

	[TUnitName("ToggleActiveWhenFormUnit")]
	public partial class TToggleActiveWhenForm : TForm
	{
		public TLabel InfoLabel;
		public TRadioButton MoveRadioButton;
		public TComboBox WhenComboBox;
		public TRadioButton DeleteRadioButton;
		public TButton OKButton;
		public TButton CancelButton_;
		internal readonly List<string> FWhenRefs = new List<string>();

		public TToggleActiveWhenForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Tidspunkt";
			ClientWidth = 420;
			ClientHeight = 180;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			InfoLabel = new TLabel(this) { Caption = "Tidspunktet indeholder data.", Left = 16, Top = 14, AutoSize = true };
			MoveRadioButton = new TRadioButton(this) { Caption = "Flyt alle oplysninger til tidspunktet:", Left = 16, Top = 42, Width = 380, Checked = true };
			WhenComboBox = new TComboBox(this) { Left = 36, Top = 68, Width = 360, DropDownStyle = ComboBoxStyle.DropDownList };
			DeleteRadioButton = new TRadioButton(this) { Caption = "Slet alle oplysninger", Left = 16, Top = 100, Width = 380 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 240, Top = 140 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 324, Top = 140 };
			Controls.AddRange(new Control[] { InfoLabel, MoveRadioButton, WhenComboBox, DeleteRadioButton, OKButton, CancelButton_ });
			AcceptButton = OKButton;
			CancelButton = CancelButton_;
		}

		/// <summary>Offers the template's other times (those the step does not use yet); false when cancelled. Moving
		/// needs a time: with none offered or chosen, only deleting is possible.</summary>
		public static bool ShowDlg(TForm.FormClassRef Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvAuditStepModelsUnit.TStepMd StepMd, string WhenRef, out TCheckWhenOption CheckWhenOption, out string NewWhenRef)
		{
			CheckWhenOption = TCheckWhenOption.cwoDeleteAllInfoInWhenObject;
			NewWhenRef = "";
			TToggleActiveWhenForm Form = new TToggleActiveWhenForm(null);
			try
			{
				MvModelUnit.ModelNode WhenList = MvAuditStepModelsUnit.TAuditStepHandler.FindWhenList(AppStorageUnit, 1);
				int Index = 0;
				if (WhenList != null)
					for (int I = 0; I < WhenList.ModelCount(); I++)
					{
						MvAuditStepModelsUnit.TShortStrMd When = WhenList.GetModel(I) as MvAuditStepModelsUnit.TShortStrMd;
						if (When == null || When.Id == WhenRef || StepMd.FindWhenRef(When.Id, ref Index)) continue;
						Form.FWhenRefs.Add(When.Id);
						Form.WhenComboBox.Items.Add(When.Value);
					}
				if (Form.FWhenRefs.Count > 0) Form.WhenComboBox.ItemIndex = 0;
				else { Form.MoveRadioButton.Enabled = false; Form.WhenComboBox.Enabled = false; Form.DeleteRadioButton.Checked = true; }
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				if (Form.MoveRadioButton.Checked && Form.WhenComboBox.ItemIndex >= 0)
				{
					CheckWhenOption = TCheckWhenOption.cwoMoveAllInfoToNewWhenObject;
					NewWhenRef = Form.FWhenRefs[Form.WhenComboBox.ItemIndex];
				}
				return true;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
