// WeltaTix.Classes.TMainForm (not in the tree): the audit application's main window, the MainFormInterface.IMainForm
// that the core reaches through AuditAppUnit.NewMainForm (TWeltaTixAuditApp.InitMainForm makes it). The shell's own
// main window is a WPF window that is not in the tree and does not run under Mono; this one is a VCL form of the
// runtime: a header, the container in which the view manager shows the pages, and a start page. Its timer hands the
// application its idle work (TAuditApp.IdleAction: the auto-store). The template guide it runs is the VCL guide of the
// tree. Usage statistics (analytics) go to the log: this build has no analytics service. Members that nothing in the
// tree calls (tree toggling, tabs, update check, menu bar, view size) keep only their state. It is also the navigation
// view (INavigationView, which the core reaches through TNavigationViewServices): it keeps the audit file's active
// tree item and stage and steps through the menu items; the shell's drawn tree (a WPF view) is not in this build.
using Elrevia.Vcl;
using LogNetUnit;
using MainFormInterface;

namespace WeltaTix.Classes
{
	public class TMainForm : TForm, IMainForm, NavigationViewInterface.INavigationView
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
			Text = "WeltaTix";
			Width = 1000; Height = 700;
			View_Container = new TWinControl(this) { Dock = System.Windows.Forms.DockStyle.Fill, Parent = this };
			StartPage_Panel = new TPanel(this) { Dock = System.Windows.Forms.DockStyle.Fill, Parent = this };
			new TLabel(this) { Caption = "Opret eller åbn en opgave.", AutoSize = true, Left = 20, Top = 20, Parent = StartPage_Panel };
			Header_Label = new TLabel(this) { Dock = System.Windows.Forms.DockStyle.Top, Height = 28, Parent = this };
			FViewManager = new CYVEVIAViewManagerUnit.TMEPViewManager(View_Container);
			Idle_Timer = new TTimer(this) { Interval = 1000 };
			Idle_Timer.OnTimer = (Sender) => HandleApplicationTimerOrIdle();
			Idle_Timer.Enabled = true;
			FormClosed += (s, e) => Idle_Timer.Enabled = false;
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
			set { FShowStartPage = value; StartPage_Panel.Visible = value; View_Container.Visible = !value; }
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
		public MenuBarGeneratorInterfaceUnit.IMenuBarGenerator MenuBarGenerator { get { return null; } }

		/// <summary>The application's idle work (auto-store), on the window's timer.</summary>
		public void HandleApplicationTimerOrIdle()
		{
			if (AuditAppUnit.Units.AuditAppUnit.AuditApp != null)
				AuditAppUnit.Units.AuditAppUnit.AuditApp.IdleAction();
		}

		public void AnalyticSendSingleEvent(string analyticName, string freeText1 = "", string freeText2 = "", string freeText3 = "")
		{
			TLog.Msg(TLog.LogFactory.Audit, "{5B1E0C52-3F0A-4C55-9E0B-2A7D8C1F4E61}", TLogLevel.llNormal, TLogType.ltInfo, $"Analytic [{analyticName}] [{freeText1}] [{freeText2}] [{freeText3}]");
		}

		public bool InitAnalytics() { return false; }

		/// <summary>Runs the template guide (TTemplateGuideDanForm) on the audit file and applies what was chosen; false when
		/// it was cancelled. Its first page works on the file's documentation guide page: a file without one (a new file
		/// of this tree's Danish navigation tree has none) is not guided.</summary>
		public bool TemplateGuideWPFExecute(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFrom)
		{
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

		public void Idle()
		{
			NavigationViewInterface.TNavigationViewServices.NavigationView?.Idle();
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

		/// <summary>Makes the tree's default item the active one (it is opened when the user goes to it).</summary>
		public void SetDefaultPage()
		{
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
	}
}
