/*
 * Shows the documentation-guide page: a grid of questions, one radio button per country-defined
 * amount of documentation, and a checkbox for transaction analysis. InitGui creates the top panel
 * frame, then calls Init to bind the view to the guide's model and InitVisual to apply colours,
 * build the radio buttons and set up the checkbox panel. The selected amount is stored as a string
 * in the model at the fixed amount-of-doc path. The checkbox sets or clears one bit of the model's
 * DocumentationOptions. Static helpers walk the navigation tree recursively to find or clear
 * visibility choices that were set by hand on nodes.
 */
using System;

using Elrevia.Vcl;
using Elrevia.Delphi;
using AuditBasicUnit;
using CYVEVIAMessagesUnit;
using MvUtilsUnit;
using ColorStyleUnit;
using ScaleUtilsUnit;


namespace MvDocumentationGuideViewUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("MvDocumentationGuideViewUnit")]
	public partial class TMvDocumentationGuideFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
	{
		public Elrevia.Vcl.TPanel MainTopPanel;
		public Elrevia.Vcl.TScrollBox ScrollBox1;
		public Elrevia.Vcl.TPanel MainPanel;
		public Elrevia.Vcl.TShape Shape2;
		public Elrevia.Vcl.TLabel Label1;
		public Elrevia.Vcl.TShape Shape4;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TShape Shape1;
		public Elrevia.Vcl.TLabel DescriptionLabel;
		public MvModelViewControlsUnit.TMvLabel QuestionMvLabel;
		public Elrevia.Vcl.TSpeedButton UpdateQuestionsSpeedButton;
		public MvModelViewControlsUnit.TMvMemo NotationMvMemo;
		public MvEndlessControlUnit.TMvEndless QuestionsMvEndless;
		public MvModelViewControlsUnit.TMvCheckBox YesMvCheckBox;
		public MvModelViewControlsUnit.TMvCheckBox NoMvCheckBox;
		public MvViewUnit.TView MvView;
		public Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
		public Elrevia.Vcl.TMenuItem Restoreallquestions1;
		public Elrevia.Vcl.TPanel DocLimitationPanel;
		public Elrevia.Vcl.TPanel TA_Panel;
		public Elrevia.Vcl.TCheckBox TA_CheckBox;
		public Elrevia.Vcl.TLabel TAHeader_Label;
		/// <summary>
		/// Holds the ratio from the most recent ChangeScale call. InitGui sets it to 1.
		/// </summary>
		internal double FScaleRatio;
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal MvDocumentationGuideUnit.TMvDocumentationGuideModel FFormData;
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		/// <summary>
		/// Nothing happens unless the user answers Yes to message 1364. On Yes, every row of the
		/// documentation-guide checklist grid is deleted (this step is skipped if the path resolves
		/// to no model), and the questions are reloaded from the file path that belongs to the
		/// model's class. Focus then moves to the notation memo.
		/// </summary>
		public void UpdateQuestionsSpeedButtonClick(object Sender)
		{
			string Message;
			MvModelUnit.TGridMd DocGuideChecklist;
			Message = TAuditBasic.GetMsgText(1364);
			if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Message, Elrevia.Vcl.TMsgDlgType.mtInformation, new Elrevia.Vcl.TMsgDlgBtn[]{Elrevia.Vcl.TMsgDlgBtn.mbYes, Elrevia.Vcl.TMsgDlgBtn.mbNo}, 0) == (int) Elrevia.Vcl.TModalResult.mrYes)
			{
				DocGuideChecklist = (MvModelUnit.TGridMd) TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/checklist");
				if (DocGuideChecklist != null)
					DocGuideChecklist.DeleteAllRows();
				FFormData.LoadQuestionList(MvDocumentationGuideUnit.TMvDocumentationGuideModel.QuestionFilePath(Elrevia.Delphi.Units.System.GetMetaFromObject(FFormData) as MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef));
				NotationMvMemo.SetFocus();
			}
		}

		/// <summary>
		/// Expects Sender to be a TRadioButton whose Tag holds its index, as AddAmountOfDocUI sets
		/// it. Any other sender type throws InvalidCastException.
		/// </summary>
		public void AmountOfDocRadioButtonClick(object Sender)
		{
			MvModelUnit.TStrMd DocAmountMetaData;
			CountrySpecificBaseUnit.TBaseCountrySpecific Country;
			Country = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific;
			DocAmountMetaData = (MvModelUnit.TStrMd) TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			// Calling with true gives the form of the id that AddAmountOfDocUI compares against
			// the stored value, while calling with false gives the button caption. So this line
			// writes back exactly the value that marks this button as checked.
			DocAmountMetaData.Value = Country.AmountOfDocumentationId(System.Convert.ToInt32(((Elrevia.Vcl.TRadioButton) Sender).Tag), true);
		}

		/// <summary>
		/// Only the country's first auditor option is toggled. For example, an option with ordinal
		/// 3 gives the mask 1&lt;&lt;3 = 8: checking the box ORs 8 into the set, and unchecking
		/// ANDs it with ~8. Ordinals of 8 or more fall outside the 8-bit mask, so they leave the
		/// set unchanged. The set is written back to the model in every case.
		/// </summary>
		public void TA_CheckBoxClick(object Sender)
		{
			MvDocumentationGuideUnit.TDocumentationOptionSet Options;
			MvDocumentationGuideUnit.TDocumentationOption AuditorIndexOption;
			Options = FFormData.DocumentationOptions;
			AuditorIndexOption = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific.AuditorDocumentationOption(0);
			if ((Sender as Elrevia.Vcl.TCheckBox).Checked)
			{
				if ((Int32) AuditorIndexOption < 8)
					Options = (MvDocumentationGuideUnit.TDocumentationOptionSet)((Int32) Options | 1 << ((Int32) AuditorIndexOption));
			}
			else if ((Int32) AuditorIndexOption < 8)
				Options = (MvDocumentationGuideUnit.TDocumentationOptionSet)(((Int32) Options & (~(1 << ((Int32) AuditorIndexOption)))));
			FFormData.DocumentationOptions = Options;
		}

		/// <summary>
		/// Clears the hand-set visibility on every node of the navigation tree, starting at the
		/// root that GetTreeModel(true) returns.
		/// </summary>
		internal void ResetManuallySetNode()
		{
			MvNavigationTreeUnit.TItemMd LRootNode;
			LRootNode = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).GetTreeModel(true);
			doResetManuallySetNode(LRootNode);
		}

		internal void CheckManuallySetNodes()
		{
			MvNavigationTreeUnit.TItemMd LRootNode;
			LRootNode = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).GetTreeModel(true);
			// The page reset runs only when at least one node was set by hand and the user does
			// not answer Yes.
			if (doCheckManuallySetNodes(LRootNode))
				if (TMEPMessages.AskMsg(983, "Du har tilpasset egne valg af sider, der skal vises, udover dem som dokumentationguiden foreslår. Ønsker du at holde dem??", TAskMsgBtn.AmbYes_No) != TAskMsgResult.AmrYes)
					ResetManuallySetNode();
		}

		/// <summary>
		/// TopPanel_Frame must already exist, because InitGui creates it before calling this
		/// method. The view is bound to the documentation guide's own model address, and the top
		/// panel's height comes from the top panel frame's Init.
		/// </summary>
		internal void Init()
		{
			MvView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).ModelManager;
			MvView.BaseAddress = FFormData.GetDocumentationGuideModel().GetAddress().GetAsString();
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, MvView.GetModel(""), true);
			TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
		}

		/// <summary>
		/// Applies the default colour scheme to the panels and to the question grid, and builds the
		/// radio buttons. The Yes and No checkbox captions are cleared, so the checkboxes show only
		/// their boxes.
		/// </summary>
		internal void InitVisual()
		{
			MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			ScrollBox1.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			MvEndlessControlUnit.TMvEndless Q = QuestionsMvEndless;
			Q.Color = TColorStyle.GetMainEndlessColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			Q.ColorActiveCell = TColorStyle.GetEndlessActiveCellColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			Q.ColorActiveRow = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			Q.ColorEvenRow = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			Q.ColorOddRow = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			Q.FixedColor = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			MvModelUnit.TStrMd DocAmountMetaData;
			CountrySpecificBaseUnit.TBaseCountrySpecific Country;
			MvDocumentationGuideUnit.TDocumentationOption AuditorIndexOption;
			DocAmountMetaData = (MvModelUnit.TStrMd) TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			AddAmountOfDocUI();
			YesMvCheckBox.Caption = "";
			NoMvCheckBox.Caption = "";
			QuestionsMvEndless.DefaultRowHeight = 18;
			Country = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific;
			if (Country.ShowAuditorDocumentationOptions() && Country.AuditorDocumentationOptionCount() > 0)
			{
				TA_Panel.Visible = true;
				TAHeader_Label.Caption = "Transaktionsanalyse";
				AuditorIndexOption = Country.AuditorDocumentationOption(0);
				// Tests the option's bit in DocumentationOptions. For example, with ordinal 2 and
				// options 5 (binary 101), 5 & 4 = 4, which is non-zero, so the box is checked. An
				// ordinal of 8 or more gives 0, so the box is unchecked.
				TA_CheckBox.Checked = ((Int32) AuditorIndexOption < 8 ? (Int32) FFormData.DocumentationOptions & 1 << ((Int32) AuditorIndexOption) : 0) != 0;
			}
			else
				TA_Panel.Visible = false;
		}

		/// <summary>
		/// Creates one radio button on DocLimitationPanel for each amount-of-documentation entry
		/// the country defines. A button is checked when the stored model value matches that
		/// entry's id, ignoring case. Each call adds new controls, so the method is meant to run
		/// once per frame.
		/// </summary>
		internal void AddAmountOfDocUI()
		{
			Elrevia.Vcl.TRadioButton RadioButton;
			int Idx, Top;
			CountrySpecificBaseUnit.TBaseCountrySpecific Country;
			MvModelUnit.TStrMd DocAmountMetaData = (MvModelUnit.TStrMd) TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			Elrevia.Vcl.TLabel Label;
			int PositionOffset = 0;
			Country = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific;
			int Limit = Country.AmountOfDocumentationCount() - 1;
			for (Idx = 0; Idx <= Limit; Idx ++)
			{
				// Buttons 0 to 2 go at y = Idx*15, giving 0, 15 and 30. From index 3 on, an extra
				// 8 pixels are added. At index 3 a heading label is inserted at (3<<4)+8 = 56, and
				// PositionOffset becomes 1, so button 3 lands at (3+1)*15+8 = 68 and button 4 at
				// 83. If the country has no entries, Limit is -1 and the loop does not run.
				Top = Idx > 2 ? 8 : 0;
				if (Top == 8 && Idx == 3)
				{
					Label = new TLabel(this);
					Label.Parent = DocLimitationPanel;
					Label.SetBounds(8, (Idx << 4) + Top, 400, 15);
					Label.Caption = "Andre erklæringer";
					Label.Font = new System.Drawing.Font(Label.Font.FontFamily, 8);
					PositionOffset = 1;
				}
				RadioButton = new TRadioButton(this);
				RadioButton.Parent = DocLimitationPanel;
				RadioButton.SetBounds(8, (Idx + PositionOffset) * 15 + Top, 400, 15);
				RadioButton.Tag = Idx;
				RadioButton.Caption = Country.AmountOfDocumentationId(Idx, false);
				RadioButton.Checked = Elrevia.Vcl.Units.SysUtils.SameText(DocAmountMetaData.Value, Country.AmountOfDocumentationId(Idx, true));
				RadioButton.OnClick = AmountOfDocRadioButtonClick;
				// Every button is created disabled.
				RadioButton.Enabled = false;
			}
			// The panel height is (count+1)*16 plus the TA panel's height plus 35. For example, 5
			// entries and a TA panel 40 high give 96+40+35 = 171. The TA panel is then pinned to
			// the bottom of the panel, at top 131.
			DocLimitationPanel.Height = ((Country.AmountOfDocumentationCount() + 1) << 4) + TA_Panel.Height + 35;
			TA_Panel.Top = DocLimitationPanel.Height - TA_Panel.Height;
		}

		/// <summary>
		/// The ratio is M/D, so 144/96 gives 1.5. If D is 0, the ratio is infinity, or NaN when M
		/// is also 0. In those cases OverflowException is thrown before any scaling. Otherwise the
		/// base class scales the controls, and then the speed button's image is rescaled.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
			double ss = System.Convert.ToDouble(M) / (D * 1.0);
			if (Double.IsInfinity(ss) || Double.IsNaN(ss))
				throw new System.OverflowException();
			FScaleRatio = ss;
			base.ChangeScale(M, D);
			TScaleUtils.ScaleImageAutoTransparent(TScaleUtils.ClassHandle.RtfScale, UpdateQuestionsSpeedButton);
		}

		/// <summary>
		/// Disposed_ makes a second call return at once, so the base destruction runs only once.
		/// </summary>
		public override void Destroy()
		{
			if (Disposed_ == true)
				return;
			base.Destroy();
			Disposed_ = true;
		}

		/// <summary>
		/// ParentGui is not read. The order matters: the two fields and TopPanel_Frame must be set
		/// before Init and InitVisual use them. The top panel frame is owned by this frame but
		/// placed inside MainTopPanel with that panel's bounds. After InitVisual, the TA panel
		/// setup runs again, this time also setting the checkbox caption from the option's text.
		/// </summary>
		public void InitGui(Elrevia.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
		{
			MvDocumentationGuideUnit.TDocumentationOption AuditorIndexOption;
			MvModelUnit.TStrMd DocAmountMetaData;
			CountrySpecificBaseUnit.TBaseCountrySpecific Country;
			MvDocumentationGuideUnit.TDocumentationOptionSet Options;
			FScaleRatio = 1;
			FAppStorageUnit = AppStorageUnit;
			FFormData = (MvDocumentationGuideUnit.TMvDocumentationGuideModel) AuditFormMd;
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(this);
			TopPanel_Frame.BoundsRect = MainTopPanel.BoundsRect;
			TopPanel_Frame.Parent = MainTopPanel;
			TopPanel_Frame.Visible = true;
			Init();
			InitVisual();
			Options = FFormData.DocumentationOptions;
			DocAmountMetaData = (MvModelUnit.TStrMd) TMvUtil.GetModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			Country = ((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific;
			if (Country.ShowAuditorDocumentationOptions() && Country.AuditorDocumentationOptionCount() > 0)
			{
				TA_Panel.Visible = true;
				TAHeader_Label.Caption = "Transaktionsanalyse";
				AuditorIndexOption = Country.AuditorDocumentationOption(0);
				TA_CheckBox.Caption = MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationOptionToStr(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, AuditorIndexOption, false);
				TA_CheckBox.Checked = ((Int32) AuditorIndexOption < 8 ? (Int32) Options & 1 << ((Int32) AuditorIndexOption) : 0) != 0;
			}
			else
				TA_Panel.Visible = false;
		}

		public void DoneGui()
		{
		}

		/// <summary>
		/// Uses the country-specific help id when the lookup returns true. Otherwise it returns the
		/// fixed guide id.
		/// </summary>
		public string GetHelpId()
		{
			string GetHelpId = default(string);
			string HelpId = default(string);
			if (((AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, Elrevia.Vcl.TControl.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvDocumentationGuideFrame.MvDocumentationGuideFrameClassRef), 0, out HelpId))
				GetHelpId = HelpId;
			else
				GetHelpId = "DokumentationsGuide_MONITOR";
			return GetHelpId;
		}

		static TMvDocumentationGuideFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvDocumentationGuideViewUnit.Units.MvDocumentationGuideViewUnit).TypeHandle);
		}

		public TMvDocumentationGuideFrame(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// CreateControls runs immediately after the base constructor, before InitGui can be
			// called.
			CreateControls();
		}

		/// <summary>
		/// Writes the field only when it is not already vsNotSet, so nodes that are already clear
		/// are left untouched.
		/// </summary>
		private static void doResetManuallySetNodeStart(MvNavigationTreeUnit.TItemMd aNode)
		{
			if (aNode.ManuallyChecked != MvNavigationTreeUnit.TVisible.vsNotSet)
				aNode.ManuallyChecked = MvNavigationTreeUnit.TVisible.vsNotSet;
		}
		
		/// <summary>
		/// Visits nodes depth-first: each node is cleared first, then its children are cleared in
		/// index order. A null node ends the walk for that branch. The returned Node is never
		/// assigned, so the method returns null.
		/// </summary>
		private static MvNavigationTreeUnit.TItemMd doResetManuallySetNode(MvNavigationTreeUnit.TItemMd ParentNode)
		{
			MvNavigationTreeUnit.TItemMd Node = default(MvNavigationTreeUnit.TItemMd);
			int I;
			if (ParentNode != null)
			{
				MvDocumentationGuideViewUnit.TMvDocumentationGuideFrame.doResetManuallySetNodeStart(ParentNode);
				int stop1 = ParentNode.ModelCount() - 1;
				I = 0;
				if (stop1 >= I)
				{
					stop1++;
					do
					{
						MvDocumentationGuideViewUnit.TMvDocumentationGuideFrame.doResetManuallySetNode((MvNavigationTreeUnit.TItemMd) ParentNode.GetModel(I));
						I += 1;
					}
					while (I != stop1);
				}
			}

			return Node;
		}
		
		/// <summary>
		/// Returns true as soon as this node, or any node below it, has ManuallyChecked set to
		/// something other than vsNotSet. Children are searched in order, and the search stops at
		/// the first hit. A null node, or a subtree with no set nodes, gives false.
		/// </summary>
		private static bool doCheckManuallySetNodes(MvNavigationTreeUnit.TItemMd ParentNode)
		{
			int I;
			bool Result = default(bool);
			if (ParentNode != null)
				if (ParentNode.ManuallyChecked != MvNavigationTreeUnit.TVisible.vsNotSet)
					Result = true;
				else
				{
					int stop1 = ParentNode.ModelCount() - 1;
					I = 0;
					if (stop1 >= I)
					{
						stop1++;
						do
						{
							Result = MvDocumentationGuideViewUnit.TMvDocumentationGuideFrame.doCheckManuallySetNodes((MvNavigationTreeUnit.TItemMd) ParentNode.GetModel(I));
							if (Result)
								break;
							I += 1;
						}
						while (I != stop1);
					}
				}

			return Result;
		}
	}
}
