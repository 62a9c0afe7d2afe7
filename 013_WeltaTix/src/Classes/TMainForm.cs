// WeltaTix.Classes.TMainForm (not in the tree): the audit application's main window, the MainFormInterface.IMainForm
// that the core reaches through AuditAppUnit.NewMainForm (TWeltaTixAuditApp.InitMainForm makes it). The shell's own
// main window is a WPF window that is not in the tree and does not run under Mono; this one is a VCL form of the
// runtime (controls in TMainForm.Controls.cs): a menu bar, a header naming the open file, the navigation tree of the
// open file beside the container in which the view manager shows the pages, and a start page. Choosing a tree item
// runs it (TItemMd.Execute). The menu bar has the file items (new, open, the save folder's file list, save, save as,
// close, the print dialog, the options, quit), one item per shell command (made when it is clicked: their base,
// BaseCommand, needs WPF) and the items its menu bar generator makes from the tree's menu items. The tree and the
// generated items are made again when a file is made or opened
// (SetDefaultPage) and taken away when the start page shows (the file is closed). Its timer hands the application its
// idle work (TAuditApp.IdleAction: the auto-store); at idle it runs the application's queued commands. The template
// guide it runs is the VCL guide of the tree. Usage statistics (analytics) go to the log: this build has no analytics
// service. Members that nothing in the tree calls (tree toggling, tabs, update check, view size) keep only their state.
// It is also the navigation view (INavigationView, which the core reaches through TNavigationViewServices): it keeps the
// audit file's active tree item and stage and steps through the menu items.
using Elrevia.Vcl;
using LogNetUnit;
using MainFormInterface;
using R = WeltaTix.Properties.Resources;

namespace WeltaTix.Classes
{
	public partial class TMainForm : TForm, IMainForm, NavigationViewInterface.INavigationView
	{
		internal TLabel Header_Label;
		internal TWinControl View_Container;
		internal TPanel StartPage_Panel;
		internal TTimer Idle_Timer;
		internal CYVEVIAViewManagerUnit.TMEPViewManager FViewManager;
		internal bool FViewLocked, FLargeIkons, FTreeVisible = true, FShowStartPage = true;
		internal int FTimerTick;

		public TMainForm() : base(null)
		{
			CreateControls();
			FMenuBarGenerator = new TMenuBarGenerator(this);
			FViewManager = new CYVEVIAViewManagerUnit.TMEPViewManager(View_Container);
			Idle_Timer = new TTimer(this) { Interval = 1000 };
			Idle_Timer.OnTimer = (Sender) => HandleApplicationTimerOrIdle();
			Idle_Timer.Enabled = true;
			FormClosing += (s, e) => e.Cancel = AuditAppUnit.Units.AuditAppUnit.AuditApp != null && !AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToQuit();
			FormClosed += (s, e) => { Idle_Timer.Enabled = false; System.Windows.Forms.Application.Idle -= ApplicationIdle; };
			System.Windows.Forms.Application.Idle += ApplicationIdle;
			NavigationViewInterface.TNavigationViewServices.NavigationView = this;
		}

		public bool ViewLocked { get { return FViewLocked; } set { FViewLocked = value; } }
		public void SetLargeIkons(bool LargeIkons) { FLargeIkons = LargeIkons; }
		public int TimerTick { get { return FTimerTick; } set { FTimerTick = value; } }
		public string HeaderText { get { return Header_Label.Caption; } set { Header_Label.Caption = value; } }
		public DataModelTypes.IViewManager ViewManager { get { return FViewManager; } }

		/// <summary>The start page stands in place of the views while no audit file is open.</summary>
		public bool ShowStartPage
		{
			get { return FShowStartPage; }
			set
			{
				FShowStartPage = value; StartPage_Panel.Visible = value; View_Container.Visible = !value;
				if (value) { Navigation_TreeView.Items.Clear(); FMenuBarGenerator.ClearGeneratedMenu(); File_Label.Caption = ""; Header_Label.Caption = ""; }
			}
		}

