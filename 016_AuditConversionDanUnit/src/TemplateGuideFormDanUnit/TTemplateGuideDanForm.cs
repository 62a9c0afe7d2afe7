/*
 * Runs a modal, multi-page guide for choosing a chart-of-accounts grouping, an account row manager
 * template, an audit step template group and document templates, plus year-conversion tasks when a
 * new year is being created. ShowDlg creates the form, hands it a TTemplateGuideRec and shows it
 * modally. It assigns the form's record back to the caller only when the dialog closes with mrOk.
 * The static UpdateFromTemplate applies a record's choices to the storage unit, and
 * DefaultTemplate fills in defaults without any dialog. Inside the form, click handlers pass bit
 * flags to UpdateValues, which cascades related control changes under the static StopRec guard and
 * then refreshes the wizard buttons. Page 4 lazily builds a template-file frame that edits the
 * same record by reference.
 */
using System;
using Elrevia.Vcl;

namespace TemplateGuideFormDanUnit
{
	[global::Elrevia.Delphi.TUnitNameAttribute("TemplateGuideFormDanUnit")]
	public partial class TTemplateGuideDanForm : global::Elrevia.Vcl.TForm
	{
		#region Fields
		/// <summary>
		/// Wizard pages. Normal runs use pages 0 to 4; page 5, the year-conversion page, is
		/// reachable only when the record's CalledFromNewYear is set.
		/// </summary>
		public global::Elrevia.Vcl.TNotebook NbkGuide;
		
		public global::Elrevia.Vcl.TLabel LblWp;
		
		public global::Elrevia.Vcl.TLabel LblAvsn;
		
		/// <summary>
		/// Chart-of-accounts grouping. Its ItemIndex is translated to and from language-specific
		/// strings by TranslateStringToChartOfAccountsGroupIndex and
		/// TranslateChartOfAccountsGroupToString.
		/// </summary>
		public global::Elrevia.Vcl.TRadioGroup GrpAccount;
		
		public global::Elrevia.Vcl.TButton BtnPrev;
		
		public global::Elrevia.Vcl.TButton BtnNext;
		
		public global::Elrevia.Vcl.TButton BtnPrint;
		
		public global::Elrevia.Vcl.TButton BtnCancel;
		
		public global::Elrevia.Vcl.TGroupBox GrpAvsn;
		
		/// <summary>
		/// When checked, no row manager entry in LstAvsn is selected; UpdateValues keeps the two
		/// mutually exclusive.
		/// </summary>
		public global::Elrevia.Vcl.TCheckBox ChkBehallAvsn;
		
		/// <summary>
		/// Filled by ReadAvsnTemplates. Entry i shows the Description of item i in FMetaDataList,
		/// so the two lists share indexes.
		/// </summary>
		public global::Elrevia.Vcl.TListBox LstAvsn;
		
		public global::Elrevia.Vcl.TRadioGroup GrpAsStatus;
		
		public global::Elrevia.Vcl.TPanel PnlStatus;
		
		public global::Elrevia.Vcl.TPanel PnlBmpMsg;
		
		public global::Elrevia.Vcl.TPanel PnlTxtMsg;
		
		public global::Elrevia.Vcl.TLabel LblAtgMall;
		
		public global::Elrevia.Vcl.TListBox LstAtgTemplate;
		
		public global::Elrevia.Vcl.TImage ImgErrBmp;
		
		public global::Elrevia.Vcl.TShape PageOneShape;
		
		public global::Elrevia.Vcl.TLabel LblAtgBank;
		
		public global::Elrevia.Vcl.TLabel Label1;
		
		public global::Elrevia.Vcl.TShape Shape1;
		
		public global::Elrevia.Vcl.TLabel Label2;
		
		public global::Elrevia.Vcl.TLabel Label3;
		
		public global::Elrevia.Vcl.TLabel Label4;
		
		public global::Elrevia.Vcl.TCheckBox KeepIntervalsCheckBox;
		
		public global::Elrevia.Vcl.TPanel Template_Panel;
		
		public global::Elrevia.Vcl.TPanel TemplateFileListFramePanel;
		
		public global::Elrevia.Vcl.TBevel Bevel4;
		
		public global::Elrevia.Vcl.TShape Shape4;
		
		public global::Elrevia.Vcl.TShape Shape5;
		
		public global::Elrevia.Vcl.TShape Shape6;
		
		public global::Elrevia.Vcl.TShape Shape7;
		
		public global::Elrevia.Vcl.TShape Shape8;
		
		public global::Elrevia.Vcl.TShape Shape9;
		
		/// <summary>
		/// Template group. Indexes 0 to 3 are the Revision, Review, Utv and Assistance step
		/// templates, 4 is the own-company template and 5 is the fallback. SetDefaultValues and
		/// SetGrpRtgRadioButtons both use this same order.
		/// </summary>
		public global::Elrevia.Vcl.TRadioGroup GrpRtg;
		
		public global::Elrevia.Vcl.TPanel CurrentTemplatesList_Panel;
		
		public global::Elrevia.Vcl.TShape Shape13;
		
		public global::Elrevia.Vcl.TCheckBox ExistingDocTemplates_CheckBox;
		
		public global::Elrevia.Vcl.TShape Shape12;
		
		public global::Elrevia.Vcl.TPanel Panel1;
		
		public global::Elrevia.Vcl.TShape Shape15;
		
		public global::Elrevia.Vcl.TPanel ConvertPanel;
		
		public global::Elrevia.Vcl.TLabel ConversionByTask_Label;
		
		public global::Elrevia.Vcl.TLabel ConversionByTask_HelpText_Label;
		
		/// <summary>
		/// One item per enabled conversion type, each carrying a TConvObj as its object. Filled by
		/// FillYearConv_CheckListBox and read back by ShowDlg.
		/// </summary>
		public global::Elrevia.Vcl.TCheckListBox YearConv_CheckListBox;
		
		public global::Elrevia.Vcl.TMemo Explanation_Memo;
		
		public global::Elrevia.Vcl.TLabel YearConversionOfPagesAndSign_Label;
		
		public global::Elrevia.Vcl.TLabel GuidePage_HelpText_Label;
		
		public global::Elrevia.Vcl.TCheckBox UseSelectionQueriesCheckBox;
		
		public global::Elrevia.Vcl.TLabel Label5;
		
		public global::Elrevia.Vcl.TLabel Label6;
		
		public global::Elrevia.Vcl.TShape Shape2;
		
		public global::Elrevia.Vcl.TShape Shape3;
		
		public global::MvModelViewControlsUnit.TMvLabel QuestionMvLabel;
		
		public global::Elrevia.Vcl.TSpeedButton UpdateQuestionsSpeedButton;
		
		public global::MvModelViewControlsUnit.TMvCheckBox YesMvCheckBox;
		
		public global::MvModelViewControlsUnit.TMvCheckBox NoMvCheckBox;
		
		public global::Elrevia.Vcl.TPopupMenu Checklist_PopupMenu;
		
		public global::Elrevia.Vcl.TMenuItem Restoreallquestions1Ny;
		
		public global::MvEndlessControlUnit.TMvEndless QuestionsMvEndless;
		
		public global::MvViewUnit.TView MvView;
		
		/// <summary>
		/// Host for the radio buttons that FormActivate creates at run time, one per documentation
		/// level.
		/// </summary>
		public global::Elrevia.Vcl.TPanel DocLimitationPanel;
		
		public global::Elrevia.Vcl.TLabel ChoosenRowmanager_Label;
		
		public global::Elrevia.Vcl.TLabel Label7;
		
