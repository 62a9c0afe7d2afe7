// WeltaTix.Classes.TWeltaTixAuditApp (not in the tree): the shell's concrete audit application that App starts, with
// what the core leaves to its host. A word-processor document is compiled again when it is made from a template and
// not marked otherwise; saving a client template goes on (the template-clear options dialog is not in the tree);
// queued messages are shown by the core's message box; each audit file gets a user-control handler. The shell's
// qualified-opinion dialog is not in the tree: QualifiedOpininionDialog says so and shows nothing. The commands the core
// sends by name run at once (ExecuteCommand) or, queued, at the main window's idle (EnqueueCommand, RunQueuedCommands).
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
		/// opens the file InitParams takes from the program's command line (/D<file> or a first argument that is a file; App's
		/// Args are that command line), else a new document. Null when another user has the program open.</summary>
		public static TAuditApp Start(string[] Args)
		{
			// what the program file made before the application ran: the program's title, the bureau import's data module
			// and the questions' update dialog
			Elrevia.Vcl.Units.Forms.Application.Title = AuditStrings.Units.AuditStrings.cApplicationName;
			TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit.TransferToKlientDataModule = new TransferToKlientDataModuleUnit.TTransferToKlientDataModule(null);
			UpdateAllegationsUnit.TUpdateAllegations.SetInterface(new UpdateAllegationsUnit.TUpdateAllegationsForm(null));
			LogNetUnit.TLog.Init(Log.Instance);
			// the program's units start before it runs: the balances view's unit registers its error seeker then
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AccountsBalancesDocumentViewUnit.Units.AccountsBalancesDocumentViewUnit).TypeHandle);
			DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterInstance(typeof(AuditPrint_FormToReport.IReports), new AuditPrint_FormToReport.TReports());
			TAuditApp App = new TWeltaTixAuditApp();
			DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterInstance(typeof(ConvertMdbToSQLiteUnit.IConvertMdbToSQLite), new ConvertMdbSQLiteService.DelphiConvertMdbToSQLite());
			// the print nodes of the tree's command items (the import control's printout)
			ServiceProviderUnit.TServiceProvider.GetInstance().FactoryPrintNode_Command = new PrintNodeFactory();
			ServiceProviderUnit.TServiceProvider.GetInstance().TaServices = new TaServices();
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
			// the main window is the runtime's main form: its title names the program, its version and a demo
			Elrevia.Vcl.Units.Forms.Application.MainForm = (TMainForm)AuditAppUnit.Units.AuditAppUnit.NewMainForm;
			App.SetMainFormCaption();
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

		readonly Queue<CommandQueueUnit.TQueueCommand> FCommandQueue = new Queue<CommandQueueUnit.TQueueCommand>();

		public override void ExecuteCommand(string Name)
		{
			ExecuteCommand(Name, null);
		}

		/// <summary>Runs the command Name: a tree item at an address (ExecuteItemMdCommand), the audit steps of a post
		/// (AuditStepViewCommand; without a post those of the post visited last), the page opened before (BrowseBackCommand), the audit
		/// report (ShowAuditReportCommand: the document made from the file's current audit report template, once made), the
		/// balances and the account row types (the tree's command items), closing the file (DeleteAllCommand).</summary>
		public override void ExecuteCommand(string Name, object Param)
		{
			TAuditStorageUnit Unit = ActiveStorageUnit;
			switch (Name)
			{
				case "ExecuteItemMdCommand":
					new ItemMdQueueCommand.TItemMdQueueCommand(Unit, Param as string).Execute();
					break;
				case "AuditStepViewCommand":
					if (Unit != null)
						ShowModel(Unit.AuditManager.InsertAuditStepModel(CompDataUnit.TCompData.MakeYearsStr(1), Param as string ?? Unit.LastVisitedPost ?? ""));
					break;
				case "BrowseBackCommand":
					TItemMd.LatestItemMd?.Execute();
					break;
				case "ShowAuditReportCommand":
					DocumentGeneratorModelUnit.TDocumentGeneratorModel Template = Unit == null ? null : AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(Unit, Unit.CountrySpecific.GetCurrentAuditReportGuid());
					TWordProcessorModel Report = Template == null ? null : AuditWpRoutinesUnit.TWpRoutines.FindWpConnectedToTemplate(Unit, Template);
					if (Report != null) ShowModel(Report);
					break;
				case "ShowAccountBalanceView":
					if (Unit != null) ShowModel(Unit.AuditManager.InsertAccountsBalancesModel());
					break;
				case "ShowAccountRowManagerView":
					if (Unit != null) ShowModel(Unit.AuditManager.InsertReRowManagerModel());
					break;
				case "DeleteAllCommand":
					TMainForm.RunShellCommand(() => new Commands.DeleteAllCommand(""), () => DeleteAll(true));
					break;
			}
		}

		static void ShowModel(DataModelTypes.IMEPModel Model)
		{
			AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(Model, null);
		}

		public override void EnqueueCommand(string Name)
		{
			EnqueueCommand(Name, null);
		}

		public override void EnqueueCommand(string Name, object Param)
		{
			EnqueueCommand(new TNamedCommand(this, Name, Param));
		}

		/// <summary>Queues the command; the main window runs it when it is idle.</summary>
		public override void EnqueueCommand(CommandQueueUnit.TQueueCommand Command)
		{
			FCommandQueue.Enqueue(Command);
		}

		/// <summary>Runs the queued commands in their order (the main window's idle).</summary>
		public void RunQueuedCommands()
		{
			while (FCommandQueue.Count > 0)
				FCommandQueue.Dequeue().Execute();
		}

		/// <summary>A command queued by name: ExecuteCommand runs it.</summary>
		class TNamedCommand : CommandQueueUnit.TQueueCommand
		{
			readonly TAuditApp FApp;
			readonly string FName;
			readonly object FParam;
			public TNamedCommand(TAuditApp App, string Name, object Param) { FApp = App; FName = Name; FParam = Param; }
			public override void Execute() { FApp.ExecuteCommand(FName, FParam); }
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