		/// <summary>Goes to the navigation's next (or previous) menu item and, if asked, opens it.</summary>
		public bool SelectTab(bool aNext, bool aExecute)
		{
			MvNavigationTreeUnit.TItemMd Item = NavigationViewInterface.TNavigationViewServices.NavigationView?.GetNextMenuItemToFocus(aNext);
			if (Item == null) return false;
			if (aExecute) Item.Execute();
			return true;
		}

		public bool CheckForUpdatesOnVersion(bool ShowMsg) { return AuditAppUnit.Units.AuditAppUnit.AuditApp.CheckForUpdates(); }
		public void ToggleShowHideTree() { FTreeVisible = !FTreeVisible; }
		public bool TreeViewVisible() { return FTreeVisible; }
		public void SetRevControl() { }
		public void MakeOpenWpTemplatesVisible() { }
		public MenuBarGeneratorInterfaceUnit.IMenuBarGenerator MenuBarGenerator { get { return FMenuBarGenerator; } }

		/// <summary>The application's idle work (its queued commands, the auto-store), on the window's timer.</summary>
		public void HandleApplicationTimerOrIdle()
		{
			ApplicationIdle(this, System.EventArgs.Empty);
			if (AuditAppUnit.Units.AuditAppUnit.AuditApp != null)
				AuditAppUnit.Units.AuditAppUnit.AuditApp.IdleAction();
		}

		public void AnalyticSendSingleEvent(string analyticName, string freeText1 = "", string freeText2 = "", string freeText3 = "")
		{
			TLog.Msg(TLog.LogFactory.Audit, "{5B1E0C52-3F0A-4C55-9E0B-2A7D8C1F4E61}", TLogLevel.llNormal, TLogType.ltInfo, $"Analytic [{analyticName}] [{freeText1}] [{freeText2}] [{freeText3}]");
		}

		public bool InitAnalytics() { return false; }

		/// <summary>Runs the template guide (TTemplateGuideDanForm) on the audit file and applies what was chosen; false when
		/// it was cancelled. Its first page works on the file's documentation guide page, made here (as its tree item makes
		/// it when opened) when the file does not hold it yet, as for a new file; a file whose tree has no such page is not
		/// guided.</summary>
		public bool TemplateGuideWPFExecute(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFrom)
		{
			MvNavigationTreeUnit.TMvFormItemMd DocGuideItem = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance,
				MvModelUnit.ModelNode.ClassName(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance), ((AuditStorageUnit.TAuditStorageUnit)appStorageUnit).GetTreeModel(false));
			DocGuideItem?.FormDataNeeded();
			AuditFormMdUnit.TAuditFormMd DocGuide = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(
				MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, appStorageUnit, "/root/years[1]/");
			if (DocGuide == null)
				return false;
			TemplateGuideTypeUnit.TTemplateGuideRec Rec = new TemplateGuideTypeUnit.TTemplateGuideRec
			{
				AppStorageUnit = appStorageUnit,
				LockToNewestChartOfAccount = LockToNewestChartOfAccount,
				CalledFromNew = CalledFrom == TemplateGuideTypeUnit.TCalledFromType.cftNew,
				CalledFromNewYear = CalledFrom == TemplateGuideTypeUnit.TCalledFromType.cftNewFinancialYear,
				NewChartOfAccounts = "", NewChartOfAccountsFilter = "",
				NewAccountsManagerFilePath = "", NewAccountsManagerTemplateName = "", NewAccountsManagerDescription = "",
				NewAuditStepTemplateFilePath = "", NewWpMallName = "", NewWpFilePath = "",
				AuditStepTemplate = TemplateGuideTypeUnit.TAuditStepOptions.asoKeepAuditSteps,
			};
			TemplateGuideFormDanUnit.TTemplateGuideDanForm.FormSelfHandle Self = TemplateGuideFormDanUnit.TTemplateGuideDanForm.FormSelfHandle.Instance;
			if (!TemplateGuideFormDanUnit.TTemplateGuideDanForm.ShowDlg(Self, ref Rec, DocGuide))
				return false;
			TemplateGuideFormDanUnit.TTemplateGuideDanForm.UpdateFromTemplate(Self, Rec);
			return true;
		}