		public global::Elrevia.Vcl.TLabel Label8;
		
		/// <summary>
		/// Lists the document templates already in storage. Delete_ButtonClick removes the checked
		/// entries.
		/// </summary>
		public global::Elrevia.Vcl.TCheckListBox CurrentTemplatesList_CheckListBox;
		
		public global::Elrevia.Vcl.TButton Delete_Button;
		
		public global::Elrevia.Vcl.TPanel ChoosenATG_Panel;
		
		public global::Elrevia.Vcl.TLabel ChoosenATG_Label;
		
		public global::Elrevia.Vcl.TLabel ChoosenATG_Head_Label;
		
		/// <summary>
		/// Working set of the user's choices. ShowDlg assigns it before ShowModal, and almost every
		/// method reads or writes it. InitTemplateList and UpdateWpTemplate pass it by ref so the
		/// frame can change it.
		/// </summary>
		internal global::TemplateGuideTypeUnit.TTemplateGuideRec _TemplateGuideRec;
		
		/// <summary>
		/// Created by ReadAtgTemplates and freed in FormClose.
		/// </summary>
		internal global::Elrevia.Vcl.TObjectList _AuditStepTemplateList;
		
		/// <summary>
		/// Sorted collection of available document templates. ReadWpTemplates builds it again on
		/// each visit to page 4, it is handed to the frame, and FormClose frees it.
		/// </summary>
		internal global::SortedObjectListUnit.TSortedObjectList _WpColl;
		
		/// <summary>
		/// Template metadata shown in LstAvsn. Created in FormShow, refilled by ReadAvsnTemplates,
		/// freed in FormClose.
		/// </summary>
		internal global::Elrevia.Vcl.TObjectList FMetaDataList;
		
		internal global::MvDocumentationGuideUnit.TMvDocumentationGuideModel FFormData;
		
		/// <summary>
		/// Created once by Init and parented to TemplateFileListFramePanel.
		/// </summary>
		internal global::TemplateFileListFrameUnit.TTemplateFileList_Frame TemplateFileListPanelFrame;
		
		/// <summary>
		/// Assigned through the AuditFormMd property by ShowDlg before the form is shown.
		/// FormActivate needs it to find the documentation guide address.
		/// </summary>
		internal global::AuditFormMdUnit.TAuditFormMd FAuditFormMd;
		
		internal string FTemplateFileName;
		
		/// <summary>
		/// Last documentation id written by AmountOfDocRadioButtonClick.
		/// </summary>
		internal string FDocumentationId;
		
		/// <summary>
		/// Set on the first FormActivate so that later activations do not create the documentation
		/// radio buttons a second time.
		/// </summary>
		private bool FDocButtonsBuilt;
		#endregion Fields
		
