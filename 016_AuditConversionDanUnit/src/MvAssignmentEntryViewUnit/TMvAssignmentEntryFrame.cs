/*
 * Runs the assignment entry screen of an audit file: a staff grid, other services, a budget grid
 * that pages through staff five columns at a time, and a multi-user tab that splits the file into
 * per-user copies and merges them back. InitGui binds the model view to the storage unit and form
 * model, then runs Init, builds the multi-user topic tree and sets up the budget columns. Event
 * handlers afterwards read FAppStorageUnit and FFormData, so InitGui must run first. Share writes
 * one copy per entry in the share dialog's file list and moves the original into the backup
 * folder. MergeFiles opens each copy exclusively and moves that user's topics into this file
 * through Merge and the HandelWpDoc helpers, after which Complete restores the original file name
 * and clears the share markers.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using AKReg;
using LicenseUnit;
using MailManagerUnit;
using SendMailUnit;
using System.Drawing;
using System.Windows.Forms;
using BaseAppStorageUnit;
using BasicXmlUnit;
using MvAssignmentEntryUnit;
using MvModelUnit;
using SMInterpreterHTMLUnit;
using SMInterpreterUnit;
using AttributeUnit;
using AuditMessageDlgUnit;
using AuditMvViewUnit;
using ColorStyleUnit;
using ControlUtilsUnit;
using CustomTextReplacerUnit;
using CustomTextUnit;
using DateUtilsUnit;
using MyUndoUnit;
using AddPositionDlgUnit;
using AttachedFileExtenderUnit;
using AuditAppUnit;
using AuditAppUnit.Units;
using AuditBasicUnit;
using AuditFormMdUnit;
using AuditMonthPostUnit;
using AuditStorageUnit;
using AuditStorageUnit.Units;
using AuditWpAttributeUnit;
using AuditWpRoutinesUnit;
using BasicStorageUnit;
using BasicVersionUnit;
using CompDataUnit;
using ConclusionFormUnit;
using CountrySpecificUnit;
using DesignPatternUnit;
using ErrorOnPostUnit;
using ExternalDocumentUnit;
using GlobMiniTypesUnit;
using LicenseAuditServiceUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using MgInvoiceFormUnit;
using MimeExtenderUnit;
using MvAddressManager;
using MvAuditStepModelsUnit;
using MvCabinetUnit;
using MvClientCommentsModelUnit;
using MvCompanyDescriptionUnit;
using MvContactsUnit;
using MvDataUnit;
using MvDeligatedRoutinesUnit;
using MvEmailLoggerModelUnit;
using MvEndlessControlUnit;
using MvEventsUnit;
using MvObdavioStyleinfoModelUnit;
using MvObdavioStyleinfoSupportUnit;
using MvFinalOperationsUnit;
using MvGraphViewUnit;
using MvMemoFormViewUnit;
using MvModelViewControlsUnit;
using MvMonthPostModelUnit;
using MvNavigationTreeUnit;
using MvNoAuditRelationUnit;
using MvNoteModelUnit;
using MvNotesUnit;
using MvObjectForListingUnit;
using MvOwnerMdUnit;
using MvQueryModelUnit;
using MvReferenceDateModelUnit;
using MvReferenceModelUnit;
using MvRoutineDescriptionUnit;
using MvSignatureGroupModelUnit;
using MvStaticTextUnit;
using MvVersionModelUnit;
using MvVersionModelUnit.Units;
using MvViewUnit;
using MvWordProcessorModelUnit;
using PackageUnit;
using ReMultiUser;
using ReMultiUserUnit;
using SafTEditFormUnit;
using SafTModelUnit;
using ScreenCaptureInfoUnit;
using ScreenCursorStackUnit;
using ScreenCursorStackUnit.Units;
using SendMailServicesUnit;
using SharedFileListFormUnit;
using ShareFileNamesFormUnit;
using SigningUtilsUnit;
using SignMailTextUnit;
using SimpleCheckoutUnit;
using SMInterpreterEditorUnit;
using SruRowAttributeUnit;
using SruStructureUnit;
using SruUnit;
using SsnUnit;
using SveAccountsUnit;
using SveAccountsUnit.Units;
using TemplateManagementUnit;
using TemplateManagementUnit.Units;
using WordProcessorModelUnit;
using WordProcessorRoutinesUnit;
using WorkPaperRoutinesUnit;
using TXml = BasicXmlUnit.TXml;

namespace MvAssignmentEntryViewUnit
{
	[Elrevia.Delphi.TUnitName("MvAssignmentEntryViewUnit")]
	public partial class TMvAssignmentEntryFrame : Elrevia.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui, AuditMvViewUnit.ILockView
	{
		/// <summary>
		/// Ratio between the new and the old pixel density, recorded by ChangeScale. InitGui starts
		/// it at 1.
		/// </summary>
		internal System.Double FScaleRatio;
		public Elrevia.Vcl.TPanel MainTopPanel;
		public Elrevia.Vcl.TPanel PageControl_Panel;
		public Elrevia.Vcl.TPageControl AssignmetEntry_PageControl;
		public Elrevia.Vcl.TTabSheet TabSheet1;
		public Elrevia.Vcl.TScrollBox ScrollBox1;
		public Elrevia.Vcl.TPanel TabSheet1_Panel;
		public Elrevia.Vcl.TPanel AssignmentStaff_Panel;
		public Elrevia.Vcl.TShape Shape1;
		public Elrevia.Vcl.TLabel AssignmentStaffLabel;
		public Elrevia.Vcl.TLabel Label1;
		public MvEndlessControlUnit.TMvEndless AssignmentStaff_MvEndless;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_FirstName_StrMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_Surname_StrMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_PersCodeNo_StrMvEdit;
		public MvModelViewControlsUnit.TStrMvComboBox AssignStaff_Position_StrMvComboBox;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_Initials_StrMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_EmployeNo_StrMvEdit;
		public MvModelViewControlsUnit.TDateMvEdit ElectedStartDateMvEdit;
		public MvModelViewControlsUnit.TMvCheckBox MultiUserCheckBox;
		public Elrevia.Vcl.TPanel ExtentPanel;
		public Elrevia.Vcl.TTabSheet TabSheet2;
		public Elrevia.Vcl.TScrollBox ScrollBox2;
		public Elrevia.Vcl.TPanel TabSheet2_Panel;
		public Elrevia.Vcl.TPanel OtherServices_Panel;
		public Elrevia.Vcl.TShape Shape3;
		public Elrevia.Vcl.TLabel OtherServicesLabel;
		public MvEndlessControlUnit.TMvEndless OtherServices_MvEndless;
		public MvModelViewControlsUnit.TStrMvEdit OtherServices_Label_StrMvEdit;
		public MvModelViewControlsUnit.TMvCheckBox OtherServicesChkBox_MvCheckBox;
		public Elrevia.Vcl.TPanel OthAnnotationsText_Panel;
		public Elrevia.Vcl.TShape Shape4;
		public Elrevia.Vcl.TLabel AnnotationsLabel;
		public MvModelViewControlsUnit.TMvMemo OtherAnnotationsText_MvMemo;
		public Elrevia.Vcl.TTabSheet MultiUserTabSheet;
		public Elrevia.Vcl.TScrollBox ScrollBox3;
		public Elrevia.Vcl.TPanel Panel1;
		public Elrevia.Vcl.TShape Shape5;
		public Elrevia.Vcl.TLabel Label3;
		public Elrevia.Vcl.TButton ShareBtn;
		public Elrevia.Vcl.TButton MergeBtn;
		public Elrevia.Vcl.TButton CompleteBtn;
		public ReMultiUserUnit.TMultiUserFrame MultiUserFrame;
		public MvViewUnit.TView AssignmentEntryModelView;
		public Elrevia.Vcl.TPopupMenu AssignmentStaff_PopupMenu;
		public Elrevia.Vcl.TMenuItem UpdateSignAndDate;
		public Elrevia.Vcl.TOpenDialog MergeOpenDialog;
		public Elrevia.Vcl.TTabSheet TabSheet3;
		public Elrevia.Vcl.TScrollBox ScrollBox4;
		public Elrevia.Vcl.TLabel Label4;
		public Elrevia.Vcl.TSpeedButton MoveRightSpeedButton;
		public Elrevia.Vcl.TSpeedButton MoveLeftSpeedButton;
		public Elrevia.Vcl.TLabel Label5;
		public Elrevia.Vcl.TLabel Label6;
		public Elrevia.Vcl.TLabel Label7;
		public Elrevia.Vcl.TShape Shape2;
		public Elrevia.Vcl.TShape Shape6;
		public Elrevia.Vcl.TLabel Position1Label;
		public Elrevia.Vcl.TLabel Position2Label;
		public Elrevia.Vcl.TLabel Position3Label;
		public Elrevia.Vcl.TLabel Position4Label;
		public Elrevia.Vcl.TLabel Position5Label;
		public Elrevia.Vcl.TLabel SumHoursCol1Label;
		public Elrevia.Vcl.TLabel SumMoneyCol1Label;
		public Elrevia.Vcl.TLabel SumHoursCol2Label;
		public Elrevia.Vcl.TLabel SumMoneyCol2Label;
		public Elrevia.Vcl.TLabel SumHoursCol3Label;
		public Elrevia.Vcl.TLabel SumMoneyCol3Label;
		public Elrevia.Vcl.TLabel SumHoursCol4Label;
		public Elrevia.Vcl.TLabel SumMoneyCol4Label;
		public Elrevia.Vcl.TLabel SumHoursCol5Label;
		public Elrevia.Vcl.TLabel SumMoneyCol5Label;
		public Elrevia.Vcl.TLabel TotalSumHoursLabel;
		public Elrevia.Vcl.TLabel TotalSumMoneyLabel;
		public Elrevia.Vcl.TLabel TotalSumMoneyLastYearLabel;
		public Elrevia.Vcl.TLabel Label8;
		public Elrevia.Vcl.TShape Shape7;
		public Elrevia.Vcl.TShape Shape8;
		public MvEndlessControlUnit.TMvEndless BudgetMvEndless;
		public MvModelViewControlsUnit.TStrMvEdit CodeStrMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit OperationStrMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Time1FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Time2FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Time3FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Time4FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Time5FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit SumTimeFloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit SumMoneyFloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit SumMoneyLastYearFloatMvEdit;
		public MvModelViewControlsUnit.TMvMemo AnnotationMvMemo;
		public MvModelViewControlsUnit.TFloatMvEdit Tariff1FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Tariff2FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Tariff3FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Tariff4FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit Tariff5FloatMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit StartDateStrMvEdit;
		public MvModelViewControlsUnit.TStrMvEdit EndDateStrMvEdit;
		public Elrevia.Vcl.TButton addPostionBUtton;
		public Elrevia.Vcl.TButton DeleteButton;
		public MvModelViewControlsUnit.TDateMvEdit ElectedEndDateMvEdit;
		public Elrevia.Vcl.TLabel Label2;
		public Elrevia.Vcl.TPanel BureauInfo_Panel;
		public Elrevia.Vcl.TLabel Bureau_MultiUser_Info_Label;
		public Elrevia.Vcl.TImage Info_Image;
		public MvModelViewControlsUnit.TMvCheckBox LockSignedNodesMvCheckBox;
		public Elrevia.Vcl.TMemo LockInfo_Memo;
		public MvModelViewControlsUnit.TStrMvEdit AssignStaff_MNENo_StrMvEdit;
		public Elrevia.Vcl.TPanel StanKort_Panel;
		public Elrevia.Vcl.TLabel audit_fees_Label;
		public Elrevia.Vcl.TLabel Label10;
		public Elrevia.Vcl.TLabel Label11;
		public MvModelViewControlsUnit.TFloatMvEdit audit_fees_FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit fee_for_other_tasks_FloatMvEdit;
		public MvModelViewControlsUnit.TFloatMvEdit fee_in_total_FloatMvEdit;
		public MvModelViewControlsUnit.TStrMvComboBox Title_Position_StrMvComboBox;
		/// <summary>
		/// Built in InitGui inside MainTopPanel. Init sizes MainTopPanel from the height returned
		/// by its Init, so it must exist before Init is called.
		/// </summary>
		internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
		/// <summary>
		/// Built in InitGui inside ExtentPanel. Init sets ExtentPanel.Height from its Init result.
		/// </summary>
		internal ExtentEndlessFrameUnit.TExtentEndlessFrame EndlessCheckList_Frame;
		/// <summary>
		/// Zero-based index of the first assignment staff person shown in the five budget columns.
		/// MoveLeft and MoveRight shift it by one, and UpdateColumn adds it to each column number
		/// to pick the person.
		/// </summary>
		internal System.Int32 FStartIndex;
		/// <summary>
		/// Number of staff persons the budget model reports. SetButtonStatus compares it with
		/// FStartIndex, and UpdateColumn blanks any column at or beyond it.
		/// </summary>
		internal System.Int32 FNoOfAssignmentStaff;
		/// <summary>
		/// Storage unit passed to InitGui. Most members cast it to TAuditStorageUnit without
		/// checking.
		/// </summary>
		internal TBaseAppStorageUnit FAppStorageUnit;
		/// <summary>
		/// Form model passed to InitGui. The fee handlers and Init read it.
		/// </summary>
		internal TMvAssignmentEntryModel FFormData;

		/// <summary>
		/// Only builds the designer controls. Nothing is bound to data until InitGui runs.
		/// </summary>
		public TMvAssignmentEntryFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

		public void MultiUserTabSheetHide(System.Object Sender)
		{
		}

		public void CompleteBtnClick(System.Object Sender)
		{
			// Logs the active storage unit before and after the operation, so a failure inside
			// Complete shows up in the log as a START entry without a matching END.
			TLog.Msg(TLog.LogFactory.Audit, "{720793BE-9088-4834-B62B-EC0DD16D297B}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.CompleteBtnClick START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
			Complete("Filen vil blive genoprettet. Alle delte filer, der er knyttet til denne klientfil, vil på én gang blive fjernet. Vil du fortsætte?");
			TLog.Msg(TLog.LogFactory.Audit, "{C413E3C1-3419-4C57-92CD-0E759098430C}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.CompleteBtnClick END [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
		}

		public void MultiUserCheckBoxClick(System.Object Sender)
		{
			// Shows or hides the multi-user tab as the check box changes. InitGui sets the
			// starting state from the "multiuser-chkbox" model.
			MultiUserTabSheet.TabVisible = MultiUserCheckBox.Checked;
		}

		public void MergeBtnClick(System.Object Sender)
		{
			TLog.Msg(TLog.LogFactory.Audit, "{6EFE82C4-D207-4AF2-B852-365C51431CE3}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.MergeBtnClick START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
			// MergeFiles returns false only when the shared-file dialog reports that the merge is
			// not complete. In that case the file is shared again without showing the file list
			// dialog, so new per-user copies are written.
			if (!MergeFiles())
			{
				Share(true);
			}
			TLog.Msg(TLog.LogFactory.Audit, "{D2C53FA1-C1D2-4B20-A8CF-9E2EA9463EE9}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.MergeBtnClick END [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
		}

		public void MultiUserTabSheetShow(System.Object Sender)
		{
			// The enabled states depend on whether the access manager marks the file as shared.
			// Share is possible only on an unshared file, while merge, complete and the read-only
			// user assignment apply only to a shared one.
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			// Rebuilds the user list from the current staff grid, so staff added since InitGui can
			// be picked for topics.
			PrepareUserList();
			ShareBtn.Enabled = !AuditStorageUnit.AuditManager.AccessManager.FileShared();
			MergeBtn.Enabled = AuditStorageUnit.AuditManager.AccessManager.FileShared();
			CompleteBtn.Enabled = AuditStorageUnit.AuditManager.AccessManager.FileShared();
			MultiUserFrame.ReadOnly = AuditStorageUnit.AuditManager.AccessManager.FileShared();
		}

		public void ShareBtnClick(System.Object Sender)
		{
			TLog.Msg(TLog.LogFactory.Audit, "{ED01A172-C5E2-4C4C-BC78-E177F9141EB4}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.ShareBtnClick START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
			// false means the file list dialog is shown, and the user can cancel there.
			Share(false);
			TLog.Msg(TLog.LogFactory.Audit, "{42C9BBC7-A2D9-4046-A574-D047F8B0FF71}", TLogLevel.llNormal, TLogType.ltInfo, "TMvAssignmentEntryFrame.ShareBtnClick END [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit) + "]");
		}

		public void SetHintText(System.Object Sender)
		{
			// Sender must be a TStrMvEdit or a TStrMvComboBox. The text is copied into the hint so
			// that a value wider than the control can be read by hovering over it.
			System.String TmpStr = (Sender is TStrMvEdit) ? ((Sender as TStrMvEdit)).Text : ((Sender as TStrMvComboBox)).Text;
			if (Sender is TStrMvEdit) ((Sender as TStrMvEdit)).Hint = TmpStr; else ((Sender as TStrMvComboBox)).Hint = TmpStr;
		}

		public void AssignStaff_PersCodeNo_StrMvEditChange(System.Object Sender)
		{
			ModelNode Model;
			// The text is passed by reference to CheckSsn, which may rewrite it. Whatever comes
			// back is written straight into the model at the edit's address instead of through the
			// control.
			System.String TmpStr = ((Sender as TStrMvEdit)).Text;
			Model = AssignmentEntryModelView.GetModel(((Sender as TStrMvEdit)).Address);
			SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref TmpStr, false);
			((Model as TStrMd)).Value = TmpStr;
		}

		public System.Boolean AssignmentStaff_MvEndlessDeleteEndlessRow(System.Object Sender, System.Int32 Row)
		{
			// Staff rows can always be deleted without confirmation, unlike budget rows.
			return true;
		}

		public void AssignStaff_Initials_StrMvEditExit(System.Object Sender)
		{
			// Initials are stored in upper case once the field is left.
			AssignStaff_Initials_StrMvEdit.Text = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(AssignStaff_Initials_StrMvEdit.Text);
		}

		public void AssignStaff_FirstName_StrMvEditExit(System.Object Sender)
		{
			TStrMd Model;
			// The surname is read from the model row that matches the grid's current row, so
			// UpdateSign gets both halves of the name for the same person.
			Model = ((TStrMd)(AssignmentEntryModelView.GetModel("assignmentstaff-model-endless/surname-edit[" + Elrevia.Vcl.Units.SysUtils.IntToStr(AssignmentStaff_MvEndless.Row) + "]")));
			UpdateSign(AssignStaff_FirstName_StrMvEdit.Text, Model.Value);
		}

		public void AssignStaff_Surname_StrMvEditExit(System.Object Sender)
		{
			TStrMd Model;
			// Mirror of the first-name handler: the first name comes from the model and the
			// surname from the edit being left.
			Model = ((TStrMd)(AssignmentEntryModelView.GetModel("assignmentstaff-model-endless/first-name-edit[" + Elrevia.Vcl.Units.SysUtils.IntToStr(AssignmentStaff_MvEndless.Row) + "]")));
			UpdateSign(Model.Value, AssignStaff_Surname_StrMvEdit.Text);
		}

		public void UpdateSignAndDateClick(System.Object Sender)
		{
			TStrMd Model;
			// Passes the initials of the staff row under the cursor to the sign-and-date routine.
			Model = ((TStrMd)(AssignmentEntryModelView.GetModel("assignmentstaff-model-endless/initials-edit[" + Elrevia.Vcl.Units.SysUtils.IntToStr(AssignmentStaff_MvEndless.Row) + "]")));
			TSign.SetSignumAndDate(TSign.SignClassRef.Default, Model.Value);
		}

		public void MoveLeftSpeedButtonClick(System.Object Sender)
		{
			// Focus is moved to the budget grid before the columns are rebound, then the buttons,
			// column bindings and sums are refreshed in that order for the new FStartIndex.
			BudgetMvEndless.SetFocus();
			// SetButtonStatus disables this button when FStartIndex is 0, so the index does not
			// drop below zero through the button.
			FStartIndex--;
			SetButtonStatus();
			UpdateAssignmentStaffColumns();
			CalculateColumnSums();
		}

		public void MoveRightSpeedButtonClick(System.Object Sender)
		{
			BudgetMvEndless.SetFocus();
			// SetButtonStatus disables this button once no more than five persons remain from
			// FStartIndex onward.
			FStartIndex++;
			SetButtonStatus();
			UpdateAssignmentStaffColumns();
			CalculateColumnSums();
		}

		public void addPostionBUttonClick(System.Object Sender)
		{
			System.String Position;
			// The dialog's result is used only when it is not empty, so cancelling or entering
			// nothing leaves the list unchanged.
			Position = TAddPositionDlg.ShowDlg(TAddPositionDlg.AddPositionDlgClassRef.Default);
			if (!System.String.IsNullOrEmpty(Position))
			{
				// Removes the current last item, then appends the new position and an empty item,
				// so an empty entry ends the list.
				AssignStaff_Position_StrMvComboBox.Items.Delete(AssignStaff_Position_StrMvComboBox.Items.Count - 1);
				AssignStaff_Position_StrMvComboBox.Items.Add(Position);
				AssignStaff_Position_StrMvComboBox.Items.Add("");
			}
		}

		public void DeleteButtonClick(System.Object Sender)
		{
			// Removes the item just before the last one, which is the position added most recently
			// by addPostionBUttonClick.
			AssignStaff_Position_StrMvComboBox.Items.Delete(AssignStaff_Position_StrMvComboBox.Items.Count - 2);
		}

		public void AssignmetEntry_PageControlChange(System.Object Sender)
		{
			// Brings staff rows into the budget model before the columns are rebound. Without
			// that, staff entered on the first tab would be missing from the budget columns.
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			SetButtonStatus();
			MvAssignmentEntryUnit.TMvAssignmentEntryModel.UpdateAssignmentStaffInBudget(AuditStorageUnit);
			UpdateAssignmentStaffColumns();
			CalculateColumnSums();
			// Returns focus to the first control in tab order after switching pages.
			SelectFirst();
		}

		public void TabSheet3Hide(System.Object Sender)
		{
		}

		public void AssignmentEntryModelViewUpdated(TView View, IObserverMessage Msg)
		{
			// Fires on every update message from the model view, so the column sums follow each
			// edit in the budget grid.
			CalculateColumnSums();
		}

		public void AssignmetEntry_PageControlChanging(System.Object Sender, ref System.Boolean AllowChange)
		{
			// When leaving the multi-user tab, focus moves to a control on that tab: the share
			// button if it is enabled, otherwise the merge button, otherwise the topic tree.
			// AllowChange is left as it is, so the switch always goes ahead.
			if (System.Object.Equals(AssignmetEntry_PageControl.ActivePage, MultiUserTabSheet))
			{
				if (ShareBtn.Enabled)
				{
					ShareBtn.SetFocus();
				}
				else
				if (MergeBtn.Enabled)
				{
					MergeBtn.SetFocus();
				}
				else
				{
					MultiUserFrame.TopicsTreeView.SetFocus();
				}
			}
		}

		public void LockSignedNodesMvCheckBoxClick(System.Object Sender)
		{
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			// Lets the user control handler re-evaluate the lock state after the lock-signed-nodes
			// option changes.
			AuditStorageUnit.UserControlHandler.ActivationChanged();
		}

		public System.Boolean BudgetMvEndlessDeleteEndlessRow(System.Object Sender, System.Int32 Row)
		{
			// A row is deleted only when the user answers Yes. 6 is the VCL modal result for Yes,
			// so No or closing the dialog returns false.
			return AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("Vil du slette linjen?", TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo}, 0) == 6;
		}

		public void AssignStaff_MNENo_StrMvEditExit(System.Object Sender)
		{
			TStrMd Model;
			// Reads the model value at the mneno-edit address of the current staff row and passes
			// it with the edit text to UpdateSign.
			Model = ((TStrMd)(AssignmentEntryModelView.GetModel("assignmentstaff-model-endless/mneno-edit[" + Elrevia.Vcl.Units.SysUtils.IntToStr(AssignmentStaff_MvEndless.Row) + "]")));
			UpdateSign(AssignStaff_MNENo_StrMvEdit.Text, Model.Value);
		}

		public void audit_fees_FloatMvEditChange(System.Object Sender)
		{
			// The total is recomputed only when the form model has a "fee-in-total" node. For
			// example, audit fees of 1000 and other fees of 250 give a total of 1250.
			if (FFormData.FindModel("fee-in-total", false) != null)
			{
				((TFloatMd)(FFormData.FindModel("fee-in-total", false))).Value = ((TFloatMd)(FFormData.FindModel("audit-fees", false))).Value + ((TFloatMd)(FFormData.FindModel("fee-for-other-tasks", false))).Value;
			}
		}

		public void fee_for_other_tasks_FloatMvEditChange(System.Object Sender)
		{
			// Same sum as in the audit fee handler, taken from the form model instead of the
			// controls, so both handlers always produce the same total.
			if (FFormData.FindModel("fee-in-total", false) != null)
			{
				((TFloatMd)(FFormData.FindModel("fee-in-total", false))).Value = ((TFloatMd)(FFormData.FindModel("fee-for-other-tasks", false))).Value + ((TFloatMd)(FFormData.FindModel("audit-fees", false))).Value;
			}
		}

		/// <summary>
		/// Turns a shared file back into an ordinary file under its original name. Nothing happens
		/// if the access manager does not mark the file as shared. An empty MessageString skips the
		/// confirmation, which MergeFiles relies on after a full merge.
		/// </summary>
		internal void Complete(System.String MessageString)
		{
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			// Unsharing happens only for a shared file. For any other file the call returns
			// without changes.
			if (AuditStorageUnit.AuditManager.AccessManager.FileShared())
			{
				if (!System.String.IsNullOrEmpty(MessageString))
				{
					// Any answer other than Yes (modal result 6) cancels before the file is
					// touched.
					if (AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(MessageString, TMsgDlgType.mtConfirmation, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbCancel}, 0) != 6)
					{
						return;
					}
				}
				// The hourglass cursor is pushed here and popped in the finally block, so it is
				// restored even when saving or renaming throws.
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
				try
				{
					// Her unlockes(!) Filen
					AuditStorageUnit.UnlockFile();
					// Clearing both GUIDs removes the markers that make FileShared report true for
					// this file.
					ReMultiUser.TAccessManager AccessManager = AuditStorageUnit.AuditManager.AccessManager;
					AccessManager.OwnerGuid = "";
					AccessManager.ShareGuid = "";
					// Gem filnavnet, midlertidigt i en variabel, mens navnet ændres
					System.String TmpFileName = AuditStorageUnit.FileName;
					// The shared copy's name is kept before FileName is switched to the original
					// name, because it is needed both to find the backup base name and to move the
					// shared copy away.
					System.String OrgSearchFileshareFileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName);
					// Skift til originalt filnavn
					AuditStorageUnit.FileName = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AuditStorageUnit.FileName) + AccessManager.OriginalFileName;
					// OriginalFileName is read just above and cleared only now. Clearing it
					// earlier would point FileName at the bare folder.
					AccessManager.OriginalFileName = "";
					// Gem data i filen med den nye accessmanager indstilling og nyt filnavn
					AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, AuditStorageUnit, false);
					// Base name without the extension, found through the 1-based Pos. For
					// "report.dat", Ext is ".dat", Pos returns 7 and CopyStr(…, 0, 6) clamps the
					// index to 1 and gives "report".
					System.String OrgExt = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(OrgSearchFileshareFileName);
					System.Int32 ExtPoint = Elrevia.Delphi.Units.System.Pos(OrgExt, OrgSearchFileshareFileName);
					System.String OrgFileName = CopyStr(OrgSearchFileshareFileName, 0, ExtPoint - 1);
					// Any older backup with the same base name is removed first, so the rename
					// below does not find an existing target.
					Elrevia.Vcl.Units.SysUtils.DeleteFile(RePaths.Units.RePaths.GetBackupPath2(true) + OrgFileName + AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension);
					// The shared copy is moved into the backup folder under the backup extension.
					// The data now lives in the file saved under the original name above.
					Elrevia.Vcl.Units.SysUtils.RenameFile(TmpFileName, RePaths.Units.RePaths.GetBackupPath2(true) + Elrevia.Vcl.Units.SysUtils.ChangeFileExt(OrgSearchFileshareFileName, AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension));
					// Removes the no-access suffix from the main window title and releases the
					// view lock that the shared state had put in place.
					AuditAppUnit.Units.AuditAppUnit.NewMainForm.HeaderText = Elrevia.Vcl.Units.SysUtils.StringReplace(AuditAppUnit.Units.AuditAppUnit.NewMainForm.HeaderText, " (Ingen Adgang)", "", default(Elrevia.Vcl.TReplaceFlags));
					AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked = false;
					// Refreshes the multi-user tab buttons for the now unshared state.
					MultiUserTabSheetShow(null);
				}
				finally
				{
					// Runs even if a step above throws, so the navigation always returns to its
					// default page.
					NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
					ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
				}
			}
		}

		/// <summary>
		/// Merges every per-user copy listed by the shared-file dialog into this file. Returns the
		/// dialog's Complete flag, or true if there is nothing to merge or the dialog was
		/// cancelled. MergeBtnClick reshares when the result is false. Copies are merged one at a
		/// time. The target is saved only if at least one copy merged, and each merged copy is
		/// moved to the backup folder.
		/// </summary>
		internal System.Boolean MergeFiles()
		{
			System.Boolean MergeFiles_Result = default(System.Boolean);
			MergeFiles_Result = true;
			TAuditStorageUnit SourceAppStorage = default(TAuditStorageUnit);
			System.String ShareGuid = default(System.String);
			MergeStorageContext Context = default(MergeStorageContext);
			System.String FileName;
			System.Int32 Pos;
			TMergeFiles MergeFiles;
			System.Int32 A;
			System.Int32 B;
			TSharedFormResObj ShareRes = null;
			TObjectList ListTarget = null;
			TObjectList ListSource = null;
			// The cursor and the TMergeFiles list are released in the outer finally block, which
			// also runs on each early return below.
			ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
			MergeFiles = new TMergeFiles();
			try
			{
				System.String UsrName = "";
				// The target is this frame's own storage unit. Each source copy is merged into it.
				Context.LTargetAppStorage = (TAuditStorageUnit)(FAppStorageUnit);
				if (Context.LTargetAppStorage.AccessManager != null)
				{
					ShareGuid = Context.LTargetAppStorage.AccessManager.ShareGuid;
					UsrName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(Context.LTargetAppStorage.AccessManager.OriginalFileName, "");
				}
				// An empty ShareGuid means the file was never shared, so the merge is skipped and
				// only the finally block runs.
				if (!System.String.IsNullOrEmpty(ShareGuid))
				{
					// The dialog lists the shared copies to merge. A null result means it was
					// cancelled.
					ShareRes = SharedFileListFormUnit.TSharedFileListForm.ShowDlg(SharedFileListFormUnit.TSharedFileListForm.SharedFileListFormSelf.Default, Context.LTargetAppStorage);
					if (ShareRes != null)
					{
						MergeFiles_Result = ShareRes.Complete;
					}
					else
					{
						// Cancelling counts as success, so MergeBtnClick does not reshare the
						// file.
						MergeFiles_Result = true;
						return MergeFiles_Result;
					}
					if (ShareRes.FileList.Count != 0)
					{
						// Builds the work list from the dialog's files and leaves out the open
						// target file itself, compared by case-insensitive name.
						for (B = 0; B <= ShareRes.FileList.Count - 1; B++)
						{
							if (!Elrevia.Vcl.Units.SysUtils.SameText(ShareRes.FileList.get_Strings(B), Context.LTargetAppStorage.FileName))
							{
								MergeFiles.Add().FileName = ShareRes.FileList.get_Strings(B);
							}
						}
						// Each copy is opened exclusively and always released in the inner finally
						// block, whether it merged or the loop left early.
						for (B = 0; B <= MergeFiles.Count - 1; B++)
						{
							try
							{
								// If one copy cannot be opened, the whole merge stops with an
								// error. Copies already merged keep their completed result, but
								// the save and backup step below is not reached.
								if (!AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadExclusiveStorage(MergeFiles[B].FileName, out SourceAppStorage, false))
								{
									TMEPMessages.ErrMsg(TErrMsgKind.aemNoAction, 10234, Elrevia.Vcl.Units.SysUtils.Format("Sammenlægningen afbrydes. Kan ikke åbne filen %0:S.", new System.Object[] {Elrevia.Vcl.Units.SysUtils.ExtractFileName(MergeFiles[B].FileName)}), "", "");
									return MergeFiles_Result;
								}
								// Both application grids are taken as snapshots before any topic
								// moves, so Merge can compare process rows by index. The target
								// snapshot is then written back after all topics are merged.
								ListTarget = Saveappstoragerows(Context.LTargetAppStorage);
								ListSource = Saveappstoragerows(SourceAppStorage);
								// Only topics that the source copy's access manager grants access
								// to are moved into the target.
								for (A = 0; A <= SourceAppStorage.AccessManager.Count - 1; A++)
								{
									if (SourceAppStorage.AccessManager.HasAccess(A))
									{
										Merge(SourceAppStorage, Context.LTargetAppStorage, SourceAppStorage.AccessManager[A].TopicGuid, SourceAppStorage.AccessManager[A].UserName, ListTarget, ListSource);
									}
								}
								// The target grid is rebuilt from its snapshot, which Merge may
								// have changed through Updateprocessvisible.
								Resetappstoragerows(ListTarget, Context.LTargetAppStorage);
								ListTarget.Free();
								ListSource.Free();
								// Funktionen skal også gøre MergeWpDoc for mødeindkaldelse alle steder den kan blive kaldt:
								// Mødeindkaldelse har TAttributeArray.WpMdType.wmtWp
								// Opgaveliste har TAttributeArray.WpMdType.wmtDocument
								if (!HandelWpDoc_Add(SourceAppStorage, Context.LTargetAppStorage, MvNavigationTreeUnit.TWpMdTypeSet.wmtWp))
								{
									// A failing word processor step stops the whole merge. The
									// copy is not marked completed, so AllCompleted stays false
									// and the file stays shared.
									return MergeFiles_Result;
								}
								if (!HandelWpDoc_Delete(SourceAppStorage, Context.LTargetAppStorage, MvNavigationTreeUnit.TWpMdTypeSet.wmtWp))
								{
									return MergeFiles_Result;
								}
								if (!HandelWpDoc_Copy(SourceAppStorage, Context.LTargetAppStorage, MvNavigationTreeUnit.TWpMdTypeSet.wmtWp))
								{
									return MergeFiles_Result;
								}
								// Test questions are copied after the word processor documents. A
								// copy counts as merged only once all of these steps have run.
								HandelAptaQuery(SourceAppStorage, Context.LTargetAppStorage);
								MergeFiles[B].Result = TMergeResult.mrCompleted;
							}
							finally
							{
								// Releases the exclusive storage even when the merge of this copy
								// failed.
								if (SourceAppStorage != null)
								{
									AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteExclusiveStorage(SourceAppStorage);
								}
							}
						}
					}
				}
				// The target is written only if at least one copy merged completely, and only
				// completed copies are moved to the backup folder.
				if (MergeFiles.CompletedCount > 0)
				{
					AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, FAppStorageUnit, false);
					for (A = 0; A <= MergeFiles.Count - 1; A++)
					{
						if (MergeFiles[A].Result == TMergeResult.mrCompleted)
						{
							// Only the dialog path adds files to MergeFiles, so ShareRes is set
							// whenever a completed entry exists.
							if (ShareRes != null)
							{
								// Takes the base name of the copy, for example "report" from
								// "report.dat", to build the backup name.
								System.String Ext = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(MergeFiles[A].FileName);
								Pos = Elrevia.Delphi.Units.System.Pos(Ext, Elrevia.Vcl.Units.SysUtils.ExtractFileName(MergeFiles[A].FileName));
								FileName = CopyStr(Elrevia.Vcl.Units.SysUtils.ExtractFileName(MergeFiles[A].FileName), 0, Pos - 1);
								// An older backup with this base name is deleted first, so the
								// rename into the backup folder can succeed.
								Elrevia.Vcl.Units.SysUtils.DeleteFile(RePaths.Units.RePaths.GetBackupPath2(true) + FileName + AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension);
								Elrevia.Vcl.Units.SysUtils.RenameFile(MergeFiles[A].FileName, RePaths.Units.RePaths.GetBackupPath2(true) + FileName + AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension);
							}
						}
					}
				}
			}
			finally
			{
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
				// Unsharing happens only when every listed copy merged. A partial merge leaves the
				// file shared so the rest can be merged later.
				if (MergeFiles.AllCompleted() && ShareRes != null)
				{
					Complete("");
				}
				MergeFiles.Free();
			}
			return MergeFiles_Result;
		}

		/// <summary>
		/// Splits the file into one copy per entry in the share dialog's file list. Each copy is
		/// saved with that user as owner and shares one new ShareGuid, ShareDate and
		/// OriginalFileName. The original is then unlocked and moved to the backup folder.
		/// HideFileListDlg skips the confirmation dialog, as MergeBtnClick does when resharing.
		/// </summary>
		internal void Share(System.Boolean HideFileListDlg = false)
		{
			System.Int32 B;
			TShareFileNamesForm ShareRes;
			TAuditStorageUnit AuditStorageUnit;
			System.Boolean Success;
			System.Boolean ShareFiles;
			System.String Ext;
			System.Int32 Pos;
			System.String OldFileName = default(System.String);
			System.String MoveFileName = default(System.String);
			System.String FileName = default(System.String);
			System.String NewPath = default(System.String);
			System.String OwnerGuid = default(System.String);
			// Sharing needs a start financial year, a client id and more than one entry in the
			// user list. Otherwise an error is shown and nothing changes.
			if (System.String.IsNullOrEmpty(TCompData.GetStartFinancialYear(FAppStorageUnit, 1)) || System.String.IsNullOrEmpty(TCompData.GetCompanyIdNo(FAppStorageUnit)) || MultiUserFrame.Users.Count <= 1)
			{
				TMEPMessages.ErrMsg(TErrMsgKind.aemNoAction, 1414, "Klientnr., regnskabssår samt opgavebemanding skal være oprettet før fildelning kan ske.", "", "");
				return;
			}
			NewPath = "";
			Success = false;
			AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			ShareRes = new TShareFileNamesForm(this);
			try
			{
				// Each topic in the multi-user tree adds its assigned user name and GUID to the
				// dialog's file list.
				for (B = 0; B <= MultiUserFrame.Topics.Count - 1; B++)
				{
					ShareRes.Files.Add(MultiUserFrame.Topics[B].UserName, MultiUserFrame.Topics[B].UserGuid);
				}
				// Fewer than two entries in the file list means there is no one to split the file
				// between, so only an error is shown.
				if (ShareRes.Files.Count < 2)
				{
					TMEPMessages.ErrMsg(TErrMsgKind.aemNoAction, 1371, "Der er ikke foretage deling af revisionsfilen. Deling af filen skal ske til mindst 2 brugere.", "", "");
				}
				else
				{
					// The file is saved under its current name first, and the share only goes
					// ahead if that save succeeds.
					if (AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, FAppStorageUnit, false))
					{
						ShareRes.FileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName);
						// A ShowModal result of 1 is the VCL OK result. With HideFileListDlg the
						// dialog is not shown at all.
						if (HideFileListDlg || (ShareRes.ShowModal() == 1))
						{
							// Initaliser FileShare
							AuditStorageUnit.AccessManager.ShareGuid = TAuditBasic.CreateGUID(false);
							// ShareDate is stored in every copy. Merge later compares document
							// timestamps with it to decide which side changed a file after
							// sharing.
							AuditStorageUnit.AccessManager.ShareDate = Elrevia.Vcl.Units.SysUtils.Now();
							AuditStorageUnit.AccessManager.OriginalFileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName);
							// Kopier filen til de valgte brugere.
							NewPath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AuditStorageUnit.FileName);
							// The real owner GUID is kept here and restored after the loop,
							// because the loop overwrites it for each copy.
							OwnerGuid = AuditStorageUnit.AccessManager.OwnerGuid;
							for (B = 0; B <= ShareRes.Files.Count - 1; B++)
							{
								// Each copy is written with its user as OwnerGuid.
								// HandelWpDoc_Copy later uses that GUID to find the topics the
								// user owned.
								AuditStorageUnit.AccessManager.OwnerGuid = ShareRes.Files[B].UserGuid;
								AuditStorageUnit.FileName = NewPath + ShareRes.Files[B].FileName;
								// Copies are written without a locking file.
								AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
								ShareFiles = true;
								// Er filen allerede kopieret
								if (Elrevia.Vcl.Units.SysUtils.FileExists(AuditStorageUnit.FileName))
								{
									// An existing file with the copy's name is overwritten only
									// after a Yes answer. Otherwise that copy is skipped, and the
									// loop goes on with the next entry.
									ShareFiles = TMEPMessages.AskMsg(229, Elrevia.Vcl.Units.SysUtils.Format("Filen %0:S findes allerede. Vil du erstatte den eksisterende fil?", new System.Object[] {Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName)}), TAskMsgBtn.ambYesNo) == TAskMsgResult.amrYes;
								}
								if (ShareFiles)
								{
									// WriteAll writes the whole storage unit to the FileName set
									// just above, which produces this user's copy.
									AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, FAppStorageUnit, false);
								}
							}
							// FileName and OwnerGuid go back to the original values before the
							// unlock and rename below.
							AuditStorageUnit.FileName = NewPath + AuditStorageUnit.AccessManager.OriginalFileName;
							AuditStorageUnit.AccessManager.OwnerGuid = OwnerGuid;
							// Slet evt. backup filen
							Ext = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AuditStorageUnit.AccessManager.OriginalFileName);
							Pos = Elrevia.Delphi.Units.System.Pos(Ext, AuditStorageUnit.AccessManager.OriginalFileName);
							// Base name of the original file, for example "report" from
							// "report.dat", used to clear an older backup.
							FileName = CopyStr(AuditStorageUnit.AccessManager.OriginalFileName, 0, Pos - 1);
							Elrevia.Vcl.Units.SysUtils.DeleteFile(RePaths.Units.RePaths.GetBackupPath2(true) + FileName + AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension);
							// Filnavne til flytning af filen til backup-mappen
							OldFileName = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AuditStorageUnit.FileName) + AuditStorageUnit.AccessManager.OriginalFileName;
							MoveFileName = RePaths.Units.RePaths.GetBackupPath2(true) + Elrevia.Vcl.Units.SysUtils.ChangeFileExt(AuditStorageUnit.AccessManager.OriginalFileName, AuditAppRes.Properties.Resources.MvAssignmentEntryView_FileShareBackupExtension);
							Success = true;
							// Reports the number of copies shared to the main form's analytics.
							AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("FileShare", "FileIsShared", Elrevia.Vcl.Units.SysUtils.IntToStr(ShareRes.Files.Count), "");
						}
					}
				}
			}
			finally
			{
				ShareRes.Free();
			}
			// The original is moved only after a fully completed share, and only after the lock
			// file is released, so the rename does not hit a locked file.
			if (Success)
			{
				// Skift til locking storageunit, fjerner lockfile og sletter exclusive storageunit
				AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
				// The unlock comes before the command is queued and the original is moved into the
				// backup folder.
				AuditStorageUnit.UnlockFile();
				// Update title bar and set view to default after ~TAuditApp.WriteAllToFile
				AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("DeleteAllCommand");
				// Rename the file
				Elrevia.Vcl.Units.SysUtils.RenameFile(OldFileName, MoveFileName);
			}
		}

		/// <summary>
		/// Copies into the target every word processor document whose topic the source's access
		/// manager marks as a new item. Returns false at the first failed copy and stops there.
		/// </summary>
		internal System.Boolean HandelWpDoc_Add(TAuditStorageUnit SourceAppStorage, TAuditStorageUnit TargetAppStorage, TWpMdTypeSet WpMdTypeSet)
		{
			System.Boolean HandelWpDoc_Add_Result = default(System.Boolean);
			HandelWpDoc_Add_Result = true;
			System.Int32 B;
			TWordProcessorModel Model;
			// Topics with no matching word processor model in the source are skipped without
			// changing the result.
			for (B = 0; B <= SourceAppStorage.AccessManager.Count - 1; B++)
			{
				if (SourceAppStorage.AccessManager[B].NewItem)
				{
					Model = TWpRoutines.FindWpWithUniqueGuid(SourceAppStorage, SourceAppStorage.AccessManager[B].TopicGuid);
					if (Model != null)
					{
						if (!TWpRoutines.CopyWpModelFromOtherStorage(SourceAppStorage, TargetAppStorage, Model, true))
						{
							HandelWpDoc_Add_Result = false;
							break;
						}
						HandelWpDoc_Add_Result = true;
					}
				}
			}
			return HandelWpDoc_Add_Result;
		}

		/// <summary>
		/// Copies back the word processor documents of topics whose user GUID matches the source
		/// copy's OwnerGuid, which Share set to the user of that copy. The first failed copy stops
		/// the loop and returns false.
		/// </summary>
		internal System.Boolean HandelWpDoc_Copy(TAuditStorageUnit SourceAppStorage, TAuditStorageUnit TargetAppStorage, TWpMdTypeSet WpMdTypeSet)
		{
			System.Boolean HandelWpDoc_Copy_Result = default(System.Boolean);
			HandelWpDoc_Copy_Result = true;
			System.Int32 B;
			TWordProcessorModel Model;
			for (B = 0; B <= SourceAppStorage.AccessManager.Count - 1; B++)
			{
				if (SameStr(SourceAppStorage.AccessManager[B].UserGuid, SourceAppStorage.AccessManager.OwnerGuid))
				{
					Model = TWpRoutines.FindWpWithUniqueGuid(SourceAppStorage, SourceAppStorage.AccessManager[B].TopicGuid);
					if (Model != null)
					{
						// The last argument is false here, while HandelWpDoc_Add passes true for
						// new items.
						if (!TWpRoutines.CopyWpModelFromOtherStorage(SourceAppStorage, TargetAppStorage, Model, false))
						{
							HandelWpDoc_Copy_Result = false;
							break;
						}
					}
				}
			}
			return HandelWpDoc_Copy_Result;
		}

		/// <summary>
		/// Deletes from the target every word processor document whose topic is marked Removed in
		/// the source, together with the target's access item. Always returns true.
		/// </summary>
		internal System.Boolean HandelWpDoc_Delete(TAuditStorageUnit SourceAppStorage, TAuditStorageUnit TargetAppStorage, TWpMdTypeSet WpMdTypeSet)
		{
			System.Boolean HandelWpDoc_Delete_Result = default(System.Boolean);
			HandelWpDoc_Delete_Result = true;
			System.Int32 B;
			// Remove Wp's from source storage unit - such that it can be deleted from target storage unit too.
			TAuditStorageUnit TargetStorageUnit;
			TWordProcessorModel TargetModel;
			TAuditWpAttribute WpAttribute;
			TargetStorageUnit = TargetAppStorage;
			for (B = 0; B <= SourceAppStorage.AccessManager.Count - 1; B++)
			{
				if (SourceAppStorage.AccessManager[B].Removed)
				{
					// The target model is looked up through the target access manager at the same
					// index B as the source entry.
					TargetModel = TWpRoutines.FindWpWithUniqueGuid(TargetStorageUnit, TargetStorageUnit.AccessManager[B].TopicGuid);
					// Disable update notification
					SourceAppStorage.AccessManager[B].Removed = false;
					WpAttribute = TWpRoutines.GetWpAttribute(TargetModel);
					TargetStorageUnit.DeleteAccessItem(WpAttribute.UniqueGuid, false);
					TargetStorageUnit.WpModelManager.DeleteModel(TargetModel.Identifier);
				}
			}
			return HandelWpDoc_Delete_Result;
		}

		/// <summary>
		/// Copies the test questions into the target through a stream, but only when the source
		/// copy has access to that fixed topic and has a query manager with test questions.
		/// </summary>
		internal void HandelAptaQuery(TAuditStorageUnit ASourceStorageUnit, TAuditStorageUnit ATargetStorageUnit)
		{
			if (ASourceStorageUnit.AuditManager.AccessManager.HasAccess("{4EBE44A8-E938-433C-9069-1461104F8648}"))
			{
				if (ASourceStorageUnit.AptaQueryManager != null)
				{
					if (ASourceStorageUnit.AptaQueryManager.TestQuestions != null)
					{
						Elrevia.Vcl.TStream TestQuestionsStream = ASourceStorageUnit.AptaQueryManager.SaveTestQuestionsToStream();
						ATargetStorageUnit.AptaQueryManager.LoadTestQuestionsFromStream(TestQuestionsStream);
					}
				}
			}
		}

		/// <summary>
		/// Sets the fields, binds the model view and builds the helper frames before Init, because
		/// Init reads all of them. It then ensures at least one staff row, builds the multi-user
		/// tab, fills the position lists, drops columns by language and sets up the budget columns
		/// from index 0.
		/// </summary>
		internal void InitGui(Elrevia.Vcl.TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd)
		{
			FScaleRatio = 1d;
			FAppStorageUnit = AppStorageUnit;
			// The cast assumes the caller passes the assignment entry form model.
			FFormData = (TMvAssignmentEntryModel)(AuditFormMd);
			AssignmentEntryModelView.ModelManager = (FAppStorageUnit as TAuditStorageUnit).ModelManager;
			AssignmentEntryModelView.BaseAddress = FFormData.GetAddress().GetAsString();
			TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
			EndlessCheckList_Frame = new ExtentEndlessFrameUnit.TExtentEndlessFrame(ExtentPanel);
			Parent = ParentGui;
			Init();
			TMvAssignmentEntryModel Model = TMvAssignmentEntryModel.GetAssignmentEntryModel(FAppStorageUnit, "/root/years[1]/");
			TGridMd GridModel;
			// An empty staff grid gets one blank row so there is always a row to edit.
			GridModel = (TGridMd)((Model).GetModelWithAddress("assignmentstaff-model-endless"));
			if (GridModel != null)
			{
				if (GridModel.RowCount() == 0)
				{
					GridModel.AddRow();
				}
			}
			// The topic tree and user list are built before WriteAllAccessList runs further down,
			// which reads the topic tree.
			PrepareMultiUserFrame();
			// Only show multiuserfile if the checkbox has been set
			TBoolMd MultiUserChkBox;
			// A missing "multiuser-chkbox" model hides the multi-user tab.
			MultiUserChkBox = ((Model).GetModelWithAddress("multiuser-chkbox") as TBoolMd);
			if (MultiUserChkBox != null)
			{
				MultiUserTabSheet.TabVisible = MultiUserChkBox.Value;
			}
			else
			{
				MultiUserTabSheet.TabVisible = false;
			}
			Init();
			MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			ScrollBox1.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			ScrollBox2.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			ScrollBox3.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			ScrollBox4.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			PageControl_Panel.Color = TColorStyle.GetPageControlColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.Color = TColorStyle.GetMainEndlessColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.ColorActiveCell = TColorStyle.GetEndlessActiveCellColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.ColorActiveRow = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.ColorEvenRow = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.ColorOddRow = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignmentStaff_MvEndless.FixedColor = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			AssignStaff_Position_StrMvComboBox.Items.Clear();
			AssignStaff_Position_StrMvComboBox.Items.Add("Klientansv./godkendt revisor(KA)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Revisionsansvarlig revisor(RA)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Dataansvarlig (DA)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Bogføringsansvarlig (BA)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Regnskabsansvarlig (REGN)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Medarbejder 1 (Med1)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Medarbejder 2 (Med2)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Medarbejder 3 (Med3)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Medarbejder 4 (Med4)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Medarbejder 5 (Med5)");
			AssignStaff_Position_StrMvComboBox.Items.Add("Sekretær (Sek)");
			// Column 7 holds the auditor title, filled from Title_Position_StrMvComboBox.
			AssignmentStaff_MvEndless.Columns.get_List(7).Caption = "Revisors titel";
			Title_Position_StrMvComboBox.Items.Clear();
			Title_Position_StrMvComboBox.Items.Add("Registreret revisor");
			Title_Position_StrMvComboBox.Items.Add("Statsautoriseret revisor");
			Title_Position_StrMvComboBox.Items.Add(" ");
			// Outside Danish files column 6 is removed.
			if (!(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "DAN")))
			{
				AssignmentStaff_MvEndless.Columns.Delete(6);
			}
			// Outside Swedish files two columns are removed. After deleting column 3 the later
			// columns shift left by one, so Delete(4) removes what was column 5 before.
			if (!(Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "SVE")))
			{
				AssignmentStaff_MvEndless.Columns.Delete(3);
				AssignmentStaff_MvEndless.Columns.Delete(4);
				AssignmentStaff_MvEndless.Columns.get_List(3).Width = 178;
				// The grid width is the sum of the six remaining column widths plus 22, and the
				// frame shape and fee panel are aligned to that width.
				AssignmentStaff_MvEndless.Width = AssignmentStaff_MvEndless.Columns.get_List(0).Width + AssignmentStaff_MvEndless.Columns.get_List(1).Width + AssignmentStaff_MvEndless.Columns.get_List(2).Width + AssignmentStaff_MvEndless.Columns.get_List(3).Width + AssignmentStaff_MvEndless.Columns.get_List(4).Width + AssignmentStaff_MvEndless.Columns.get_List(5).Width + 22;
				Shape1.Width = AssignmentStaff_MvEndless.Width + 8;
				StanKort_Panel.Left = AssignmentStaff_MvEndless.Width - StanKort_Panel.Width;
			}
			// Rewrites the access list from the topic tree when the file is not shared.
			WriteAllAccessList();
			// Init BudgetMvEndless
			BudgetMvEndless.Color = TColorStyle.GetMainEndlessColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BudgetMvEndless.ColorActiveCell = TColorStyle.GetEndlessActiveCellColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BudgetMvEndless.ColorActiveRow = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BudgetMvEndless.ColorEvenRow = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BudgetMvEndless.ColorOddRow = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			BudgetMvEndless.FixedColor = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
			// Starting column is zero (without regard to fixed columns)
			FStartIndex = 0;
			// Counted before SetButtonStatus, which needs it to enable the page buttons.
			FNoOfAssignmentStaff = TMvAssignmentEntryModel.NumberOfAssignmentStaffInBudget(FAppStorageUnit);
			SetButtonStatus();
			UpdateAssignmentStaffColumns();
			CalculateColumnSums();
			// The fee panel is shown only for Danish files.
			StanKort_Panel.Visible = Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "DAN");
			SelectFirst();
		}

		void AuditMvViewUnit.IAuditViewGui.InitGui(Elrevia.Vcl.TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd)
		{
			this.InitGui(ParentGui, AppStorageUnit, AuditFormMd);
		}

		internal void DoneGui()
		{
		}

		void AuditMvViewUnit.IAuditViewGui.DoneGui()
		{
			this.DoneGui();
		}

		internal System.String GetHelpId()
		{
			System.String GetHelpId_Result = default(System.String);
			System.String HelpId;
			System.Int32 Index = 0;
			if (System.Object.Equals(AssignmetEntry_PageControl.ActivePage, MultiUserTabSheet))
			{
				Index = 1;
			}
			// Help index 1 is used on the multi-user tab and 0 elsewhere. If the country-specific
			// lookup finds nothing, the fixed default id is returned.
			if (((TAuditStorageUnit)(FAppStorageUnit)).CountrySpecific.GetFormHelpId(FFormData, this.GetType().Name, Index, out HelpId))
			{
				GetHelpId_Result = HelpId;
			}
			else
			{
				GetHelpId_Result = "AssignmentEntry_MONITOR";
			}
			return GetHelpId_Result;
		}

		System.String AuditMvViewUnit.IAuditViewGui.GetHelpId()
		{
			return this.GetHelpId();
		}

		internal System.Boolean LockControl(Elrevia.Vcl.TControl AControl, System.Boolean Lock)
		{
			// Reports every control as handled and locks nothing.
			return true;
		}

		System.Boolean AuditMvViewUnit.ILockView.LockControl(Elrevia.Vcl.TControl AControl, System.Boolean Lock)
		{
			return this.LockControl(AControl, Lock);
		}

		internal void AfterLock()
		{
		}

		void AuditMvViewUnit.ILockView.AfterLock()
		{
			this.AfterLock();
		}

		internal void SetButtonStatus()
		{
			// Five budget columns are visible at once. With 7 staff persons the right button is on
			// at FStartIndex 0 (7 − 0 > 5) and 1, and turns off at 2 (7 − 2 = 5). The left button
			// turns on once FStartIndex is above 0.
			MoveLeftSpeedButton.Enabled = FStartIndex > 0;
			MoveRightSpeedButton.Enabled = (FNoOfAssignmentStaff - FStartIndex) > 5;
		}

		/// <summary>
		/// Works out the hour and money totals for the staff person at GuidColumnNo. Hours use a
		/// factor of 1, while money uses that person's tariff as the factor.
		/// </summary>
		internal void CalculateColumn(System.Int32 GuidColumnNo, ref System.String Hours, ref System.String Money)
		{
			System.Double TimeTariff;
			System.String GuidStr;
			SignatureFrameUnit.TAssignmentPerson Person;
			GuidStr = TMvAssignmentEntryModel.GetGuidForAssignmentStaffPerson(FAppStorageUnit, GuidColumnNo);
			SignatureFrameUnit.TSignatureFrame.AssignmentstaffSignersFromGuid(FAppStorageUnit, GuidStr, out Person);
			TimeTariff = Person.Tariff;
			Hours = TMvAssignmentEntryModel.CalculateNamedColumn(FAppStorageUnit, GuidStr, 1, 1);
			Money = TMvAssignmentEntryModel.CalculateNamedColumn(FAppStorageUnit, GuidStr, TimeTariff, 0);
		}

		internal void CalculateColumnSums()
		{
			System.String Hours = default(System.String);
			System.String Money = default(System.String);
			// Each of the five labels gets the person at FStartIndex plus its offset, so the sums
			// follow the columns shown after paging.
			CalculateColumn(FStartIndex + 0, ref Hours, ref Money);
			SumHoursCol1Label.Caption = Hours;
			SumMoneyCol1Label.Caption = Money;
			CalculateColumn(FStartIndex + 1, ref Hours, ref Money);
			SumHoursCol2Label.Caption = Hours;
			SumMoneyCol2Label.Caption = Money;
			CalculateColumn(FStartIndex + 2, ref Hours, ref Money);
			SumHoursCol3Label.Caption = Hours;
			SumMoneyCol3Label.Caption = Money;
			CalculateColumn(FStartIndex + 3, ref Hours, ref Money);
			SumHoursCol4Label.Caption = Hours;
			SumMoneyCol4Label.Caption = Money;
			CalculateColumn(FStartIndex + 4, ref Hours, ref Money);
			SumHoursCol5Label.Caption = Hours;
			SumMoneyCol5Label.Caption = Money;
			// The grand totals come from fixed columns of the budget model and do not depend on
			// FStartIndex.
			TotalSumHoursLabel.Caption = TMvAssignmentEntryModel.CalculateNamedColumn(FAppStorageUnit, "tot-operation-hours", 1, 1);
			TotalSumMoneyLabel.Caption = TMvAssignmentEntryModel.CalculateNamedColumn(FAppStorageUnit, "cost", 1, 0);
			TotalSumMoneyLastYearLabel.Caption = TMvAssignmentEntryModel.CalculateNamedColumn(FAppStorageUnit, "cost-last-year", 1, 0);
		}

		/// <summary>
		/// Fills the current row's initials from the first letters of Name and Surname, but only if
		/// both are non-empty and the initials are still empty. For Name "x" and Surname "y" the
		/// result is "XY", and initials already typed are never overwritten.
		/// </summary>
		protected internal void UpdateSign(System.String Name, System.String Surname)
		{
			TStrMd Model;
			Model = ((TStrMd)(AssignmentEntryModelView.GetModel("assignmentstaff-model-endless/initials-edit[" + Elrevia.Vcl.Units.SysUtils.IntToStr(AssignmentStaff_MvEndless.Row) + "]")));
			if (!System.String.IsNullOrEmpty(Name) && !System.String.IsNullOrEmpty(Surname))
			{
				if (System.String.IsNullOrEmpty(Model.Value))
				{
					Model.Value = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(CopyStr(Name, 1, 1) + CopyStr(Surname, 1, 1));
				}
			}
		}

		protected internal void Init()
		{
			// Binds the view to the assignment entry model of FFormData, so FFormData and
			// FAppStorageUnit must be set first.
			AssignmentEntryModelView.ModelManager = ((TAuditStorageUnit)(FAppStorageUnit)).ModelManager;
			AssignmentEntryModelView.BaseAddress = FFormData.GetAssignmentEntryModel().GetAddress().GetAsString();
			ExtentPanel.Height = EndlessCheckList_Frame.Init(FAppStorageUnit, AssignmentEntryModelView, true);
			BureauInfo_Panel.Visible = false;
			// The multi-user option is available only when the extended multi-user function is on
			// and the file is not a bureau file. Bureau files show the info panel instead.
			MultiUserCheckBox.Enabled = AuditAppUnit.Units.AuditAppUnit.AuditApp.IsExtendedFunctionOn(AuditAppUnit.TExtededFunction.efMultiUser) && !(((TAuditStorageUnit)(FAppStorageUnit)).IsBureauFile);
			Bureau_MultiUser_Info_Label.Caption = "Revisionsfilen skal tjekkes ud af ClientView før den kan deles.(Filen skal sammenlægges, inden indtjekning sker i ClientView)";
			BureauInfo_Panel.Visible = AuditAppUnit.Units.AuditAppUnit.AuditApp.IsExtendedFunctionOn(AuditAppUnit.TExtededFunction.efMultiUser) && ((TAuditStorageUnit)(FAppStorageUnit)).IsBureauFile;
			// A check box that has just been disabled is also unchecked, so a bureau file never
			// keeps the multi-user tab active.
			MultiUserCheckBox.Checked = MultiUserCheckBox.Checked && MultiUserCheckBox.Enabled;
			MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, AssignmentEntryModelView.GetModel(""), true);
			TopPanel_Frame.Align = TAlign.alClient;
			// Init always opens on the first tab.
			AssignmetEntry_PageControl.ActivePage = TabSheet1;
			// SetFocus is guarded because focusing a disabled or hidden control raises an error in
			// VCL.
			if (AssignmentStaff_MvEndless.Enabled && AssignmentStaff_MvEndless.Visible)
			{
				AssignmentStaff_MvEndless.SetFocus();
			}
			// The elected end date and its label are always hidden.
			ElectedEndDateMvEdit.Visible = false;
			Label2.Visible = false;
		}

		/// <summary>
		/// Adds a node for Item and then recurses into its children under the new node. Null items,
		/// items not visible in the active storage unit, and the two fixed ids together with their
		/// whole subtrees are skipped.
		/// </summary>
		protected internal void GenerateVisualTreeFromModel(ReMultiUserUnit.TTopicTreeNode ParentNode, TItemMd Item)
		{
			System.Int32 A;
			if (Item != null)
			{
				if (Item.GetVisible(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit))
				{
					if (!SameStr(Item.Id, "{19F99288-442A-4C57-B34A-FA73E494E9FF}") && !SameStr(Item.Id, "{0FE2733A-CE54-40C3-964C-3049C5222EE2}"))
					{
						// ParentNode is replaced by the new node, so every child added in the loop
						// nests under it.
						ParentNode = MultiUserFrame.Topics.Add(ParentNode);
						ParentNode.TopicName = Item.Caption;
						ParentNode.TopicGuid = Item.Id;
						for (A = 0; A <= Item.ModelCount() - 1; A++)
						{
							GenerateVisualTreeFromModel(ParentNode, ((TItemMd)Item.GetModel(A)));
						}
					}
				}
			}
		}

		/// <summary>
		/// Depth-first search returning the first menu item whose active stage text matches Text,
		/// ignoring case. Null is returned when nothing matches or StartItem is null.
		/// </summary>
		protected internal TItemMd FindProgramOrStageItemFromText(TItemMd StartItem, System.String Text)
		{
			TItemMd FindProgramOrStageItemFromText_Result = default(TItemMd);
			TItemMd Item;
			System.Int32 A;
			Item = null;
			if (StartItem != null)
			{
				if (StartItem.IsMenu && Elrevia.Vcl.Units.SysUtils.AnsiSameText(StartItem.ActiveStageStr, Text))
				{
					Item = StartItem;
				}
				else
				{
					for (A = 0; A <= StartItem.ModelCount() - 1; A++)
					{
						// The search stops at the first child subtree that holds a match, so
						// earlier siblings win.
						Item = FindProgramOrStageItemFromText(((TItemMd)StartItem.GetModel(A)), Text);
						if (Item != null)
						{
							break;
						}
					}
				}
			}
			FindProgramOrStageItemFromText_Result = Item;
			return FindProgramOrStageItemFromText_Result;
		}

		/// <summary>
		/// Copies the user name and GUID of each access entry onto the topic node with the same
		/// topic GUID. Entries whose topic is not in the tree are ignored.
		/// </summary>
		protected internal void ReadAccessList(TAuditStorageUnit AuditStorageUnit)
		{
			System.Int32 A;
			ReMultiUserUnit.TTopicTreeNode Node;
			for (A = 0; A <= AuditStorageUnit.AuditManager.AccessManager.Count - 1; A++)
			{
				Node = MultiUserFrame.Topics.FindByTopicGuid(AuditStorageUnit.AuditManager.AccessManager[A].TopicGuid);
				if (Node != null)
				{
					Node.UserName = AuditStorageUnit.AuditManager.AccessManager[A].UserName;
					Node.UserGuid = AuditStorageUnit.AuditManager.AccessManager[A].UserGuid;
				}
			}
		}

		/// <summary>
		/// OnUserChanged handler of the multi-user frame. It keeps the access manager in step with
		/// the tree: an assignment with no user removes the entry, and a topic with no entry gets a
		/// new one.
		/// </summary>
		protected internal void WriteAccessList(System.Object Sender, ReMultiUserUnit.TTopicTreeNode Topic)
		{
			ReMultiUser.TAccessItem AccessItem;
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			AccessItem = AuditStorageUnit.AuditManager.AccessManager.Find(Topic.TopicGuid);
			if (AccessItem != null)
			{
				// Slet hvis der ikke er valgt en bruger
				if (System.String.IsNullOrEmpty(Topic.UserGuid))
				{
					// Freeing the access item removes the topic's assignment. The method returns
					// before the name and GUID are written.
					AccessItem.Free();
					return;
				}
			}
			else
			{
				// Opret et nyt access item
				AccessItem = AuditStorageUnit.AuditManager.AccessManager.Add();
				AccessItem.TopicName = Topic.TopicName;
				AccessItem.TopicGuid = Topic.TopicGuid;
			}
			// Skriv altid værdierne til AccessItems
			AccessItem.UserName = Topic.UserName;
			AccessItem.UserGuid = Topic.UserGuid;
		}

		/// <summary>
		/// Rebuilds the access list from the topic tree, but only for an unshared file. A shared
		/// file keeps the list it was shared with. Topics with no user GUID get no entry.
		/// </summary>
		protected internal void WriteAllAccessList()
		{
			System.Int32 A;
			ReMultiUser.TAccessItem AccessItem;
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			if (!AuditStorageUnit.AuditManager.AccessManager.FileShared())
			{
				AuditStorageUnit.AuditManager.AccessManager.Clear();
				ReMultiUserUnit.TTopicTreeNode Node;
				Node = MultiUserFrame.Topics.GetFirstNode();
				for (A = 0; A <= MultiUserFrame.Topics.Count - 1; A++)
				{
					// bruges kun af bruger der har H i fil delt, hvor der foretages ændringer i opgavebemanding
					if (!System.String.IsNullOrEmpty(MultiUserFrame.Topics[A].UserGuid))
					{
						AccessItem = AuditStorageUnit.AuditManager.AccessManager.Add();
						AccessItem.TopicName = MultiUserFrame.Topics[A].TopicName;
						AccessItem.TopicGuid = MultiUserFrame.Topics[A].TopicGuid;
						AccessItem.UserName = MultiUserFrame.Topics[A].UserName;
						AccessItem.UserGuid = MultiUserFrame.Topics[A].UserGuid;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the topic tree from the planning, examination and conclusion stages of the
		/// navigation tree, then reloads users and assignments. BeginUpdate and EndUpdate bracket
		/// the rebuild, and the OnUserChanged handler is restored in the finally block even if
		/// building fails.
		/// </summary>
		protected internal void PrepareMultiUserFrame()
		{
			ReMultiUserUnit.TTopicTreeNode Node;
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
			// Deaktiver OnUserChanged. På denne måde benyttes unitens ændringer først i stedet for Multiuserframes ændringer
			MultiUserFrame.set_OnUserChanged(null);
			MultiUserFrame.Topics.BeginUpdate();
			try
			{
				MultiUserFrame.Init();
				MultiUserFrame.Topics.Clear();
				GenerateVisualTreeFromModel(null, FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "planning"));
				GenerateVisualTreeFromModel(null, FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "examening"));
				GenerateVisualTreeFromModel(null, FindProgramOrStageItemFromText(AuditStorageUnit.GetTreeModel(true), "conclusion"));
				// Only the top-level nodes are expanded, one sibling after another.
				Node = MultiUserFrame.Topics.GetFirstNode();
				if (Node != null)
				{
					do
					{
						Node.Expanded = true;
						Node = Node.getNextSibling();
					} while (!(Node == null));
				}
				PrepareUserList();
				// Stored assignments are applied after the user list is filled and only when the
				// access manager has entries.
				if (AuditStorageUnit.AuditManager.AccessManager.Count > 0)
				{
					// De tilknyttede brugere instilles
					ReadAccessList(AuditStorageUnit);
				}
			}
			finally
			{
				MultiUserFrame.Topics.EndUpdate();
				// Aktiver ændring
				MultiUserFrame.set_OnUserChanged(new ReMultiUserUnit.TUserChanged(WriteAccessList));
			}
		}

		/// <summary>
		/// Fills the frame's user list from the staff grid with one entry per row that has a first
		/// name or a surname, paired with that row's GUID. Grid rows are addressed from 1, for
		/// example "assignmentstaff-model-endless/first-name-edit[1]".
		/// </summary>
		protected internal void PrepareUserList()
		{
			TStrMd NameItem;
			System.Int32 A;
			TStrMd SurNameItem;
			TStrMd GuidItem;
			MultiUserFrame.Users.BeginUpdate();
			try
			{
				MultiUserFrame.Users.Clear();
				ModelNode Md;
				Md = AssignmentEntryModelView.GetModel("assignmentstaff-model-endless");
				if (Md != null)
				{
					if (Md is TGridMd)
					{
						for (A = 1; A <= ((TGridMd)(Md)).RowCount(); A++)
						{
							NameItem = (AssignmentEntryModelView.GetModel(Elrevia.Vcl.Units.SysUtils.Format("%s/%s[%d]", new System.Object[] {"assignmentstaff-model-endless", "first-name-edit", A})) as TStrMd);
							SurNameItem = (AssignmentEntryModelView.GetModel(Elrevia.Vcl.Units.SysUtils.Format("%s/%s[%d]", new System.Object[] {"assignmentstaff-model-endless", "surname-edit", A})) as TStrMd);
							GuidItem = (AssignmentEntryModelView.GetModel(Elrevia.Vcl.Units.SysUtils.Format("%s/%s[%d]", new System.Object[] {"assignmentstaff-model-endless", "guid", A})) as TStrMd);
							if (NameItem != null)
							{
								if (!System.String.IsNullOrEmpty(NameItem.Value) || !System.String.IsNullOrEmpty(SurNameItem.Value))
								{
									// The name is trimmed, so a row with only the surname "Berg"
									// lists as "Berg" and not " Berg".
									MultiUserFrame.Users.Add(Elrevia.Vcl.Units.SysUtils.Trim(NameItem.Value + " " + SurNameItem.Value), GuidItem.Value);
								}
							}
						}
					}
				}
			}
			finally
			{
				MultiUserFrame.Users.EndUpdate();
			}
		}

		/// <summary>
		/// For each user in the frame list with a non-empty GUID, every access entry with that GUID
		/// gets the frame's user name when it differs.
		/// </summary>
		protected internal void UpdateAccessManagerList(TAuditStorageUnit AuditStorageUnit)
		{
			System.Int32 A;
			System.Int32 Index;
			System.String GuidStr;
			System.String NameStr;
			for (Index = 0; Index <= MultiUserFrame.Users.Count - 1; Index++)
			{
				GuidStr = MultiUserFrame.Users[Index];
				NameStr = MultiUserFrame.Users.get_Names(Index);
				if (!System.String.IsNullOrEmpty(GuidStr))
				{
					for (A = 0; A <= AuditStorageUnit.AuditManager.AccessManager.Count - 1; A++)
					{
						if (SameStr(AuditStorageUnit.AuditManager.AccessManager[A].UserGuid, GuidStr))
						{
							// Er brugeren ændret i dialogen skal navnet opdateres
							if (!SameStr(NameStr, AuditStorageUnit.AuditManager.AccessManager[A].UserName))
							{
								// Opdater brugerens navn i Access Manageren
								AuditStorageUnit.AuditManager.AccessManager[A].UserName = NameStr;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Binds the five budget columns to the staff persons from FStartIndex onward and then
		/// reconnects the grid to the view so the new addresses are read.
		/// </summary>
		protected internal void UpdateAssignmentStaffColumns()
		{
			FNoOfAssignmentStaff = TMvAssignmentEntryModel.NumberOfAssignmentStaffInBudget(FAppStorageUnit);
			// Check if there are any assignmentstaff that have not yet been included in budget.
			if (FNoOfAssignmentStaff < AssignmentStaff_MvEndless.Rows - 1)
			{
				TGridMd BudgetGridMd;
				BudgetGridMd = MvUtilsUnit.TMvUtil.GetGridModel(FAppStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");
				BudgetGridMd.NotifyObservers(new TObserverMessage(TObserverEvent.oeContentChanged, BudgetGridMd.GetAddress(), "Item visibile updated"));
				FNoOfAssignmentStaff = TMvAssignmentEntryModel.NumberOfAssignmentStaffInBudget(FAppStorageUnit);
			}
			UpdateColumn(this, 0, Position1Label, Tariff1FloatMvEdit, Time1FloatMvEdit);
			UpdateColumn(this, 1, Position2Label, Tariff2FloatMvEdit, Time2FloatMvEdit);
			UpdateColumn(this, 2, Position3Label, Tariff3FloatMvEdit, Time3FloatMvEdit);
			UpdateColumn(this, 3, Position4Label, Tariff4FloatMvEdit, Time4FloatMvEdit);
			UpdateColumn(this, 4, Position5Label, Tariff5FloatMvEdit, Time5FloatMvEdit);
			BudgetMvEndless.ReconnectToView(null);
		}

		/// <summary>
		/// Moves one topic from the source copy into the target. First the topic node's attached
		/// external documents are moved, with name clashes and edits made after sharing resolved.
		/// Then, for form items, the form's data model, its audit post or process, account
		/// references and error notations are moved. It returns early when either tree or either
		/// topic node is missing.
		/// </summary>
		protected internal void Merge(TAuditStorageUnit ASourceStorageUnit, TAuditStorageUnit ATargetStorageUnit, System.String ATopicGuid, System.String AUserName, TObjectList TargetApplicationList, TObjectList SourceApplicationList)
		{
			MergeContext Context = default(MergeContext);
			Context.AUserName = AUserName;
			ModelNode SourceTreeMd;
			AttachedFileExtenderUnit.TAttachedFile SourceAttachedFile;
			ExternalDocumentUnit.TExternalDocument SourceExternalDocument;
			ModelNode SourceItemMd;
			SourceTreeMd = ASourceStorageUnit.GetTreeModel(true);
			Context.LTargetTreeMd = ATargetStorageUnit.GetTreeModel(true);
			if (SourceTreeMd == null || (Context.LTargetTreeMd == null))
			{
				return;
			}
			// Find the fitting node
			SourceItemMd = SourceTreeMd.FindModel(ATopicGuid, true);
			ModelNode TargetItemMd;
			TargetItemMd = Context.LTargetTreeMd.FindModel(ATopicGuid, true);
			if (SourceItemMd == null || (TargetItemMd == null))
			{
				return;
			}
			MvAuditStepModelsUnit.TPostMd Post;
			MvAuditStepModelsUnit.TPostMd TargetPost;
			ModelNode TargetApps;
			ModelNode ErrNotations;
			System.Int32 TargetApp;
			System.Int32 TargetProcPos = 0;
			AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory MdType;
			System.String Index;
			System.String Key;
			System.String Address;
			System.String NewFileName;
			// Merge external documents inside subitems - beginning from the node where topicguid is (one node at a time)
			// Check if an external attachment is attached to an auditstep - often to a workpaper
			AttachedFileExtenderUnit.TAttachedFilesExtender SourceAttachedFileExtender;
			System.Int32 A;
			// The attachments of the target node are cleared and replaced by those coming from the
			// source node.
			SourceAttachedFileExtender = MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(SourceItemMd);
			if (SourceAttachedFileExtender != null)
			{
				AttachedFileExtenderUnit.TAttachedFilesExtender TargetAttachedFile;
				TargetAttachedFile = MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(TargetItemMd);
				// Remove all from targetitemmd
				TargetAttachedFile.Clear();
				// The loop always takes entry 0. Each pass removes that entry from the source
				// extender, either through Delete or through Extract below, so the count falls and
				// the loop ends.
				while (SourceAttachedFileExtender.Count > 0)
				{
					// It is kept save that only one node (at a time) is given below
					SourceAttachedFile = SourceAttachedFileExtender[0];
					SourceExternalDocument = SourceAttachedFile.GetExternalDocument();
					if (SourceExternalDocument != null)
					{
						ExternalDocumentUnit.TExternalDocument TargetExternalDoc;
						TargetExternalDoc = Findexdocumentbyid(ATargetStorageUnit.ExternalDocumentManager, SourceExternalDocument);
						if (TargetExternalDoc != null)
						{
							// A document with the same unique id already in the target is checked
							// against ShareDate. If it was changed in the target after sharing, it
							// is kept unless the source also changed it. In that case the source
							// file is added under a name carrying the user name.
							if (Isdocumentimported(ref Context, TargetExternalDoc))
							{
								if (TargetExternalDoc.LastUpdated > ASourceStorageUnit.AccessManager.ShareDate)
								{
									if (SourceExternalDocument.LastUpdated > ASourceStorageUnit.AccessManager.ShareDate)
									{
										// Brugerens revisionsfil har også revideret filen siden de to filer blev delt.
										NewFileName = Getnewfilename(ref Context, SourceExternalDocument.TempFile);
										TMEPMessages.ErrMsg(TErrMsgKind.aemHalt, 1393, Elrevia.Vcl.Units.SysUtils.Format("To forskellige brugere har ændret samme fil. %0:S omdøbes til %1:S.", new System.Object[] {Elrevia.Vcl.Units.SysUtils.ExtractFileName(SourceExternalDocument.OriginalFilename), Elrevia.Vcl.Units.SysUtils.ExtractFileName(NewFileName)}), "", "");
										Elrevia.Vcl.Units.SysUtils.RenameFile(SourceExternalDocument.TempFile, NewFileName);
										TargetAttachedFile.AddFile(NewFileName, Elrevia.Vcl.Units.SysUtils.ExtractFileName(NewFileName), false);
									}
								}
								else
								{
									// The target document was not changed since sharing, so the
									// source version replaces it.
									ATargetStorageUnit.ExternalDocumentManager.Delete(TargetExternalDoc, true);
									ASourceStorageUnit.ExternalDocumentManager.Extract(SourceExternalDocument);
									ATargetStorageUnit.ExternalDocumentManager.AddDocument(SourceExternalDocument);
								}
							}
							else
							{
								// The target document is not attached anywhere in the target tree,
								// so the source version replaces it.
								ATargetStorageUnit.ExternalDocumentManager.Delete(TargetExternalDoc, true);
								ASourceStorageUnit.ExternalDocumentManager.Extract(SourceExternalDocument);
								ATargetStorageUnit.ExternalDocumentManager.AddDocument(SourceExternalDocument);
							}
						}
						else if (ATargetStorageUnit.ExternalDocumentManager.Find(SourceExternalDocument.OriginalFilename) != null)
						{
							// Det originele filnavn findes i filarkivet
							NewFileName = Getnewfilename(ref Context, SourceExternalDocument.TempFile);
							TMEPMessages.ErrMsg(TErrMsgKind.aemHalt, 1394, Elrevia.Vcl.Units.SysUtils.Format("Ved forsøg på at kopiere filen: %0:S til filarkivet viste det sig, at der lå en fil i forvejen med samme navn. Filen får derfor navnet %1:S", new System.Object[] {Elrevia.Vcl.Units.SysUtils.ExtractFileName(SourceExternalDocument.OriginalFilename), Elrevia.Vcl.Units.SysUtils.ExtractFileName(NewFileName)}), "", "");
							Elrevia.Vcl.Units.SysUtils.RenameFile(SourceExternalDocument.TempFile, NewFileName);
							TargetAttachedFile.AddFile(NewFileName, Elrevia.Vcl.Units.SysUtils.ExtractFileName(NewFileName), false);
							SourceAttachedFileExtender.Delete(SourceAttachedFileExtender.IndexOf(SourceAttachedFile));
							SourceAttachedFile = null;
						}
						else
						{
							// A document that is new to the target is moved across without
							// renaming.
							ASourceStorageUnit.ExternalDocumentManager.Extract(SourceExternalDocument);
							ATargetStorageUnit.ExternalDocumentManager.AddDocument(SourceExternalDocument);
						}
					}
					// Reattach the attachedfile
					if (SourceAttachedFile != null)
					{
						SourceAttachedFileExtender.Extract(SourceAttachedFile);
						TargetAttachedFile.Add(SourceAttachedFile);
					}
				}
			}
			// Beyond here WP,SM,EM can be merged
			if (!(SourceItemMd is MvNavigationTreeUnit.TMvFormItemMd) || !(TargetItemMd is MvNavigationTreeUnit.TMvFormItemMd))
			{
				return;
			}
			Address = ((SourceItemMd as MvNavigationTreeUnit.TMvFormItemMd)).GetMvAddress();
			ModelNode SourceMvReferenceModel;
			// Kopier alle referenceModelen.
			SourceMvReferenceModel = ASourceStorageUnit.ModelManager.GetModelWithAddress(Address);
			if (SourceMvReferenceModel != null)
			{
				// The form's data is moved only when the first two path segments of its address
				// exist in the target.
				if (ATargetStorageUnit.ModelManager.GetModelWithAddress(Prefixaddress(Address, 1)) != null)
				{
					ModelNode WpContainer;
					ModelNode WpDataContainer;
					// When the third and fourth segment prefixes are equal, the address has no
					// deeper level, and the second-segment prefix is used as the container.
					// Otherwise the third-segment prefix is the container, and it is created as a
					// group model for the form type if missing.
					if (!(Elrevia.Vcl.Units.SysUtils.AnsiSameText(Prefixaddress(Address, 3), Prefixaddress(Address, 2))))
					{
						WpContainer = ATargetStorageUnit.ModelManager.GetModelWithAddress(Prefixaddress(Address, 2));
						if (WpContainer == null)
						{
							MdType = TAuditMvView.GetFormMdType(((SourceItemMd as MvNavigationTreeUnit.TMvFormItemMd)).AuditFormMdStr);
							WpContainer = MvUtilsUnit.TMvUtil.GetGroupModel(ATargetStorageUnit, ((SourceItemMd as MvNavigationTreeUnit.TMvFormItemMd)).GetYearStr(), MdType.GroupString(), true);
						}
					}
					else
					{
						// Er wp containeren til mødeindkaldelsen
						WpContainer = ATargetStorageUnit.ModelManager.GetModelWithAddress(Prefixaddress(Address, 1));
					}
					if (WpContainer != null)
					{
						// An existing target model at the form's full address is removed first, so
						// the source model replaces it and does not sit beside it.
						WpDataContainer = ATargetStorageUnit.ModelManager.GetModelWithAddress(Prefixaddress(Address, 3));
						if (WpDataContainer != null)
						{
							// Remove existing container - it is replaced below
							WpContainer.RemoveModel(WpDataContainer);
							WpDataContainer = null;
						}
						// Process models update the application rows' connections before the model
						// is moved, based on whether the source rows list it.
						if (SourceMvReferenceModel is MvRoutineDescriptionUnit.TMvRoutineDescriptionModel && (SourceMvReferenceModel as MvRoutineDescriptionUnit.TMvRoutineDescriptionModel).IsProcess())
						{
							// Determine if model is effective
							Updateprocessvisible(SourceMvReferenceModel, TargetApplicationList, SourceApplicationList);
						}
						// Remove the model from the source tree
						SourceMvReferenceModel.Owner.ExtractModel(SourceMvReferenceModel);
						// Place model in target tree
						WpContainer.AddModel(SourceMvReferenceModel, true);
						// Flyt postnummer
						// Update also auditpost and auditprocess list
						if (SourceMvReferenceModel is MvWorkPaperUnit.TMvWorkPaperModel)
						{
							// The work paper's audit post is looked up in both storage units by
							// the model id.
							Post = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(ASourceStorageUnit, SourceMvReferenceModel.Id, 1);
							TargetPost = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(ATargetStorageUnit, SourceMvReferenceModel.Id, 1);
							if (Post != null && (TargetPost != null))
							{
								// Place the post in target model at the same spot as source.
								TargetApps = TargetPost.Owner;
								// The source post is inserted at the index where the target post
								// was, so the order of posts in the target stays the same.
								TargetApp = TargetApps.IndexOf(TargetPost);
								// Remove post from subject model
								TargetApps.RemoveModel(TargetPost);
								TargetPost = null;
								// Place post at same position in target model as in source model
								Post.Owner.ExtractModel(Post);
								TargetApps.InsertModel(TargetApp, Post, true);
								// Sammenflet referencerne.
								MvAccountReferenceModelUnit.TMvAccountReferenceModel ASourceModel;
								MvAccountReferenceModelUnit.TMvAccountReferenceModel ATargetModel;
								ASourceModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, ASourceStorageUnit);
								ATargetModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, ATargetStorageUnit);
								AccountUnit.IAccountList AccountList;
								// Account references of the post's accounts are copied to the
								// target. Accounts with an empty reference key are skipped.
								AccountList = ASourceStorageUnit.PostAccountList.GetAccountList(Post.Id);
								if (AccountList != null)
								{
									if (AccountList.GetAccountCount() > 0)
									{
										for (A = 0; A <= AccountList.GetAccountCount() - 1; A++)
										{
											AccountUnit.IAccountYears AccountYears;
											AccountYears = AccountList.GetAccount(A);
											// If the account has any reference, save it. Often such information is removed by removepost.
											Index = AccountYears.GetAccountNo();
											Key = ASourceModel.GetReference(Index);
											if (!System.String.IsNullOrEmpty(Key))
											{
												ATargetModel.SetReference(AccountYears.GetAccountNo(), Key);
											}
										}
									}
								}
								// The error notation for the post replaces any target notation
								// with the same id. The target group is created if missing.
								ErrNotations = MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationGroupModel(ASourceStorageUnit, false);
								if (ErrNotations != null)
								{
									ModelNode SourceErrNotation;
									SourceErrNotation = ErrNotations.FindModel(Post.Id, false);
									if (SourceErrNotation != null)
									{
										// Find or create target errornotations
										ModelNode TargetErrNotations;
										ModelNode TargetErrNotation;
										TargetErrNotations = MvErrorOnPostUnit.TErrorOnPost.GetErrorNotationGroupModel(ATargetStorageUnit, true);
										TargetErrNotation = TargetErrNotations.FindModel(Post.Id, false);
										// Delete an existing model with same ID
										if (TargetErrNotation != null)
										{
											TargetErrNotations.RemoveModel(TargetErrNotation);
											TargetErrNotation = null;
										}
										// Move errornotation from source storage unit to target storage unit
										ErrNotations.IndexOf(SourceErrNotation);
										ErrNotations.ExtractModel(SourceErrNotation);
										TargetErrNotations.AddModel(SourceErrNotation, true);
									}
								}
							}
						}
						else if (SourceMvReferenceModel is MvRoutineDescriptionUnit.TMvRoutineDescriptionModel)
						{
							ModelNode SourceProcList;
							ModelNode TargetProcList;
							MvAuditStepModelsUnit.TProcessMd Process;
							MvAuditStepModelsUnit.TProcessMd TargetProcess;
							// Process models are moved in the audit process list. If the target
							// has no matching process, TargetProcPos stays 0 and the process is
							// inserted at the front.
							SourceProcList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessList(ASourceStorageUnit, 1);
							TargetProcList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessList(ATargetStorageUnit, 1);
							Process = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(ASourceStorageUnit, SourceMvReferenceModel.Id, 1);
							TargetProcess = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(ATargetStorageUnit, SourceMvReferenceModel.Id, 1);
							if (Process != null)
							{
								// Place the process in target model at the same spot as source.
								if (TargetProcess != null)
								{
									TargetProcPos = TargetProcList.IndexOf(TargetProcess);
									// Remove process from subject model
									TargetProcList.RemoveModel(TargetProcess);
									TargetProcess = null;
								}
								// Extract source
								SourceProcList.IndexOf(Process);
								SourceProcList.ExtractModel(Process);
								// Place process at same position in target model as in source model
								TargetProcList.InsertModel(TargetProcPos, Process, true);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Records the scale ratio, for example 144/96 = 1.5, then refits the endless grids to
		/// their frames after the base scaling and rescales the images of the info icon and the
		/// paging buttons.
		/// </summary>
		protected internal override void ChangeScale(System.Int32 M, System.Int32 D)
		{
			System.Int32 NewWidth;
			FScaleRatio = M / (System.Double)D;
			base.ChangeScale(M, D);
			// The staff grid is refitted once, then its frame shape is set 8 pixels wider, and the
			// grid is refitted again to the width left inside that shape.
			TCtrlUtils.UpdateEndlessControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, AssignmentStaff_MvEndless, AssignmentStaff_MvEndless.Width, 0);
			Shape1.Width = AssignmentStaff_MvEndless.Width + 8;
			NewWidth = Shape1.Width - (AssignmentStaff_MvEndless.Left - Shape1.Left);
			TCtrlUtils.UpdateEndlessControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, AssignmentStaff_MvEndless, NewWidth, 1);
			NewWidth = Shape3.Width - (OtherServices_MvEndless.Left - Shape3.Left);
			TCtrlUtils.UpdateEndlessControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, OtherServices_MvEndless, NewWidth, 0);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, Info_Image, true);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, MoveLeftSpeedButton);
			ScaleUtilsUnit.TScaleUtils.ScaleImageAutoTransparent(ScaleUtilsUnit.TScaleUtils.ClassHandle.RtfScale, MoveRightSpeedButton);
		}

		/// <summary>
		/// Detaches the page control events before the base destroy, so no change handler runs on a
		/// frame that is being torn down. Disposed_ makes a second call do nothing.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				AssignmetEntry_PageControl.OnChange = null;
				AssignmetEntry_PageControl.OnChanging = null;
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Works only when both snapshots have the same number of rows, and matches rows by index.
		/// For an IsItProcess routine each target row takes the source row's Effective flag. For an
		/// IsProcess routine the model id is added to or removed from each target row's connections
		/// to match the source row.
		/// </summary>
		private static void Updateprocessvisible(ModelNode SourceMd, TObjectList TargetApplicationList, TObjectList SourceApplicationList)
		{
			System.Int32 A;
			MvRoutineDescriptionUnit.TMvRoutineDescriptionModel RoutineModel = (MvRoutineDescriptionUnit.TMvRoutineDescriptionModel)SourceMd;
			if (TargetApplicationList != null && SourceApplicationList != null && TargetApplicationList.Count == SourceApplicationList.Count)
			{
				if (RoutineModel.IsItProcess())
				{
					for (A = 0; A <= TargetApplicationList.Count - 1; A++)
					{
						(TargetApplicationList.get_Items(A) as TApplicationRow).Effective = (SourceApplicationList.get_Items(A) as TApplicationRow).Effective;
					}
				}
				else if (RoutineModel.IsProcess())
				{
					for (A = 0; A <= TargetApplicationList.Count - 1; A++)
					{
						System.Boolean Exists = MvUtilsUnit.TMvUtil.ExistInList(SourceMd.Id, (SourceApplicationList.get_Items(A) as TApplicationRow).Connections);
						System.String Connections = MvUtilsUnit.TMvUtil.SetStrInList(Exists, SourceMd.Id, (TargetApplicationList.get_Items(A) as TApplicationRow).Connections);
						(TargetApplicationList.get_Items(A) as TApplicationRow).Connections = Connections;
					}
				}
			}
		}

		/// <summary>
		/// Returns the first Index + 1 path components of the address, each followed by "/". For a
		/// path with components A, B, C and D, Index 1 gives "A/B/". A negative Index returns the
		/// address unchanged, and an Index past the end returns every component.
		/// </summary>
		private static System.String Prefixaddress(System.String AAddress, System.Int32 Index)
		{
			MvModelUnit.TAddress Address;
			System.Int32 I;
			System.String Result;
			if (Index < 0)
			{
				Result = AAddress;
			}
			else
			{
				Address = new MvModelUnit.TAddress();
				try
				{
					Address.SetPath(AAddress);
					Result = "";
					for (I = 0; I <= System.Math.Min(Index, Address.PathIndexCount() - 1); I++)
					{
						Result = Result + Address.GetAddressPathIndex(I) + "/";
					}
				}
				finally
				{
					Address.Free();
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns the first document in the manager whose "uniqueid" metadata equals that of the
		/// given document, compared ordinally, or null if none matches.
		/// </summary>
		private static ExternalDocumentUnit.TExternalDocument Findexdocumentbyid(ExternalDocumentUnit.TExternalDocumentManager AExternalDocumentManager, ExternalDocumentUnit.TExternalDocument AExternalDocument)
		{
			System.Int32 A;
			System.String UniqueId = TXml.GetTextElement(AExternalDocument.MetaData.GetDocumentElement(), "uniqueid");
			for (A = 0; A <= AExternalDocumentManager.Count - 1; A++)
			{
				System.String DocumentId = TXml.GetTextElement(AExternalDocumentManager.get_Documents(A).MetaData.GetDocumentElement(), "uniqueid");
				if (SameStr(DocumentId, UniqueId))
				{
					return AExternalDocumentManager.get_Documents(A);
				}
			}
			return null;
		}

		/// <summary>
		/// Searches the whole tree below AParentTreeMd, the target tree by default, for an
		/// attachment whose document has the same "uniqueid" metadata. Returns true at the first
		/// match.
		/// </summary>
		private static System.Boolean Isdocumentimported(ref MergeContext Context, ExternalDocumentUnit.TExternalDocument AExternalDocument, ModelNode AParentTreeMd = null)
		{
			ExternalDocumentUnit.TExternalDocument Document;
			AttachedFileExtenderUnit.TAttachedFilesExtender AttachedFiles;
			ModelNode ChildMd;
			System.Int32 A;
			System.Int32 B;
			if (AParentTreeMd == null)
			{
				AParentTreeMd = Context.LTargetTreeMd;
			}
			System.String UniqueId = TXml.GetTextElement(AExternalDocument.MetaData.GetDocumentElement(), "uniqueid");
			for (A = 0; A <= AParentTreeMd.ModelCount() - 1; A++)
			{
				ChildMd = AParentTreeMd.GetModel(A);
				AttachedFiles = MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(ChildMd);
				if (AttachedFiles != null)
				{
					for (B = 0; B <= AttachedFiles.Count - 1; B++)
					{
						Document = AttachedFiles[B].GetExternalDocument();
						if (Document != null)
						{
							if (SameStr(TXml.GetTextElement(Document.MetaData.GetDocumentElement(), "uniqueid"), UniqueId))
							{
								return true;
							}
						}
					}
				}
				// Descends only into children that have children of their own.
				if (ChildMd.ModelCount() > 0 && Isdocumentimported(ref Context, AExternalDocument, ChildMd))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Inserts the merging user's name before the extension. With AUserName X,
		/// "C:\temp\memo.docx" becomes "C:\temp\memo (X).docx".
		/// </summary>
		private static System.String Getnewfilename(ref MergeContext Context, System.String AFileName)
		{
			System.String Ext = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AFileName);
			System.String BaseName = CopyStr(AFileName, 1, (AFileName == null ? 0 : AFileName.Length) - (Ext == null ? 0 : Ext.Length));
			return Elrevia.Vcl.Units.SysUtils.Format("%s (%s)%s", new System.Object[] {BaseName, Context.AUserName, Ext});
		}

		/// <summary>
		/// Takes a snapshot of the application, effective and connections values of every row in
		/// the information system application grid. A missing grid gives an empty list, which the
		/// caller must free.
		/// </summary>
		private static TObjectList Saveappstoragerows(TAuditStorageUnit AppStorage)
		{
			TGridMd Grid;
			System.Int32 Row;
			TObjectList List = new TObjectList();
			Grid = MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.GetApplicationGrid(MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, AppStorage);
			if (Grid != null)
			{
				for (Row = 0; Row <= Grid.RowCount() - 1; Row++)
				{
					System.String Application = ((TStrMd)Grid.GetModelWithAddress("application").GetModel(Row)).Value;
					System.Boolean Effective = ((TBoolMd)Grid.GetModelWithAddress("effective").GetModel(Row)).Value;
					System.String Connections = ((TStrMd)Grid.GetModelWithAddress("connections").GetModel(Row)).Value;
					List.Add(new TApplicationRow(Application, Effective, Connections));
				}
			}
			return List;
		}

		/// <summary>
		/// Replaces every row of the application grid with the rows in the list, in list order. Row
		/// indexes here start at 0.
		/// </summary>
		private static void Resetappstoragerows(TObjectList ApplicationList, TAuditStorageUnit AppStorage)
		{
			System.Int32 Row;
			TGridMd Grid = MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.GetApplicationGrid(MvCompanyDescriptionUnit.TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, AppStorage);
			if (Grid != null)
			{
				Grid.DeleteAllRows();
				for (Row = 0; Row <= ApplicationList.Count - 1; Row++)
				{
					Grid.AddRow();
					TApplicationRow ApplicationRow = ApplicationList.get_Items(Row) as TApplicationRow;
					((TStrMd)Grid.GetModelWithAddress("application").GetModel(Row)).Value = ApplicationRow.Application;
					((TBoolMd)Grid.GetModelWithAddress("effective").GetModel(Row)).Value = ApplicationRow.Effective;
					((TStrMd)Grid.GetModelWithAddress("connections").GetModel(Row)).Value = ApplicationRow.Connections;
				}
			}
		}

		private static System.String PersonHint(SignatureFrameUnit.TAssignmentPerson Person)
		{
			// Builds a four-line hint: position, full name, person code and employee number,
			// separated by CRLF.
			return Person.Position + "\r\n" + Person.FirstName + " " + Person.Surname + "\r\n" + Person.Perscode + "\r\n" + Person.Employeeno;
		}

		/// <summary>
		/// Binds budget column Column to the person at Column + FStartIndex. With FStartIndex 2,
		/// Column 0 shows person 2. Columns at or beyond the staff count are cleared and disabled.
		/// </summary>
		private static void UpdateColumn(TMvAssignmentEntryFrame Self, System.Int32 Column, Elrevia.Vcl.TLabel PositionLabel, MvModelViewControlsUnit.TFloatMvEdit TariffCol, MvModelViewControlsUnit.TFloatMvEdit TimeCol)
		{
			System.String GuidStr;
			SignatureFrameUnit.TAssignmentPerson Person;
			System.String TariffAddress = "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless/tariff-floatedit";
			if (Self.FNoOfAssignmentStaff > Column)
			{
				GuidStr = TMvAssignmentEntryModel.GetGuidForAssignmentStaffPerson(Self.FAppStorageUnit, Column + Self.FStartIndex);
				SignatureFrameUnit.TSignatureFrame.AssignmentstaffSignersFromGuid(Self.FAppStorageUnit, GuidStr, out Person);
				TimeCol.Address = "/root/years[1]/fundamentaldata/AssignmentEntry/budget-grid/" + GuidStr;
				TimeCol.Enabled = true;
				// Grid columns 2 to 6 hold the five person columns, and each header shows the
				// person's sign.
				Self.BudgetMvEndless.Columns.get_List(2 + Column).Caption = Person.Sign;
				// Tariff, position label and hint are bound only when the person has a sign.
				// Otherwise they keep their earlier values.
				if (!System.String.IsNullOrEmpty(Person.Sign))
				{
					// The tariff edit points at the person's row in the staff grid, so a tariff
					// changed here changes the staff record.
					TariffCol.Address = TariffAddress + "[" + Elrevia.Vcl.Units.SysUtils.IntToStr(Person.FoundInRow) + "]";
					TariffCol.Enabled = true;
					PositionLabel.Caption = SignatureFrameUnit.TSignatureFrame.ShortPosition(Person, false);
					PositionLabel.Hint = PersonHint(Person);
					PositionLabel.ShowHint = true;
				}
			}
			else
			{
				TimeCol.Address = "";
				TimeCol.Enabled = false;
				Self.BudgetMvEndless.Columns.get_List(2 + Column).Caption = "";
				PositionLabel.Caption = "";
				PositionLabel.ShowHint = false;
				TariffCol.Address = "";
				TariffCol.Enabled = false;
			}
		}

		private static System.Boolean SameStr(System.String S1, System.String S2)
		{
			// Ordinal, case-sensitive comparison in which null counts as the empty string.
			return System.String.CompareOrdinal(S1 ?? "", S2 ?? "") == 0;
		}

		/// <summary>
		/// Delphi-style copy with a 1-based Index. An index below 1 is treated as 1, and Count is
		/// cut to what is left. For example, CopyStr("report.dat", 0, 6) gives "report", and a null
		/// string, an index past the end or a Count of 0 or less give "".
		/// </summary>
		private static System.String CopyStr(System.String S, System.Int32 Index, System.Int32 Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > S.Length || Count <= 0)
			{
				return "";
			}
			if (Count > S.Length - Index + 1)
			{
				Count = S.Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

	}
}
