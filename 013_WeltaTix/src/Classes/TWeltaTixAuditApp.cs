// WeltaTix.Classes.TWeltaTixAuditApp (not in the tree): the shell's concrete audit application that App starts, with
// what the core leaves to its host. A word-processor document is compiled again when it is made from a template and
// not marked otherwise; saving a client template goes on (the template-clear options dialog is not in the tree);
// queued messages are shown by the core's message box; each audit file gets a user-control handler. The shell's
// qualified-opinion dialog is not in the tree: QualifiedOpininionDialog says so and shows nothing.
using System.Collections.Generic;
using AuditAppUnit;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using MvNavigationTreeUnit;
using WordProcessorModelUnit;

namespace WeltaTix.Classes
{
	public partial class TWeltaTixAuditApp : TAuditApp
	{
		/// <summary>Creates the audit application and runs its start-up in the order the core expects (App.OnStartup);
		/// opens the file InitParams takes from the command line (Args: /D<file> or a first argument that is a file), else a new document. Null when another user has the program open.</summary>
		public static TAuditApp Start(string[] Args)
		{
			// what the program file made before the application ran: the bureau import's data module and the
			// questions' update dialog
			TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit.TransferToKlientDataModule = new TransferToKlientDataModuleUnit.TTransferToKlientDataModule(null);
			UpdateAllegationsUnit.TUpdateAllegations.SetInterface(new UpdateAllegationsUnit.TUpdateAllegationsForm(null));
			LogNetUnit.TLog.Init(Log.Instance);
			DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterInstance(typeof(AuditPrint_FormToReport.IReports), new AuditPrint_FormToReport.TReports());
			TAuditApp App = new TWeltaTixAuditApp();
			// the Danish build's conversion of older audit files (ReadAll checks each file's version against it)
			App.Cnv = new AuditConversionDan();
			AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
			CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo = App.CreateCustomerInfo();
			App.InitParams();
			if (!App.CheckForNetWorkUsers(CyveviaSystemTypes.TMEPGlobal.GetInstance().ApplicationId, false))
				return null;
			App.CreateLockDirFileAndRemoveOldDirs();
			tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger = App.CreateTigerConnection();
			App.ConnectTiger();
			App.RegisterNeededClasses();
			AuditAppUnit.Units.AuditAppUnit.NewMainForm = App.InitMainForm();
			if (!string.IsNullOrEmpty(App.APPINParam_FileName))
				App.ReadAll(App.APPINParam_FileName);
			else
				App.NewAppDocument();
			return App;
		}

		/// <summary>The main window (the core's NewMainForm), shown on the start page, with the list of the document
		/// templates it opens for editing (the core leaves it unset; closing a file closes them).</summary>
		public override MainFormInterface.IMainForm InitMainForm()
		{
			FOpenDgdTemplates = new OpenDgdTemplatesUnit.TOpenDgdTemplates();
			TMainForm MainForm = new TMainForm();
			MainForm.Show();
			return MainForm;
		}

		protected internal override bool CheckCompilationNeeded(TWordProcessorModel WordProcessorModel)
		{
			return !WordProcessorModel.DoNotCompile && AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(WordProcessorModel);
		}

		public override bool GetTemplateClearOptions(TAuditStorageUnit StorageUnit)
		{
			return true;
		}

		public override void EnqueueMessage(TErrMsgKind Kind, int ErrCode, string Msg)
		{
			TMEPMessages.ErrMsg(Kind, ErrCode, Msg, "", "");
		}

		public override void UserControlHandlerFactory(TAuditStorageUnit StorageUnit)
		{
			StorageUnit.UserControlHandler = new TUserControlHandler();
		}

		public override bool QualifiedOpininionDialog()
		{
			TMEPMessages.ErrMsg(TErrMsgKind.emInformation, 0, "Dialogen for modificeret konklusion findes ikke i denne udgave.", "", "");
			return false;
		}

		/// <summary>The user controls of an audit file: no signing users are known here, so nothing is locked for the
		/// user, status may be set on every node, and no signing password is valid.</summary>
		class TUserControlHandler : IUserControlHandler
		{
			public bool Lock(TItemMd Item) { return false; }
			public bool LockAccountManipulation() { return false; }
			public void ActivationChanged() { }
			public bool ValidatePassword(string Signature) { return false; }
			public bool UserIsAllowedToSetStatusOnNodes(string User, List<TItemMd> ItemMds) { return true; }
			public void ShowNotAllowedToSetStatusOnSharedFile() { }
		}
	}
}