		public void StartPageShow() { ShowStartPage = true; }
		public void InitUpdateTimer() { }

		/// <summary>Hands what was typed in the open view to its model (before a save, a close or a new file).</summary>
		public void ProcessField()
		{
			CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView?.SaveDataToModel();
		}

		public void SetMainViewSize(bool IsOutOfProcServer) { }

		/// <summary>The application's idle work on the main window: the navigation view's, and the registered error seekers
		/// run over the open audit file (their warnings reach the error register).</summary>
		public void Idle()
		{
			NavigationViewInterface.TNavigationViewServices.NavigationView?.Idle();
			if (!ShowStartPage && AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit != null)
				ErrorRegistrationUnit.TRegisterErrorSeeker.GetInstance().SeekErrors(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, ErrorRegistrationUnit.TTimePoint.tpIdle);
		}

		// The navigation view
		internal MvNavigationTreeUnit.TItemMd FActiveItem;
		public NavigationViewTypesUnit.TActiveStage ActiveStage { get; set; }
		public MvNavigationTreeUnit.TItemMd ActiveItem { get { return FActiveItem; } set { FActiveItem = value; } }
		public NavigationViewTypesUnit.TWorkPaperFilterOptions WorkPaperFilter { get { return NavigationViewTypesUnit.TWorkPaperFilterOptions.wpfoAll; } }
		void NavigationViewInterface.INavigationView.Idle() { }

		/// <summary>The items of the active audit file's tree in tree order.</summary>
		static System.Collections.Generic.List<MvNavigationTreeUnit.TItemMd> TreeItems()
		{
			System.Collections.Generic.List<MvNavigationTreeUnit.TItemMd> Items = new System.Collections.Generic.List<MvNavigationTreeUnit.TItemMd>();
			AuditStorageUnit.TAuditStorageUnit Unit = AuditAppUnit.Units.AuditAppUnit.AuditApp?.ActiveStorageUnit;
			System.Action<MvNavigationTreeUnit.TItemMd> Add = null;
			Add = Item => { if (Item == null) return; Items.Add(Item); for (int I = 0; I < Item.ModelCount(); I++) Add(Item.GetModel(I) as MvNavigationTreeUnit.TItemMd); };
			Add(Unit?.GetTreeModel(false));
			return Items;
		}

		/// <summary>A file was made or opened: its tree and menu items are shown, the header names it (no page yet), and the tree's default
		/// item is the active one (it is opened when the user goes to it).</summary>
		public void SetDefaultPage()
		{
			AuditStorageUnit.TAuditStorageUnit Unit = AuditAppUnit.Units.AuditAppUnit.AuditApp?.ActiveStorageUnit;
			File_Label.Caption = Unit == null ? "" : (Unit.FileName == "" ? "Ny opgave" : System.IO.Path.GetFileName(Unit.FileName)) + "  ";
			Header_Label.Caption = "";
			FillNavigationTree(Unit);
			FMenuBarGenerator.GenerateMenuFromRootItem();
			FActiveItem = TreeItems().Find(Item => Item.IsDefault);
		}

		public void ActivateStartPage()
		{
			FActiveItem = null;
			ShowStartPage = true;
		}

		/// <summary>The next (or previous) menu item after the active item, in tree order; null when there is none.</summary>
		public MvNavigationTreeUnit.TItemMd GetNextMenuItemToFocus(bool aForward)
		{
			System.Collections.Generic.List<MvNavigationTreeUnit.TItemMd> Items = TreeItems();
			int I = Items.IndexOf(FActiveItem);
			for (I = aForward ? I + 1 : (I < 0 ? Items.Count : I) - 1; I >= 0 && I < Items.Count; I += aForward ? 1 : -1)
				if (Items[I].IsMenu) return Items[I];
			return null;
		}

