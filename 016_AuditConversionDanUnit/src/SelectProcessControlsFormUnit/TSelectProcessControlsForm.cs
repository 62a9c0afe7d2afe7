/*
 * Lets the user pick controls of a process model from a check list and returns the picked ones as
 * text. UpdateList gathers the controls that are on and referenced by WCGWs that are on, skipping
 * duplicates. It keeps only those that pass the special-risk filters and lists their texts.
 * FCtrlGuidList holds their Ids in the same order, so check list item i belongs to Id i.
 * ShowDialog runs UpdateList before ShowModal and, on the OK result, returns GetList's text
 * through SelectedControlsStr; on any other result that string is unchanged.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using static Elrevia.Vcl.Units.Forms;
using MvAuditStepModelsUnit;
using HelpSystemUnit;

namespace SelectProcessControlsFormUnit
{
	[TUnitNameAttribute("SelectProcessControlsFormUnit")]
	public partial class TSelectProcessControlsForm : TForm
	{
		private const int mrOk = 1;
		
		public TCheckListBox CheckListBox;
		public TLabel Label1;
		public TButton OkButton;
		public TButton CancelButton;
		public TButton HelpButton;
		internal TProcessMd FProcessMd;
		/// <summary>
		/// Control Ids in the same order as the check list items; GetList looks them up by item
		/// index.
		/// </summary>
		internal TStringList FCtrlGuidList;
		
		public void FormCreate(System.Object Sender)
		{
			this.FProcessMd = null;
			// UpdateList begins by clearing this list, so it must exist before UpdateList runs.
			this.FCtrlGuidList = new TStringList();
			if (Screen.PixelsPerInch > 96f) this.CheckListBox.ItemHeight = checked((int)System.Math.Round(checked((double)this.CheckListBox.ItemHeight / 96f * Screen.PixelsPerInch)));
		}
		
		public void HelpButtonClick(System.Object Sender)
		{
			THelpSystem.ShowHelp("SelectProcessControls_DLG");
		}
		
		public void FormKeyDown(System.Object Sender, ref ushort Key, TShiftState Shift)
		{
			if (Key == 112 && Shift == default(TShiftState)) this.HelpButtonClick(Sender);
		}
		
		internal void UpdateList(TProcessMd ProcessMd, bool ShowControlsWithSpecialRisk, bool ShowControlsWithNoSpecialRisk)
		{
			int j;
			int i;
			TCtrlMd CtrlMd;
			TWcgwMd WcgwMd;
			this.FCtrlGuidList.Clear();
			{
				// Kept so that GetList can resolve the listed Ids later. A null process lists
				// nothing.
				this.FProcessMd = ProcessMd;
				if (ProcessMd != null)
				{
					this.FCtrlGuidList = new TStringList();
					int _to1;
					_to1 = ProcessMd.WcgwCount - 1;
					for (j = 0; j <= _to1; j++)
					{
						WcgwMd = ProcessMd.get_Wcgws(j);
						if (WcgwMd.IsOn)
						{
							int _to2;
							_to2 = WcgwMd.CtrlRefs.Count - 1;
							for (i = 0; i <= _to2; i++)
							{
								CtrlMd = ProcessMd.FindCtrlRef(WcgwMd.CtrlRefs.get_Strings(i));
								// An Id already collected from an earlier WCGW is skipped, as is
								// one that does not resolve to a control or whose control is off.
								if (this.FCtrlGuidList.IndexOf(WcgwMd.CtrlRefs.get_Strings(i)) == -1 && (CtrlMd != null) && CtrlMd.IsOn)
								{
									// A control passes when special-risk controls are requested
									// and it has special risk, or when non-special controls are
									// requested and it has none. With both flags false, nothing is
									// listed.
									if (ShowControlsWithSpecialRisk && CtrlMd.SpecialRisk || ShowControlsWithNoSpecialRisk && !CtrlMd.SpecialRisk) this.FCtrlGuidList.Add(WcgwMd.CtrlRefs.get_Strings(i));
								}
							}
						}
					}
					int _to3;
					_to3 = FCtrlGuidList.Count - 1;
					for (j = 0; j <= _to3; j++)
					{
						CtrlMd = ProcessMd.FindCtrlRef(FCtrlGuidList.get_Strings(j));
						this.CheckListBox.Items.Add(CtrlMd.Text);
					}
				}
			}
		}
		
		/// <summary>
		/// Joins the checked item texts with CRLF. With WithTestOfCtrls, a control whose TestIsOn
		/// is set adds its TestOfControl on the next line, indented by two spaces. For example,
		/// checking A and B, where B has test text T, gives A, CRLF, B, CRLF, two spaces, T. With
		/// nothing checked the result is an empty string.
		/// </summary>
		public string GetList(bool WithTestOfCtrls)
		{
			int i, _to;
			TCtrlMd CtrlMd;
			string result;
			result = "";
			_to = ((TCustomListBox)this.CheckListBox).Count - 1;
			for (i = 0; i <= _to; i++)
			{
				if (this.CheckListBox.get_Checked(i))
				{
					if (result != "") result += "\r\n";
					result += this.CheckListBox.Items.get_Strings(i);
					if (WithTestOfCtrls)
					{
						CtrlMd = this.FProcessMd.FindCtrlRef(FCtrlGuidList.get_Strings(i));
						if (CtrlMd.TestIsOn) result = result + "\r\n" + "  " + CtrlMd.TestOfControl;
					}
				}
			}
			return result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ShowDialog(SelectProcessControlsFormHost Self, TProcessMd ProcessMd, bool ShowControlsWithSpecialRisk, bool ShowControlsWithNoSpecialRisk, bool AddTestOfCtrlText, ref string SelectedControlsStr)
		{
			TSelectProcessControlsForm SelectProcessControlsForm;
			bool result = default;
			SelectProcessControlsForm = new TSelectProcessControlsForm(null);
			try
			{
				SelectProcessControlsForm.UpdateList(ProcessMd, ShowControlsWithSpecialRisk, ShowControlsWithNoSpecialRisk);
				if (SelectProcessControlsForm.ShowModal() == mrOk)
				{
					SelectedControlsStr = SelectProcessControlsForm.GetList(AddTestOfCtrlText);
					result = true;
				}
			}
			finally
			{
				SelectProcessControlsForm.Free();
			}
			return result;
		}
		
		public TSelectProcessControlsForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[TIdentifierAttribute("CreateNew")]
		public TSelectProcessControlsForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.CustomFormCreateOption CreateOption = default(TCustomForm.CustomFormCreateOption)) : base(AOwner, Dummy, CreateOption)
		{
		}
	}
}