		#region Constructors
		public TTemplateGuideDanForm(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Pass-through to the base form's CreateNew-style constructor.
		/// </summary>
		[global::Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TTemplateGuideDanForm(global::System.ComponentModel.Component AOwner, int Dummy, global::Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption) : base(AOwner, Dummy, CreateOption)
		{
		}
		#endregion Constructors
		
		#region Methods
		public void FormCreate(object Sender)
		{
			// Clears the shared re-entrancy guard, so that a stale true value cannot make every
			// UpdateValues call do nothing.
			global::TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.StopRec = false;
			NbkGuide.PageIndex = 0;
		}
		
		/// <summary>
		/// Steps back one page. Flag 1 makes UpdateValues run CheckPage for the newly shown page
		/// and refresh the buttons.
		/// </summary>
		public void BtnPrevClick(object Sender)
		{
			if (NbkGuide.PageIndex > 0)
			{
				NbkGuide.PageIndex = NbkGuide.PageIndex - 1;
				UpdateValues(1);
			}
		}
		
		/// <summary>
		/// Pages 0 to 3 advance through UpdateValues. From page 4 onward, the only move is to page
		/// 5, and only for a new year; that step fills the conversion list and refreshes the
		/// buttons directly. On the last page the button carries mrOk, so clicking it closes the
		/// modal form instead.
		/// </summary>
		public void BtnNextClick(object Sender)
		{
			if (NbkGuide.PageIndex < 4)
			{
				NbkGuide.PageIndex = NbkGuide.PageIndex + 1;
				UpdateValues(1);
			}
			else if (_TemplateGuideRec.CalledFromNewYear)
			{
				if (NbkGuide.PageIndex < 5)
				{
					NbkGuide.PageIndex = NbkGuide.PageIndex + 1;
					FillYearConv_CheckListBox();
					SetButtonStatus();
				}
			}
		}
		
		public void BtnHelpClick(object Sender)
		{
			global::HelpSystemUnit.THelpSystem.ShowHelp("TemplateGuide_DLG");
		}
		
		public void ChkAllClick(object Sender)
		{
			UpdateValues(256);
		}
		
		/// <summary>
		/// FMetaDataList must exist before SetDefaultValues and UpdateValues run, because the 65535
		/// mask sets flag 4, which calls ReadAvsnTemplates and clears this list. For a new year,
		/// the guide then opens on page 3 instead of page 0.
		/// </summary>
		public void FormShow(object Sender)
		{
			FMetaDataList = new global::Elrevia.Vcl.TObjectList();
			SetDefaultValues();
			UpdateValues(65535);
			if (_TemplateGuideRec.CalledFromNewYear)
			{
				if (NbkGuide.PageIndex < 1)
					NbkGuide.PageIndex = NbkGuide.PageIndex + 3;
			}
		}
		
		public void GrpAccountClick(object Sender)
		{
			UpdateValues(4);
		}
		
		/// <summary>
		/// Frees the lists owned by the form. The ?. operator skips any list that was never
		/// created, for example _WpColl when page 4 was never reached.
		/// </summary>
		public void FormClose(object Sender, ref global::Elrevia.Vcl.TCloseAction Action)
		{
			FMetaDataList?.Free();
			_AuditStepTemplateList?.Free();
			_WpColl?.Free();
		}
		
		public void ChkBehallAvsnClick(object Sender)
		{
			UpdateValues(8);
		}
		
		public void LstAvsnClick(object Sender)
		{
			UpdateValues(16);
		}
		
		public void LstWpTemplateClick(object Sender)
		{
			UpdateValues(128);
		}
		
		public void OptAtgMallClick(object Sender)
		{
			UpdateValues(32);
		}
		
		public void LstAtgTemplateClick(object Sender)
		{
			UpdateValues(64);
		}
		
		public void ChkNoDocsClick(object Sender)
		{
		}
		
		/// <summary>
		/// Key code 112 opens help, but only when no modifier keys are held (Shift == 0).
		/// </summary>
		public void FormKeyDown(object Sender, ref ushort Key, global::Elrevia.Vcl.TShiftState Shift)
		{
			if (Key == 112)
			{
				if (Shift == 0)
					BtnHelpClick(Sender);
			}
		}
		
		public void GrpRtgClick(object Sender)
		{
			UpdateValues(32);
		}
		
		public void ExistingDocTemplates_CheckBoxClick(object Sender)
		{
			if (((global::Elrevia.Vcl.TCheckBox)Sender).Checked)
				CurrentTemplatesList_CheckListBox.Visible = true;
			else
				CurrentTemplatesList_CheckListBox.Visible = false;
			// The delete button is shown and hidden together with the template list.
			Delete_Button.Visible = CurrentTemplatesList_CheckListBox.Visible;
		}
		
		public void KeepIntervalsCheckBoxClick(object Sender)
		{
		}
		
		/// <summary>
		/// Shows the help text of the clicked conversion item, taken from the TConvObj stored
		/// alongside it.
		/// </summary>
		public void YearConv_CheckListBoxClick(object Sender)
		{
			global::Elrevia.Vcl.TCheckListBox listBox = (global::Elrevia.Vcl.TCheckListBox)Sender;
			Explanation_Memo.Clear();
			Explanation_Memo.Text = ((global::YearConvTaskDialog.TConvObj)listBox.Items.get_Objects(listBox.ItemIndex)).ConvHelpText;
		}
		
		/// <summary>
		/// Copies the checked state of every item back into its TConvObj, so that ShowDlg can
		/// persist the values after the dialog closes.
		/// </summary>
		public void YearConv_CheckListBoxClickCheck(object Sender)
		{
			global::Elrevia.Vcl.TCheckListBox listBox = (global::Elrevia.Vcl.TCheckListBox)Sender;
			for (int i = 0; i < listBox.Count; i++)
			{
				((global::YearConvTaskDialog.TConvObj)listBox.Items.get_Objects(i)).ConvChecked = listBox.get_Checked(i);
			}
		}
		
		/// <summary>
		/// After a yes answer, deletes every row of the checklist grid of the first year, if that
		/// grid model exists. It then reloads the question list from the path returned by the
		/// model's class-level QuestionFilePath. The reload runs even when the grid is not found.
		/// </summary>
		public void UpdateQuestionsSpeedButtonClick(object Sender)
		{
			global::MvModelUnit.TGridMd fGrid;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			string Msg;
			Msg = global::AuditBasicUnit.TAuditBasic.GetMsgText(1364);
			
			if (global::AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(Msg, global::Elrevia.Vcl.TMsgDlgType.mtInformation, new global::Elrevia.Vcl.TMsgDlgBtn[] { global::Elrevia.Vcl.TMsgDlgBtn.mbYes, global::Elrevia.Vcl.TMsgDlgBtn.mbNo }, 0) == (int)global::Elrevia.Vcl.TModalResult.mrYes)
			{
				storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
				fGrid = (global::MvModelUnit.TGridMd)global::MvUtilsUnit.TMvUtil.GetModel(storage, "/root/years[1]/fundamentaldata/documentation-guide/checklist");
				if (fGrid != null)
					fGrid.DeleteAllRows();
				FFormData.LoadQuestionList(global::MvDocumentationGuideUnit.TMvDocumentationGuideModel.QuestionFilePath(global::Elrevia.Delphi.Units.System.GetMetaFromObject(FFormData) as global::MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef));
			}
		}
		
		/// <summary>
		/// The radio button's Tag is its documentation level index. The country-specific id for
		/// that index is stored in the amount-of-doc model and mapped to a step template option. An
		/// id that matches no branch leaves AuditStepTemplate unchanged. The switch then picks the
		/// GrpRtg button to select and a mask of buttons to disable.
		/// </summary>
		public void AmountOfDocRadioButtonClick(object Sender)
		{
			global::MvModelUnit.TStrMd docmd;
			global::CountrySpecificBaseUnit.TBaseCountrySpecific cs;
			cs = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.CountrySpecific;
			docmd = (global::MvModelUnit.TStrMd)global::MvUtilsUnit.TMvUtil.GetModel(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			docmd.Value = cs.AmountOfDocumentationId(Convert.ToInt32(((global::Elrevia.Vcl.TRadioButton)Sender).Tag), true);
			FDocumentationId = docmd.Value;
			if ((FDocumentationId == "full") || (FDocumentationId == "limited") || (FDocumentationId == "minimal"))
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate;
			}
			else if (FDocumentationId == "fullmin")
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate;
			}
			else if (FDocumentationId == "fulllim")
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate;
			}
			else if (FDocumentationId == "fullfull")
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate;
			}
			else if (FDocumentationId == "fulladd")
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate;
			}
			else if (FDocumentationId == "fullacc")
			{
				_TemplateGuideRec.AuditStepTemplate = global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate;
			}
			switch (_TemplateGuideRec.AuditStepTemplate)
			{
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate:
				{
					// Mask 0x0F sets bits 0 to 3, which disables buttons 0 to 3 and leaves 4 and 5
					// available. Example: the id "fullmin" ends here and selects button 4, unless
					// an old document template exists.
					SetGrpRtgRadioButtons(4, 0x0F);
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate:
				{
					// Mask 0x0E disables buttons 1, 2 and 3; buttons 0, 4 and 5 stay enabled.
					SetGrpRtgRadioButtons(0, 0x0E);
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate:
				{
					SetGrpRtgRadioButtons(1, 0x0D);
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate:
				{
					SetGrpRtgRadioButtons(2, 0x0B);
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate:
				{
					// Mask 0x07 disables buttons 0, 1 and 2, so button 3 stays selectable.
					SetGrpRtgRadioButtons(3, 0x07);
					break;
				}
				
				default:
				{
					SetGrpRtgRadioButtons(5, 0x07);
					break;
				}
				
			}
		}
		
		/// <summary>
		/// Builds one radio button per documentation level the first time the form is activated.
		/// The buttons are owned by the form, so later activations keep the same set on the
		/// panel.
		/// </summary>
		public void FormActivate(object Sender)
		{
			string docguideaddress;
			global::Elrevia.Vcl.TRadioButton b;
			global::System.Int32 j;
			global::CountrySpecificBaseUnit.TBaseCountrySpecific i;
			global::System.Int32 maxj;
			global::MvModelUnit.TStrMd docmd;
			MvView.ModelManager = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ModelManager;
			docguideaddress = ((global::MvDocumentationGuideUnit.TMvDocumentationGuideModel)(object)FAuditFormMd).GetDocumentationGuideModel().GetAddress().GetAsString();
			MvView.BaseAddress = docguideaddress;
			docmd = (global::MvModelUnit.TStrMd)global::MvUtilsUnit.TMvUtil.GetModel(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
			i = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.CountrySpecific;
			// After the first activation maxj is 0, so the loop below is skipped. The panel height
			// and the view reconnection still run on every activation.
			maxj = FDocButtonsBuilt ? 0 : i.AmountOfDocumentationCount();
			FDocButtonsBuilt = true;
			for (j = 0; j < maxj; j++)
			{
				b = new global::Elrevia.Vcl.TRadioButton(this);
				b.Parent = DocLimitationPanel;
				// Rows are 15 pixels apart, with an extra 4-pixel gap after the third button. For
				// example, j = 3 gives a top of 15*3 + 4 = 49.
				b.SetBounds(8, 15 * j + ((j > 2) ? 4 : 0), 400, 15);
				b.Tag = j;
				b.Caption = i.AmountOfDocumentationId(j, false);
				// The stored model value is compared with the id form of each level (second
				// argument true), while the caption uses the other form (false).
				b.Checked = global::Elrevia.Vcl.Units.SysUtils.SameText(docmd.Value, i.AmountOfDocumentationId(j, true));
				// Checked is set before OnClick is assigned, so setting it fires no handler. The
				// handler is therefore called directly below to bring the step template option in
				// line with the stored level.
				b.OnClick = new global::Elrevia.Vcl.TNotifyEvent(AmountOfDocRadioButtonClick);
				if (b.Checked)
				{
					AmountOfDocRadioButtonClick(b);
				}
			}
			// One row more than the number of buttons. For example, 6 levels give (6 + 1) * 15 =
			// 105 pixels.
			DocLimitationPanel.Height = (i.AmountOfDocumentationCount() + 1) * 15;
			QuestionsMvEndless.ReconnectToView(MvView);
		}
		
		/// <summary>
		/// After confirmation, deletes each checked entry, passing the entry's displayed text as
		/// the template name, and then rebuilds the list. Entries that UpdateCurrentTemplatesList
		/// disabled cannot be checked by the user in the list.
		/// </summary>
		public void Delete_ButtonClick(object Sender)
		{
			global::System.Int32 i;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			string wpTemplateFileName;
			if (global::CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1272, "Dokumentskabelonen slettes permanent fra filen. Dette kan ikke fortrydes, selvom du vælger at annullere dialogen, uden at hente skabelonen igen.") == global::CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
			{
				storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
				int count = CurrentTemplatesList_CheckListBox.Count;
				for (i = 0; i < count; i++)
				{
					if (CurrentTemplatesList_CheckListBox.get_Checked(i))
					{
						wpTemplateFileName = CurrentTemplatesList_CheckListBox.Items.get_Strings(i);
						global::AuditWpRoutinesUnit.TWpRoutines.DeleteDgdTemplate(storage, wpTemplateFileName);
					}
				}
				UpdateCurrentTemplatesList();
			}
		}
		
		/// <summary>
		/// Maps a stored chart-of-accounts string to a GrpAccount index for the storage language;
		/// the result defaults to 1. Norwegian strings map to 0, 1 or 2, and an unknown Norwegian
		/// string stays 1. For Swedish, a locked record forces 1, two fixed identifiers map to 0
		/// and 1, and anything else gives 2. For Danish, "Funktionsopdelt" gives 1 and anything
		/// else gives 0. Other languages always get 1.
		/// </summary>
		internal global::System.Int32 TranslateStringToChartOfAccountsGroupIndex(string ChartOfAccountsString)
		{
			global::System.Int32 result;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			global::System.Int32 Index;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			Index = 1;
			if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "nor"))
			{
				if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("old NS4102", ChartOfAccountsString))
					Index = 0;
				else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("NS4102", ChartOfAccountsString))
					Index = 1;
				else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("None", ChartOfAccountsString))
					Index = 2;
			}
			else
			{
				if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "sve"))
				{
					if (_TemplateGuideRec.LockToNewestChartOfAccount)
						Index = 1;
					else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("{8B553F4E-3A1E-4A35-A598-23FE092199C4}", ChartOfAccountsString))
						Index = 0;
					else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}", ChartOfAccountsString))
						Index = 1;
					else
						Index = 2;
				}
				else
				{
					if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "dan"))
					{
						if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("Artsopdelt", ChartOfAccountsString))
							Index = 0;
						else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText("Funktionsopdelt", ChartOfAccountsString))
							Index = 1;
						else
							Index = 0;
					}
				}
			}
			result = Index;
			return result;
		}
		
		/// <summary>
		/// Inverse of TranslateStringToChartOfAccountsGroupIndex for indexes 0 to 2. For example,
		/// Danish index 1 gives "Funktionsopdelt", which translates back to 1. Any other index, or
		/// an unlisted language, returns an empty string.
		/// </summary>
		internal string TranslateChartOfAccountsGroupToString()
		{
			string result;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			string ChartOfAccountsString;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			ChartOfAccountsString = "";
			if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "nor"))
			{
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						ChartOfAccountsString = "old NS4102";
						break;
					}
					
					case 1:
					{
						ChartOfAccountsString = "NS4102";
						break;
					}
					
					case 2:
					{
						ChartOfAccountsString = "None";
						break;
					}
					
				}
			}
			else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "sve"))
			{
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						ChartOfAccountsString = "{8B553F4E-3A1E-4A35-A598-23FE092199C4}";
						break;
					}
					
					case 1:
					{
						ChartOfAccountsString = "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}";
						break;
					}
					
					case 2:
					{
						ChartOfAccountsString = "None";
						break;
					}
					
				}
			}
			else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "dan"))
			{
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						ChartOfAccountsString = "Artsopdelt";
						break;
					}
					
					case 1:
					{
						ChartOfAccountsString = "Funktionsopdelt";
						break;
					}
					
					case 2:
					{
						ChartOfAccountsString = "None";
						break;
					}
					
				}
			}
			result = ChartOfAccountsString;
			return result;
		}
		
		/// <summary>
		/// Prepares the controls from the record and the stored metadata before the first
		/// UpdateValues call. It also loads the step template names into LstAtgTemplate.
		/// </summary>
		internal void SetDefaultValues()
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			ExistingDocTemplates_CheckBox.Checked = true;
			CurrentTemplatesList_CheckListBox.Visible = true;
			Delete_Button.Visible = CurrentTemplatesList_CheckListBox.Visible;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			// Removes the third account grouping when the language text occurs inside "sve,dan".
			// This is a substring test, not an exact comparison. The item count check makes sure
			// the removal happens at most once.
			if ((GrpAccount.Items.Count == 3) && global::Elrevia.Vcl.Units.StrUtils.AnsiContainsText("sve,dan", storage.LocalLanguage))
				GrpAccount.Items.Delete(2);
			// For Danish storage that was called from New and has no chart of accounts stored yet,
			// the fifth template group item is removed.
			if ((GrpRtg.Items.Count == 5) && _TemplateGuideRec.CalledFromNew && string.IsNullOrEmpty(storage.GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts)) && global::Elrevia.Vcl.Units.StrUtils.AnsiContainsText("dan", storage.LocalLanguage))
				GrpRtg.Items.Delete(4);
			// The handler is detached while ItemIndex is set, so that assigning it cannot trigger
			// UpdateValues(4) partway through setup. FormShow performs the full refresh next.
			GrpAccount.OnClick = null;
			GrpAccount.Enabled = !_TemplateGuideRec.LockToNewestChartOfAccount;
			GrpAccount.ItemIndex = TranslateStringToChartOfAccountsGroupIndex(storage.GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts));
			GrpAccount.OnClick = new global::Elrevia.Vcl.TNotifyEvent(GrpAccountClick);
			ChkBehallAvsn.Checked = true;
			// Uses the same index order as SetGrpRtgRadioButtons, with 5 for any unlisted option.
			switch (_TemplateGuideRec.AuditStepTemplate)
			{
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate:
				{
					GrpRtg.ItemIndex = 0;
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate:
				{
					GrpRtg.ItemIndex = 1;
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate:
				{
					GrpRtg.ItemIndex = 2;
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate:
				{
					GrpRtg.ItemIndex = 3;
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate:
				{
					GrpRtg.ItemIndex = 4;
					break;
				}
				
				default:
				{
					GrpRtg.ItemIndex = 5;
					break;
				}
				
			}
			switch (_TemplateGuideRec.AuditStepStatus)
			{
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoMarkAllSteps:
				{
					GrpAsStatus.ItemIndex = 1;
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoUnmarkAllSteps:
				{
					GrpAsStatus.ItemIndex = 2;
					break;
				}
				
				default:
				{
					GrpAsStatus.ItemIndex = 0;
					break;
				}
				
			}
			ReadAtgTemplates();
		}
		
		/// <summary>
		/// The last page is 5 for a new year and 4 otherwise. On that page the Next button closes
		/// the dialog with mrOk, and only while OkToQuit allows it; on every other page it just
		/// moves on. Focus goes to Next when it is enabled, otherwise to Previous when that is
		/// enabled.
		/// </summary>
		internal void SetButtonStatus()
		{
			global::System.Int32 MaxIndex;
			if (_TemplateGuideRec.CalledFromNewYear)
				MaxIndex = 5;
			else
				MaxIndex = 4;
			BtnPrev.Enabled = NbkGuide.PageIndex > 0;
			BtnNext.Enabled = true;
			// Printing is offered only on page 3.
			BtnPrint.Enabled = NbkGuide.PageIndex == 3;
			if (NbkGuide.PageIndex == MaxIndex)
			{
				BtnNext.Caption = "Afslut";
				BtnNext.Enabled = OkToQuit();
				BtnNext.ModalResult = global::Elrevia.Vcl.TModalResult.mrOk;
			}
			else
			{
				BtnNext.Caption = "&Næste >";
				BtnNext.Enabled = true;
				BtnNext.ModalResult = global::Elrevia.Vcl.TModalResult.mrNone;
			}
			if (BtnNext.Enabled)
			{
				BtnNext.SetFocus();
			}
			else
			{
				if (BtnPrev.Enabled)
					BtnPrev.SetFocus();
			}
		}
		
		/// <summary>
		/// Entering page 2 with the keep box unchecked focuses the row manager list and selects its
		/// first entry. Entering page 4 builds the document template page.
		/// </summary>
		internal void CheckPage()
		{
			switch (NbkGuide.PageIndex)
			{
				case 2:
				{
					if ((LstAvsn.Items.Count > 0) && !ChkBehallAvsn.Checked)
					{
						LstAvsn.SetFocus();
						LstAvsn.ItemIndex = 0;
					}
					break;
				}
				
				case 4:
				{
					InitTemplateList();
					break;
				}
				
			}
		}
		
		/// <summary>
		/// The filter comes from the current GrpAccount choice. Fetching it also stores
		/// NewChartOfAccounts and NewChartOfAccountsFilter in the record. Templates from the
		/// program folder are listed first.
		/// </summary>
		internal void ReadAvsnTemplates()
		{
			global::System.Int32 i;
			string ChartOfAccounts;
			LstAvsn.Clear();
			FMetaDataList.Clear();
			ChartOfAccounts = GetChartOfAccountsFilter();
			global::CyveviaSystemTypes.TMEPGlobal.GetInstance();
			global::TemplateManagerUnit.TTemplateManager.GetTemplateList(global::CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, "*.arm", "AccountRowManager", ChartOfAccounts, global::TemplateMetadataUnit.TTemplateKind.tkRM, FMetaDataList, "");
			// The templates folder is searched as well only when it differs from the program
			// folder; otherwise the same files would be listed twice.
			if (!global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(global::CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, global::RePaths.Units.RePaths.GetTemplatesPath(true)))
				global::TemplateManagerUnit.TTemplateManager.GetTemplateList(global::RePaths.Units.RePaths.GetTemplatesPath(true), "*.arm", "AccountRowManager", ChartOfAccounts, global::TemplateMetadataUnit.TTemplateKind.tkRM, FMetaDataList, "");
			int count = FMetaDataList.Count;
			for (i = 0; i < count; i++)
			{
				LstAvsn.Items.Add(((global::TemplateMetadataUnit.TTemplateMetadata)FMetaDataList.get_Items(i)).Description);
			}
		}
		
		/// <summary>
		/// Only step template types that the storage's country settings allow are fetched. Their
		/// names are appended to LstAtgTemplate, which is not cleared first.
		/// </summary>
		internal void ReadAtgTemplates()
		{
			global::System.Int32 i;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			string PossibleATGString;
			global::TemplatesUnit.TTemplateFile TmpTemplateFile;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			PossibleATGString = global::ReSimpleTypesUnit.Units.ReSimpleTypesUnit.TemplateTypesToString(storage.CountrySpecific.PossibleAuditStepTemplateTypes());
			_AuditStepTemplateList = global::TemplatesUnit.TTemplateHandler.GetTemplateList(global::TemplatesUnit.TTemplate.tpAuditStepTemplate, PossibleATGString);
			int count = _AuditStepTemplateList.Count;
			for (i = 0; i < count; i++)
			{
				TmpTemplateFile = (global::TemplatesUnit.TTemplateFile)_AuditStepTemplateList.get_Items(i);
				LstAtgTemplate.Items.Add(TmpTemplateFile.TemplateMetaDataRec.Name);
			}
		}
		
		/// <summary>
		/// Builds a new sorted collection, ordered by TWpTemplateItem.SelectCompare, of the
		/// document templates allowed for this country.
		/// </summary>
		internal void ReadWpTemplates()
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			global::ReSimpleTypesUnit.TTemplateTypes wpTemplateTypes;
			byte[] pngBytes;
			pngBytes = default(global::System.Byte[]);
			_WpColl = new global::SortedObjectListUnit.TSortedObjectList(new global::SortedObjectListUnit.TCompareEvent(global::AuditWpTemplateFunctionsUnit.TWpTemplateItem.SelectCompare));
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			wpTemplateTypes = storage.CountrySpecific.PossibleWpTemplateTypes();
			global::AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(_WpColl, wpTemplateTypes, ref pngBytes);
		}
		
		/// <summary>
		/// Changes is a bit mask: 1 means the page changed, 4 the account grouping, 8 the keep
		/// checkbox, 16 the row manager list and 32 the template group. Handled bits add related
		/// bits in a fixed order, so one click cascades in a single pass. Bits 64, 128 and 256 have
		/// no branch of their own; those calls only refresh the buttons and the error message.
		/// </summary>
		internal void UpdateValues(global::System.UInt16 Changes)
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			// Setting Checked or ItemIndex below may raise click events that call back into this
			// method. While StopRec is true, those nested calls return at once. The flag is reset
			// at the end.
			if (!global::TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.StopRec)
			{
				global::TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.StopRec = true;
				// The keep option stays available only when a row manager template is loaded and
				// any stored chart of accounts matches the newly chosen grouping. The list is then
				// reloaded for that grouping. Flag 16 is added, but with ItemIndex at -1 that step
				// changes nothing.
				if ((Changes & 4) != 0)
				{
					if (!storage.AccountRowModelManager.IsTemplateLoaded())
					{
						ChkBehallAvsn.Checked = false;
						ChkBehallAvsn.Enabled = false;
						LstAvsn.ItemIndex = -1;
					}
					else
					{
						string chartOfAccounts;
						chartOfAccounts = storage.GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts);
						if (!string.IsNullOrEmpty(chartOfAccounts) && !global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(chartOfAccounts, TranslateChartOfAccountsGroupToString()))
						{
							ChkBehallAvsn.Checked = false;
							ChkBehallAvsn.Enabled = false;
							LstAvsn.ItemIndex = -1;
						}
						else
						{
							ChkBehallAvsn.Enabled = true;
							ChkBehallAvsn.Checked = true;
							LstAvsn.ItemIndex = -1;
						}
					}
					ReadAvsnTemplates();
					Changes = (ushort)(Changes | 16);
				}
				// Keeping the current row manager clears any list selection.
				if (((Changes & 8) != 0) && ChkBehallAvsn.Checked)
				{
					LstAvsn.ItemIndex = -1;
					Changes = (ushort)(Changes | 16);
				}
				// Choosing a list entry unchecks the keep box. For example, UpdateValues(16) with
				// item 2 selected unchecks the box and adds flag 8. The flag 8 step, already
				// passed, does not run again.
				if (((Changes & 16) != 0) && (LstAvsn.ItemIndex >= 0))
				{
					ChkBehallAvsn.Checked = false;
					Changes = (ushort)(Changes | 8);
				}
				// A new template group clears the step template selection and enables that list
				// only for the own-company group, index 4.
				if ((Changes & 32) != 0)
				{
					LstAtgTemplate.ItemIndex = -1;
					LstAtgTemplate.Enabled = GrpRtg.ItemIndex == 4;
					Changes = (ushort)(Changes | 64);
				}
				if ((Changes & 1) != 0)
					CheckPage();
				SetButtonStatus();
				CheckForErrMsg();
				global::TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.StopRec = false;
			}
		}
		
		/// <summary>
		/// Creates the frame the first time it is needed and sizes it to fill its host panel.
		/// </summary>
		internal void Init()
		{
			if (TemplateFileListPanelFrame == null)
			{
				TemplateFileListPanelFrame = new global::TemplateFileListFrameUnit.TTemplateFileList_Frame(this);
				TemplateFileListPanelFrame.BoundsRect = TemplateFileListFramePanel.BoundsRect;
				TemplateFileListPanelFrame.Parent = TemplateFileListFramePanel;
				TemplateFileListPanelFrame.Align = global::Elrevia.Vcl.TAlign.alClient;
			}
		}
		
		/// <summary>
		/// Builds a new document template collection on each entry to page 4. LeaveWpTemplate is
		/// set when storage already holds document templates. The frame then receives the record by
		/// ref and preselects the category that matches the step template option. The own-company
		/// option falls through to "Alle".
		/// </summary>
		internal void InitTemplateList()
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			Init();
			ReadWpTemplates();
			_TemplateGuideRec.LeaveWpTemplate = storage.DgdModelManager.ModelsCount > 0;
			UpdateCurrentTemplatesList();
			TemplateFileListPanelFrame.Init(_TemplateGuideRec.AppStorageUnit, global::CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, _WpColl, ref _TemplateGuideRec);
			switch (_TemplateGuideRec.AuditStepTemplate)
			{
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate:
				{
					TemplateFileListPanelFrame.ChooseTemplate("Revision");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate:
				{
					TemplateFileListPanelFrame.ChooseTemplate("Review");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate:
				{
					TemplateFileListPanelFrame.ChooseTemplate("Udvidet");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate:
				{
					TemplateFileListPanelFrame.ChooseTemplate("Assistance");
					break;
				}
				
				default:
				{
					TemplateFileListPanelFrame.ChooseTemplate("Alle");
					break;
				}
				
			}
		}
		
		internal void UpdateWpTemplate()
		{
			TemplateFileListPanelFrame.UpdateTemplate(ref _TemplateGuideRec);
		}
		
		#region UpdateFromTemplate
		/// <summary>
		/// Applies a finished record to its storage. A new row manager path replaces the row
		/// manager and its metadata. The chosen step template is loaded after
		/// ConfirmTemplateReplace agrees; the own-company option needs a file path. Selection
		/// queries are removed or inserted as chosen, and selected document templates are replaced
		/// from the new archive.
		/// </summary>
		[global::Elrevia.Delphi.TMethodAttribute(0x4)]
		internal static void UpdateFromTemplate(TTemplateGuideDanForm.FormSelfHandle Self, global::TemplateGuideTypeUnit.TTemplateGuideRec TemplateGuideRec)
		{
			global::TemplateGuideFormDanUnit.TemplateGuideFormState def;
			def.AuditStorageUnit = (global::AuditStorageUnit.TAuditStorageUnit)TemplateGuideRec.AppStorageUnit;
			if (!string.IsNullOrEmpty(TemplateGuideRec.NewAccountsManagerFilePath))
			{
				def.AuditStorageUnit.UpdateRowManagerTemplate(TemplateGuideRec.NewAccountsManagerFilePath, TemplateGuideRec.KeepIntervals);
				def.AuditStorageUnit.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts, TemplateGuideRec.NewChartOfAccounts);
				def.AuditStorageUnit.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Company, global::CompDataUnit.TCompData.GetCompanyType(def.AuditStorageUnit));
				def.AuditStorageUnit.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter, TemplateGuideRec.NewChartOfAccountsFilter);
				def.AuditStorageUnit.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription, TemplateGuideRec.NewAccountsManagerDescription);
				def.AuditStorageUnit.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName, TemplateGuideRec.NewAccountsManagerTemplateName);
				global::CompDataUnit.TCompData.SetClosingAccRowMFileImport_DateOfFileImport(def.AuditStorageUnit, true);
			}
			// Each built-in option loads its step template type from the default location, passed
			// as an empty path. Only the own-company option loads from the record's file, under
			// the tpAuditStepTemplateAss type.
			switch (TemplateGuideRec.AuditStepTemplate)
			{
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenRevisionAuditStepTemplate:
				{
					if (ConfirmTemplateReplace(ref def, TemplateGuideRec))
						global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(def.AuditStorageUnit, global::TemplatesUnit.TTemplate.tpAuditStepTemplate, "");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenReviewAuditStepTemplate:
				{
					if (ConfirmTemplateReplace(ref def, TemplateGuideRec))
						global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(def.AuditStorageUnit, global::TemplatesUnit.TTemplate.tpAuditStepTemplateReview, "");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenUtvAuditStepTemplate:
				{
					if (ConfirmTemplateReplace(ref def, TemplateGuideRec))
						global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(def.AuditStorageUnit, global::TemplatesUnit.TTemplate.tpAuditStepTemplateUtv, "");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenAssistanceAuditStepTemplate:
				{
					if (ConfirmTemplateReplace(ref def, TemplateGuideRec))
						global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(def.AuditStorageUnit, global::TemplatesUnit.TTemplate.tpAuditStepTemplateAss, "");
					break;
				}
				
				case global::TemplateGuideTypeUnit.TAuditStepOptions.asoOpenOwnCompanyTemplate:
				{
					if (!string.IsNullOrEmpty(TemplateGuideRec.NewAuditStepTemplateFilePath))
					{
						if (ConfirmTemplateReplace(ref def, TemplateGuideRec))
							global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(def.AuditStorageUnit, global::TemplatesUnit.TTemplate.tpAuditStepTemplateAss, TemplateGuideRec.NewAuditStepTemplateFilePath);
					}
					break;
				}
				
			}
			// Existing queries are removed only when the user has turned them off and confirms.
			// Queries are added only when none exist and they are turned on. Every other
			// combination leaves storage unchanged.
			if (TemplateGuideRec.UseSelectionQueriesVisible)
			{
				if (global::MvAuditStepModelsUnit.TAuditStepHandler.SelectionQueriesExists(def.AuditStorageUnit))
				{
					if (!TemplateGuideRec.UseSelectionQueries && (global::CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1484, "Alle Udvalgs-spørgsmål vil blive fjernet fra Udførelse - Regnskabsposter. Tilpasninger og rapporter vil blive slettet.\r\nVil du fortsætte?") == global::CYVEVIAMessagesUnit.TAskMsgResult.amrYes))
						global::MvAuditStepModelsUnit.TAuditStepHandler.RemoveAllSelectionQueries(def.AuditStorageUnit);
				}
				else
				{
					if (TemplateGuideRec.UseSelectionQueries)
						global::MvAuditStepModelsUnit.TAuditStepHandler.InsertTemplateConnectionsForAllPosts(def.AuditStorageUnit, false);
				}
			}
			// Document templates change only when both a new archive path and a selection are
			// present. All views are closed before the old templates are deleted, either all of
			// them or the selected ones, and the new ones are loaded from the archive.
			if (!string.IsNullOrEmpty(TemplateGuideRec.NewWpFilePath))
			{
				if (TemplateGuideRec.DocSelect != null)
				{
					global::ViewUtils.TViewUtils.CloseAllViews();
					global::NavigationViewInterface.TNavigationViewServices.NavigationView.ActivateStartPage();
					if (TemplateGuideRec.DocSelect.AllFiles)
						global::AuditWpRoutinesUnit.TWpRoutines.DeleteAllDgdTemplates(def.AuditStorageUnit);
					else
						global::AuditWpRoutinesUnit.TWpRoutines.DeleteDgdTemplates(def.AuditStorageUnit, TemplateGuideRec.DocSelect);
					global::AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(def.AuditStorageUnit, TemplateGuideRec.NewWpFilePath, TemplateGuideRec.DocSelect);
				}
			}
		}
		#endregion UpdateFromTemplate
		
		#region DefaultTemplate
		/// <summary>
		/// Fills in defaults without showing the dialog. It loads the standard step template when
		/// none is found. When no row manager template is loaded, it loads the row manager from
		/// "Artsopdelt.arm" in the program folder together with the language's default metadata.
		/// When storage holds no document templates, it loads every file from the country's default
		/// archive, if the country supplies one.
		/// </summary>
		[global::Elrevia.Delphi.TMethodAttribute(0x4)]
		internal static void DefaultTemplate(TTemplateGuideDanForm.FormSelfHandle Self, global::BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, global::TemplateGuideTypeUnit.TTemplateGuideRec TemplateGuideRec)
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			global::WpSelectionListUnit.TWpSelectionList WpSl;
			global::ReSimpleTypesUnit.TTemplateType AuditReportTemplateType;
			string TemplatePath;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
			if (global::MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(AppStorageUnit) == null)
				global::TemplatesUnit.TTemplateHandler.LoadATGFromFile(storage, global::TemplatesUnit.TTemplate.tpAuditStepTemplate, "");
			if (!storage.AccountRowModelManager.IsTemplateLoaded())
			{
				storage.UpdateRowManagerTemplate(global::CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "Artsopdelt.arm", TemplateGuideRec.KeepIntervals);
				storage.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts, storage.GetMetadataDefaultValue(storage.LocalLanguage, global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts));
				storage.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Company, storage.GetMetadataDefaultValue(storage.LocalLanguage, global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Company));
				storage.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter, storage.GetMetadataDefaultValue(storage.LocalLanguage, global::BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter));
				storage.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription, storage.GetMetadataDefaultValue(storage.LocalLanguage, global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription));
				storage.SetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName, storage.GetMetadataDefaultValue(storage.LocalLanguage, global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName));
				global::CompDataUnit.TCompData.SetClosingAccRowMFileImport_DateOfFileImport(storage, true);
			}
			if (storage.WpModelManager.ModelsCount < 1)
			{
				WpSl = new global::WpSelectionListUnit.TWpSelectionList();
				WpSl.AllFiles = true;
				if (storage.CountrySpecific.GetDefaultWpTemplateArchive(out TemplatePath, out AuditReportTemplateType))
					global::AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(storage, TemplatePath, WpSl);
				WpSl.Free();
			}
		}
		#endregion DefaultTemplate
		
		/// <summary>
		/// Entries read "caption  -  archive name". Audit report entries are added disabled so the
		/// user cannot check them for deletion. When storage is null or holds no templates, a
		/// single disabled placeholder entry is shown instead.
		/// </summary>
		internal void UpdateCurrentTemplatesList()
		{
			global::System.Int32 i;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			global::AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute TempTemplateAttribute;
			global::DocumentGeneratorModelUnit.TDocumentGeneratorModel WpModel;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			CurrentTemplatesList_CheckListBox.Clear();
			if ((storage != null) && (storage.DgdModelManager.ModelsCount > 0))
			{
				int count = storage.DgdModelManager.ModelsCount;
				for (i = 0; i < count; i++)
				{
					WpModel = storage.DgdModelManager.get_Models(i);
					TempTemplateAttribute = global::AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(WpModel);
					CurrentTemplatesList_CheckListBox.Items.Add(TempTemplateAttribute.TemplateDocCaption + "  -  " + TempTemplateAttribute.TemplateArchiveName);
					if (global::AuditReportDanDocumentUnit.TMvAuditReportDanModel.IsAuditReport(TempTemplateAttribute.TemplateDocIdGuid))
						CurrentTemplatesList_CheckListBox.set_ItemEnabled(CurrentTemplatesList_CheckListBox.Count - 1, false);
				}
			}
			else
			{
				CurrentTemplatesList_CheckListBox.Items.Add(global::AuditAppRes.Properties.Resources.TemplateGuideForm_TemplateLibrayIsEmpty);
				CurrentTemplatesList_CheckListBox.set_ItemEnabled(CurrentTemplatesList_CheckListBox.Count - 1, false);
			}
		}
		
		/// <summary>
		/// Walks every conversion type from ctEmptSign through ctRinseLYExtDoc and adds those whose
		/// bit is set in the ConversionIDs mask. For example, a type with ordinal 3 appears only if
		/// bit 3 (value 8) is set. Types with ordinal 16 or higher are skipped because the mask is
		/// read as 16 bits. TmpItemIndex counts only the added items, so the checked state lands on
		/// the right row.
		/// </summary>
		internal void FillYearConv_CheckListBox()
		{
			global::OptionsUnit.TConvType ConvValue;
			global::OptionsUnit.TConvTypes MyConv;
			global::YearConvTaskDialog.TConvObj ConvObj;
			global::System.Int32 TmpItemIndex;
			TmpItemIndex = 0;
			YearConv_CheckListBox.Clear();
			MyConv = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDs();
			ConvValue = global::OptionsUnit.TConvType.ctEmptSign;
			do
			{
				if (((int)ConvValue < 16) && ((((ushort)MyConv) & (1 << (int)ConvValue)) != 0))
				{
					ConvObj = new global::YearConvTaskDialog.TConvObj();
					ConvObj.ConvType = ConvValue;
					ConvObj.ConvLabel = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(ConvValue);
					ConvObj.ConvHelpText = global::AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualHelpText(ConvValue);
					ConvObj.ConvChecked = global::RePaths.Units.RePaths.GetYearConvTask(ConvValue);
					YearConv_CheckListBox.AddItem(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDVisualLabel(ConvValue), ConvObj);
					YearConv_CheckListBox.set_Checked(TmpItemIndex, ConvObj.ConvChecked);
					TmpItemIndex++;
				}
				ConvValue++;
			}
			while (ConvValue != global::OptionsUnit.TConvType.ctRinseLYExtDoc + 1);
		}
		
		/// <summary>
		/// Always closes all views and shows the start page first. It returns false only when a
		/// step template already exists, the record was not called from New, and the user does not
		/// answer yes. In every other case the caller goes on to load the template.
		/// </summary>
		private static bool ConfirmTemplateReplace(ref global::TemplateGuideFormDanUnit.TemplateGuideFormState State, global::TemplateGuideTypeUnit.TTemplateGuideRec TemplateGuideRec)
		{
			global::ViewUtils.TViewUtils.CloseAllViews();
			global::NavigationViewInterface.TNavigationViewServices.NavigationView.ActivateStartPage();
			if ((global::MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(State.AuditStorageUnit) != null) && !TemplateGuideRec.CalledFromNew && (global::CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1207, "Du har valgt ny skabelon. Dette vil nulstille dine bemærkninger, status m.v.. Vil du fortsætte?") != global::CYVEVIAMessagesUnit.TAskMsgResult.amrYes))
				return false;
			return true;
		}
		
		/// <summary>
		/// Bit i of DisabledButtons disables button i of GrpRtg for the first eight buttons, and
		/// every other button is enabled. Without an old document template, Index is selected if
		/// its button is enabled. Otherwise button 5 is selected if it is enabled. If the wanted
		/// button is disabled, the current selection stays.
		/// </summary>
		private void SetGrpRtgRadioButtons(int Index, byte DisabledButtons)
		{
			int count = global::Elrevia.Vcl.TComponentHelper.get_ComponentCount(GrpRtg);
			for (int i = 0; i < count; i++)
			{
				global::Elrevia.Vcl.TRadioButton button = global::Elrevia.Vcl.TComponentHelper.get_Components(GrpRtg, i) as global::Elrevia.Vcl.TRadioButton;
				if ((i < 8) && ((DisabledButtons & (1 << i)) != 0))
					button.Enabled = false;
				else
					button.Enabled = true;
			}
			if (!_TemplateGuideRec.OldWpTemplateExist)
			{
				if ((global::Elrevia.Vcl.TComponentHelper.get_Components(GrpRtg, Index) as global::Elrevia.Vcl.TRadioButton).Enabled)
					GrpRtg.ItemIndex = Index;
			}
			else if ((global::Elrevia.Vcl.TComponentHelper.get_Components(GrpRtg, 5) as global::Elrevia.Vcl.TRadioButton).Enabled)
				GrpRtg.ItemIndex = 5;
		}
		
		/// <summary>
		/// Builds the template search filter from the language and GrpAccount. Norwegian uses a
		/// company-type code, and unknown company types fall back to "AS". Swedish and Danish
		/// accept any company type. Unlisted cases give an empty filter. The chosen grouping string
		/// and the filter are also stored in the record for UpdateFromTemplate.
		/// </summary>
		private string GetChartOfAccountsFilter()
		{
			global::AuditStorageUnit.TAuditStorageUnit storage;
			string filter;
			storage = (global::AuditStorageUnit.TAuditStorageUnit)_TemplateGuideRec.AppStorageUnit;
			filter = "";
			if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "nor"))
			{
				string companyTypeCode;
				string companyType;
				companyType = global::CompDataUnit.TCompData.GetCompanyType(storage);
				if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(companyType, "Aksjeselskap (AS)"))
					companyTypeCode = "AS";
				else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(companyType, "Allmennaksjeselskap (ASA)"))
					companyTypeCode = "ASA";
				else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(companyType, "Stiftelse"))
					companyTypeCode = "STIF";
				else
					companyTypeCode = "AS";
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						filter = "ChartOfAccounts=None,CompanyType=" + companyTypeCode;
						break;
					}
					
					case 1:
					{
						filter = "ChartOfAccounts=NS4102,CompanyType=" + companyTypeCode;
						break;
					}
					
					case 2:
					{
						filter = "ChartOfAccounts=None,CompanyType=" + companyTypeCode;
						break;
					}
					
				}
			}
			else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "sve"))
			{
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						filter = "ChartOfAccounts=BAS96,CompanyType=*";
						break;
					}
					
					case 1:
					{
						filter = "ChartOfAccounts=BAS20XX,CompanyType=*";
						break;
					}
					
				}
			}
			else if (global::Elrevia.Vcl.Units.SysUtils.AnsiSameText(storage.LocalLanguage, "dan"))
			{
				switch (GrpAccount.ItemIndex)
				{
					case 0:
					{
						filter = "ChartOfAccounts=ART,CompanyType=*";
						break;
					}
					
					case 1:
					{
						filter = "ChartOfAccounts=FUNKTION,CompanyType=*";
						break;
					}
					
				}
			}
			_TemplateGuideRec.NewChartOfAccounts = TranslateChartOfAccountsGroupToString();
			_TemplateGuideRec.NewChartOfAccountsFilter = filter;
			return filter;
		}
		#endregion Methods
		
		#region Properties
		/// <summary>
		/// Hidden from the designer; ShowDlg sets it before the form is shown.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::AuditFormMdUnit.TAuditFormMd AuditFormMd
		{
			get
			{
				return FAuditFormMd;
			}
			
			set
			{
				FAuditFormMd = value;
			}
			
		}
		#endregion Properties
		
		#region Static Methods
		/// <summary>
		/// Returns true only when the dialog closes with mrOk. Captions for the current step
		/// template and row manager are set before ShowModal. The record is assigned to the form
		/// before showing and assigned back to the caller only on mrOk. For a new year, each
		/// conversion choice is then saved and the conversion runs on the active storage unit. The
		/// form is freed in the finally block even if showing fails.
		/// </summary>
		[global::Elrevia.Delphi.TMethodAttribute(0x4)]
		public static bool ShowDlg(TTemplateGuideDanForm.FormSelfHandle Self, ref global::TemplateGuideTypeUnit.TTemplateGuideRec TemplateGuideRec, global::AuditFormMdUnit.TAuditFormMd lAuditFormMd)
		{
			bool result;
			global::TemplateGuideFormDanUnit.TTemplateGuideDanForm TemplateGuideForm;
			global::YearConvTaskDialog.TConvObj ConvObj;
			global::System.Int32 i;
			global::AuditStorageUnit.TAuditStorageUnit storage;
			result = false;
			TemplateGuideForm = new global::TemplateGuideFormDanUnit.TTemplateGuideDanForm(null);
			TemplateGuideForm.AuditFormMd = lAuditFormMd;
			TemplateGuideForm.ChoosenATG_Head_Label.Caption = "Nuværende handlinger: ";
			storage = (object)TemplateGuideRec.AppStorageUnit as global::AuditStorageUnit.TAuditStorageUnit;
			TemplateGuideForm.ChoosenATG_Label.Caption = storage.GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName) + " " + global::MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplateFileVersion(TemplateGuideRec.AppStorageUnit);
			TemplateGuideForm.ChoosenATG_Panel.Visible = !string.IsNullOrEmpty(TemplateGuideForm.ChoosenATG_Label.Caption);
			TemplateGuideForm.Color = global::ColorStyleUnit.TColorStyle.GetMainPanelColor(global::ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
			string tmp2;
			tmp2 = storage.GetMetadataValue(global::BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
			if (!string.IsNullOrEmpty(tmp2))
			{
				TemplateGuideForm.ChoosenRowmanager_Label.Caption = "Nuværende posttypeinddeling: " + tmp2;
				// The file-import text is appended only when the row manager came from a year-end
				// import.
				if (global::CompDataUnit.TCompData.ClosingAccRowMFileImport_IsImported(TemplateGuideRec.AppStorageUnit))
					TemplateGuideForm.ChoosenRowmanager_Label.Caption = TemplateGuideForm.ChoosenRowmanager_Label.Caption + "Import fra Årsafslutning";
			}
			else
				TemplateGuideForm.ChoosenRowmanager_Label.Caption = "";
			try
			{
				TemplateGuideForm._TemplateGuideRec = TemplateGuideRec;
				if (TemplateGuideForm.ShowModal() == (int)global::Elrevia.Vcl.TModalResult.mrOk)
				{
					TemplateGuideRec = TemplateGuideForm._TemplateGuideRec;
					if (TemplateGuideForm._TemplateGuideRec.CalledFromNewYear)
					{
						int count = TemplateGuideForm.YearConv_CheckListBox.Count;
						for (i = 0; i < count; i++)
						{
							ConvObj = (global::YearConvTaskDialog.TConvObj)TemplateGuideForm.YearConv_CheckListBox.Items.get_Objects(i);
							global::RePaths.Units.RePaths.SetYearConvTask(ConvObj.ConvType, ConvObj.ConvChecked);
						}
						global::AuditAppUnit.Units.AuditAppUnit.AuditApp.Cnv.ConvertByTask(global::AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit);
					}
					result = true;
				}
			}
			finally
			{
				TemplateGuideForm.Free();
			}
			return result;
		}
		#endregion Static Methods
	}
}