		// The navigation tree, the menu and the commands

		internal readonly TMenuBarGenerator FMenuBarGenerator;

		/// <summary>Shows the visible items of the file's tree (none when no file is open).</summary>
		void FillNavigationTree(AuditStorageUnit.TAuditStorageUnit Unit)
		{
			Navigation_TreeView.Items.Clear();
			System.Action<TTreeNode, MvNavigationTreeUnit.TItemMd> Add = null;
			Add = (Parent, Item) =>
			{
				for (int I = 0; I < Item.ModelCount(); I++)
				{
					MvNavigationTreeUnit.TItemMd Child = Item.GetModel(I) as MvNavigationTreeUnit.TItemMd;
					if (Child != null && Child.GetVisible(Unit))
						Add(Navigation_TreeView.Items.AddChildObject(Parent, Child.Caption, Child), Child);
				}
			};
			MvNavigationTreeUnit.TItemMd Root = Unit?.GetTreeModel(false);
			if (Root != null) Add(null, Root);
			Navigation_TreeView.FullExpand();
			if (Navigation_TreeView.Items.Count > 0) Navigation_TreeView.TopItem = Navigation_TreeView.Items[0];
		}

		void NavigationTreeViewClick(TTreeNode Node)
		{
			ExecuteItem(Node.Data as MvNavigationTreeUnit.TItemMd);
		}

		/// <summary>Runs a tree item (its page shows in the view container) and makes it the active one.</summary>
		internal void ExecuteItem(MvNavigationTreeUnit.TItemMd Item)
		{
			if (Item == null) return;
			FActiveItem = Item;
			Item.Execute();
		}

		/// <summary>Runs the application's queued commands.</summary>
		void ApplicationIdle(object Sender, System.EventArgs E)
		{
			(AuditAppUnit.Units.AuditAppUnit.AuditApp as TWeltaTixAuditApp)?.RunQueuedCommands();
		}

		void NewMenuItemClick(object Sender)
		{
			AuditAppUnit.Units.AuditAppUnit.AuditApp.NewAppDocument();
		}

		void OpenMenuItemClick(object Sender)
		{
			string Path = RePaths.Units.RePaths.GetSavePath(true, false), FileName = "";
			int FilterIndex = 1;
			if (StdDialogUnit.TStdDialog.FileOpenDlg(StdDialogUnit.TStdDialog.FileDialogKind.fdkImport, "Åbn", "wka", "Revisionsfiler (*.wka)|*.wka", 0, 0, ref Path, ref FileName, ref FilterIndex))
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadAll(Path + FileName);
		}

		/// <summary>The file list of the save folder; the file chosen there is opened.</summary>
		void FileListMenuItemClick(object Sender)
		{
			string Path, FileName;
			if (FileListFormUnit.TFileListForm.ExecuteDlg(out Path, out FileName))
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ReadAll(Path + FileName);
		}

		/// <summary>The print dialog over the open file's print tree (nothing when no file is open).</summary>
		void PrintMenuItemClick(object Sender)
		{
			AuditStorageUnit.TAuditStorageUnit Unit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			if (Unit != null)
				PrintDlgUnit.TPrintDlgForm.ShowDlg(BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(Unit));
		}

		void OptionsMenuItemClick(object Sender)
		{
			OptionFormUnit.TOptionsForm.Execute();
		}

		void SaveMenuItemClick(object Sender) { Save(true); }
		void SaveAsMenuItemClick(object Sender) { Save(false); }

		/// <summary>Saves the open file (asking for its name when CtrlL is false or it has none).</summary>
		void Save(bool CtrlL)
		{
			AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
			if (App.ActiveStorageUnit != null && App.WriteAll(CtrlL, false, App.ActiveStorageUnit))
				File_Label.Caption = System.IO.Path.GetFileName(App.ActiveStorageUnit.FileName) + "  ";
		}

