/*
 * Edits one WCGW model in a modal dialog: its text, on and special-risk flags, the audit claims it
 * covers and the process controls it refers to. ShowDialog fills one check list from the models of
 * the post type found by PostTypeRef and another from the process's controls. In each list, the
 * entries the WCGW already references start out checked. After the OK result both lists are read
 * back by index, so item i in each list must stay aligned with model i of its source. On any other
 * result the WCGW is left unchanged.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using static Elrevia.Vcl.Units.Forms;
using MvAuditStepModelsUnit;
using BaseAppStorageUnit;
using HelpSystemUnit;

namespace ActionWcgwFormUnit
{
	[TUnitNameAttribute("ActionWcgwFormUnit")]
	public partial class TActionWcgwForm : TForm
	{
		private const int mrOk = 1;
		
		public TLabel DescriptionLabel;
		public TEdit DescriptionEdit;
		public TLabel AuditClaimsLabel;
		public TCheckListBox AuditClaimsCheckListBox;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public TCheckBox IsOnCheckBox;
		public TCheckBox SpecialRiskCheckBox;
		public TCheckListBox ControlsCheckListBox;
		public TLabel ControlsLabel;
		public TShape Shape1;
		internal TBaseAppStorageUnit FAppStorageUnit;
		
		public void HelpButtonClick(System.Object Sender)
		{
			THelpSystem.ShowHelp("ActionWCGW_DLG");
		}
		
		public void FormKeyDown(System.Object Sender, ref ushort Key, TShiftState Shift)
		{
			// Key code 112 with no modifier keys shows the same help topic as the Help button.
			if (Key == 112 && Shift == default(TShiftState)) this.HelpButtonClick(Sender);
		}
		
		public void FormCreate(System.Object Sender)
		{
			// Above 96 DPI, the item heights of both check lists are scaled by PixelsPerInch / 96;
			// for example, a height of 16 becomes 24 at 144 DPI.
			if (Screen.PixelsPerInch > 96f)
			{
				this.AuditClaimsCheckListBox.ItemHeight = checked((int)System.Math.Round(checked((double)this.AuditClaimsCheckListBox.ItemHeight / 96f * Screen.PixelsPerInch)));
				this.ControlsCheckListBox.ItemHeight = checked((int)System.Math.Round(checked((double)this.ControlsCheckListBox.ItemHeight / 96f * Screen.PixelsPerInch)));
			}
		}
		
		[TMethodAttribute(4u)]
		public static bool ShowDialog(ActionWcgwFormHost Self, TBaseAppStorageUnit AppStorageUnit, TProcessMd ProcessMd, TWcgwMd WcgwMd, string PostTypeRef)
		{
			int i;
			TActionWcgwForm ActionWcgwForm;
			TPostTypeMd PostTypeMd;
			TShortStrMd ShortStrModel;
			TCtrlMd CtrlMd;
			string AccountClaimRefs;
			bool result = default;
			ActionWcgwForm = new TActionWcgwForm(null);
			try
			{
				ActionWcgwForm.FAppStorageUnit = AppStorageUnit;
				ActionWcgwForm.DescriptionEdit.Text = WcgwMd.Text;
				ActionWcgwForm.IsOnCheckBox.Checked = WcgwMd.IsOn;
				ActionWcgwForm.SpecialRiskCheckBox.Checked = WcgwMd.SpecialRisk;
				PostTypeMd = TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, PostTypeRef, 1);
				{
					int _to;
					_to = PostTypeMd.ModelCount() - 1;
					for (i = 0; i <= _to; i++)
					{
						ShortStrModel = (TShortStrMd)PostTypeMd.GetModel(i);
						ActionWcgwForm.AuditClaimsCheckListBox.Items.Add(ShortStrModel.Value + " [" + ShortStrModel.ShortValue + "]");
						// A claim starts checked when its Id is found in the WCGW's
						// AccountClaimRefs text, as tested by ExistInList.
						ActionWcgwForm.AuditClaimsCheckListBox.set_Checked(i, TAuditStepHandler.ExistInList(TAuditStepHandler.AuditStepHandlerFactory.Instance, ShortStrModel.Id, WcgwMd.AccountClaimRefs));
					}
				}
				{
					int _to;
					_to = ProcessMd.CtrlCount - 1;
					for (i = 0; i <= _to; i++)
					{
						CtrlMd = ProcessMd[i];
						ActionWcgwForm.ControlsCheckListBox.Items.Add(CtrlMd.Text);
						ActionWcgwForm.ControlsCheckListBox.set_Checked(i, WcgwMd.CtrlRefs.IndexOf(CtrlMd.Id) >= 0);
					}
				}
				if (ActionWcgwForm.ShowModal() == mrOk)
				{
					WcgwMd.Text = ActionWcgwForm.DescriptionEdit.Text;
					WcgwMd.IsOn = ActionWcgwForm.IsOnCheckBox.Checked;
					WcgwMd.SpecialRisk = ActionWcgwForm.SpecialRiskCheckBox.Checked;
					// Rebuilt from scratch as a comma-separated list of Ids in post-type order.
					// Checking claims 0 and 2 with Ids A and C gives A,C, and checking none gives
					// an empty string.
					AccountClaimRefs = "";
					{
						int _to;
						_to = PostTypeMd.ModelCount() - 1;
						for (i = 0; i <= _to; i++)
						{
							if (ActionWcgwForm.AuditClaimsCheckListBox.get_Checked(i))
							{
								if (AccountClaimRefs != "") AccountClaimRefs += ",";
								AccountClaimRefs += ((TShortStrMd)PostTypeMd.GetModel(i)).Id;
							}
						}
					}
					WcgwMd.AccountClaimRefs = AccountClaimRefs;
					// CtrlRefs is cleared and refilled with the Ids of the checked controls, so
					// unchecking a control drops its reference. The new order follows the
					// process's control order.
					WcgwMd.CtrlRefs.Clear();
					{
						int _to;
						_to = ProcessMd.CtrlCount - 1;
						for (i = 0; i <= _to; i++)
						{
							CtrlMd = ProcessMd[i];
							if (ActionWcgwForm.ControlsCheckListBox.get_Checked(i)) WcgwMd.CtrlRefs.Add(CtrlMd.Id);
						}
					}
					result = true;
				}
			}
			finally
			{
				ActionWcgwForm.Free();
			}
			return result;
		}
		
		public TActionWcgwForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifierAttribute("CreateNew")]
		public TActionWcgwForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
	}
}