		void CloseMenuItemClick(object Sender)
		{
			AuditAppUnit.Units.AuditAppUnit.AuditApp.ExecuteCommand("DeleteAllCommand");
		}

		/// <summary>A shell command of the menu: its description and how it is made.</summary>
		internal class TShellCommandItem
		{
			public string Description;
			public System.Func<System.Windows.Input.ICommand> Make;
			public TShellCommandItem(string Description, System.Func<System.Windows.Input.ICommand> Make) { this.Description = Description; this.Make = Make; }
		}

		/// <summary>The shell's commands that the menu offers (those taking no parameter; closing the file is the file menu's).</summary>
		static TShellCommandItem[] ShellCommands()
		{
			return new[]
			{
				new TShellCommandItem(R.Menu_LockFile, () => new Commands.LockFileCommand(R.Menu_LockFile)),
				new TShellCommandItem(R.Menu_Import_CSV_File, () => new Commands.ImportCSVTextDataCommand(R.Menu_Import_CSV_File)),
				new TShellCommandItem(R.Menu_Operation_Status, () => new Commands.OperationStatusCommand(R.Menu_Operation_Status)),
				new TShellCommandItem(R.Menu_Edit_Checklist, () => new Commands.EditCheckListCommand(R.Menu_Edit_Checklist)),
				new TShellCommandItem(R.Menu_RepairDb, () => new Commands.RepairDbCommand(R.Menu_RepairDb)),
				new TShellCommandItem(R.Menu_SaveDb, () => new Commands.SaveDbCommand(R.Menu_SaveDb)),
				new TShellCommandItem(R.Menu_Generate_Flat_MvModel_File, () => new Commands.GenerateFlatMvModelFileCommand(R.Menu_Generate_Flat_MvModel_File)),
				new TShellCommandItem(R.Menu_LoggingActive, () => new Commands.LoggingActiveCommand(R.Menu_LoggingActive)),
				new TShellCommandItem(R.Menu_CheckInstalationDianostic, () => new Commands.DianosticCommand(R.Menu_CheckInstalationDianostic)),
				new TShellCommandItem(R.Menu_Show_The_Program_Folder, () => new Commands.ExploreProgramPathCommand(R.Menu_Show_The_Program_Folder)),
				new TShellCommandItem(R.Menu_Show_The_Folder_X, () => new Commands.ExploreFirstFixedDiskCommand(R.Menu_Show_The_Folder_X)),
				new TShellCommandItem(R.Menu_ShowGuide, () => new Commands.ShowGuideCommand(R.Menu_ShowGuide)),
				new TShellCommandItem(R.Menu_Guide_WeltaTix, () => new Commands.GuideWeltaTixCommand(R.Menu_Guide_WeltaTix, R.Menu_Filename_Guide)),
				new TShellCommandItem(R.Menu_QualityControl, () => new Commands.QualityControlCommand(R.Menu_QualityControl, R.Menu_Filename_QualityControl1)),
				new TShellCommandItem(R.Menu_GeneralTermsOfUse, () => new Commands.GeneralTermsOfUseCommand(R.Menu_GeneralTermsOfUse, R.Menu_Filename_GeneralTerms)),
				new TShellCommandItem(R.Menu_Faq, () => new Commands.FaqCommand(R.Menu_Faq)),
				new TShellCommandItem(R.Menu_News, () => new Commands.NewsCommand(R.Menu_News)),
				new TShellCommandItem(R.Menu_Shortcuts, () => new Commands.WwwShortcutCommand(R.Menu_Shortcuts)),
				new TShellCommandItem(R.Menu_Renbenor_Direkt, () => new Commands.NjDirectCommand(R.Menu_Renbenor_Direkt)),
				new TShellCommandItem(R.Menu_Import_Text_File, () => new Commands.ImportTextFileCommand(R.Menu_Import_Text_File)),
				new TShellCommandItem(R.Menu_GoTo_ImportData_Form, () => new Commands.GoToImportDataFormCommand(R.Menu_GoTo_ImportData_Form)),
				new TShellCommandItem(R.Menu_GetCurrentMvAdress_Hint, () => new Commands.GetCurrentMvAdressCommand(R.Menu_GetCurrentMvAdress_Hint)),
				new TShellCommandItem(R.Menu_Dump_MvXmlStructure, () => new Commands.DumpMvXmlStructureCommand(R.Menu_Dump_MvXmlStructure)),
				new TShellCommandItem(R.Menu_Run_Renbenor_Clientprogram, () => new Commands.RunClientRegisterCommand(R.Menu_Run_Renbenor_Clientprogram)),
				new TShellCommandItem(R.Menu_Newsletter_Subscription, () => new Commands.RegisterNewsCommand(R.Menu_Newsletter_Subscription)),
			};
		}

		/// <summary>Makes a shell command and runs it when it may run. Their base (BaseCommand) needs WPF: where WPF does not
		/// load (Mono) the command is not made; InPlace then does the command's work if given, else the user is told.</summary>
		internal static void RunShellCommand(System.Func<System.Windows.Input.ICommand> Make, System.Action InPlace)
		{
			System.Windows.Input.ICommand Command;
			try
			{
				Command = Make();
			}
			catch (System.Exception E) when (E is System.TypeLoadException || E is System.IO.FileNotFoundException)
			{
				if (InPlace != null)
					InPlace();
				else
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emInformation, 0, "Funktionen kræver Windows (WPF).", "", "");
				return;
			}
			if (Command.CanExecute(null))
				Command.Execute(null);
		}

		/// <summary>The main menu's items made from the menu items of the open file's tree: one menu per item at the
		/// top of the tree, with its menu items (the item itself first when it is one).</summary>
		internal class TMenuBarGenerator : MenuBarGeneratorInterfaceUnit.IMenuBarGenerator
		{
			readonly TMainForm FForm;
			internal readonly System.Collections.Generic.List<TMenuItem> FGenerated = new System.Collections.Generic.List<TMenuItem>();

			public TMenuBarGenerator(TMainForm Form) { FForm = Form; }

			public void GenerateMenuFromRootItem()
			{
				ClearGeneratedMenu();
				AuditStorageUnit.TAuditStorageUnit Unit = AuditAppUnit.Units.AuditAppUnit.AuditApp?.ActiveStorageUnit;
				MvNavigationTreeUnit.TItemMd Root = Unit?.GetTreeModel(false);
				for (int I = 0; Root != null && I < Root.ModelCount(); I++)
				{
					MvNavigationTreeUnit.TItemMd Top = Root.GetModel(I) as MvNavigationTreeUnit.TItemMd;
					if (Top == null || !Top.GetVisible(Unit)) continue;
					TMenuItem TopItem = new TMenuItem(null) { Caption = Top.Caption };
					AddMenuItems(TopItem, Top, Unit);
					if (TopItem.Count == 0) continue;
					FForm.Main_Menu.Items.Add(TopItem);
					FGenerated.Add(TopItem);
				}
			}

			void AddMenuItems(TMenuItem Menu, MvNavigationTreeUnit.TItemMd Item, AuditStorageUnit.TAuditStorageUnit Unit)
			{
				if (Item.IsMenu)
				{
					MvNavigationTreeUnit.TItemMd Target = Item;
					MenuItem(Menu, Item.Caption, Sender => FForm.ExecuteItem(Target));
				}
				for (int I = 0; I < Item.ModelCount(); I++)
				{
					MvNavigationTreeUnit.TItemMd Child = Item.GetModel(I) as MvNavigationTreeUnit.TItemMd;
					if (Child != null && Child.GetVisible(Unit)) AddMenuItems(Menu, Child, Unit);
				}
			}

			public void ClearGeneratedMenu()
			{
				foreach (TMenuItem Item in FGenerated)
					FForm.Main_Menu.Items.Remove(Item);
				FGenerated.Clear();
			}
		}
	}
}
