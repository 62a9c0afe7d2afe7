// The template-update dialog (TUpdateAuditForm) through its buttons and its own calls, on an audit file's audit template:
// removing duplicated steps, the version button, the update's version count, the post type list of a 1.0.1 file and the
// template the combo box shows when the file's stored template is not listed.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditStorageUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvUtilsUnit;
using UpdateAuditFormUnit;
using Xunit;
using static AuditConversionDanUnit.Tests.SieAuditAppTests;

namespace AuditConversionDanUnit.Tests
{
	[Collection("modal dialogs")]
	public class UpdateAuditFormTests
	{
		/// <summary>The main window's part the dialog uses (its view lock).</summary>
		class TMainFormStandIn : MainFormInterface.IMainForm
		{
			public bool ViewLocked { get; set; }
			public int TimerTick { get; set; }
			public string HeaderText { get; set; }
			public bool ShowStartPage { get; set; }
			public DataModelTypes.IViewManager ViewManager { get { return null; } }
			public MenuBarGeneratorInterfaceUnit.IMenuBarGenerator MenuBarGenerator { get { return null; } }
			public void SetLargeIkons(bool LargeIkons) { }
			public bool SelectTab(bool aNext, bool aExecute) { return false; }
			public bool CheckForUpdatesOnVersion(bool ShowMsg) { return false; }
			public void ToggleShowHideTree() { }
			public bool TreeViewVisible() { return true; }
			public void SetRevControl() { }
			public void MakeOpenWpTemplatesVisible() { }
			public void HandleApplicationTimerOrIdle() { }
			public void AnalyticSendSingleEvent(string analyticName, string freeText1 = "", string freeText2 = "", string freeText3 = "") { }
			public bool InitAnalytics() { return false; }
			public bool TemplateGuideWPFExecute(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFrom) { return false; }
			public void StartPageShow() { }
			public void InitUpdateTimer() { }
			public void ProcessField() { }
			public void SetMainViewSize(bool IsOutOfProcServer) { }
			public void Idle() { }
		}

		/// <summary>The dialog on the audit file, as ShowDlg and FormShow set it up, its post combo box on all posts.</summary>
		static TUpdateAuditForm NewForm(TAuditStorageUnit AuditFile)
		{
			TUpdateAuditForm Form = new TUpdateAuditForm(null) { FAppStorageUnit = AuditFile, FAuditStorageUnit = AuditFile };
			Form.FPostList = new Elrevia.Vcl.TStringList();
			Form.FList = new Elrevia.Vcl.TObjectList();
			Form.FListCommon = new Elrevia.Vcl.TObjectList();
			Form.ProgrammeComboBox.Items.Add("Alle poster");
			Form.ProgrammeComboBox.ItemIndex = 0;
			foreach (TSelectionMain Selection in new[] { TSelectionMain.sAll, TSelectionMain.sNew, TSelectionMain.sChanged, TSelectionMain.sRemoved, TSelectionMain.sNCR })
				Form.SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.PostMdClassInfo.Instance, Selection, false));
			return Form;
		}

		static TStepMd Step(string Guid, string Header, string VersNr)
		{
			return new TStepMd(Guid, "", Header, "", TActiveStages.asTemplate, "d1", "", "o", false, false, false) { VersNr = VersNr };
		}

		/// <summary>A step of the file (right list) and the template's step of the same guid (left list), both marked.</summary>
		static void Pair(TUpdateAuditForm Form, TStepMd FileStep, TStepMd TemplateStep)
		{
			Form.FList.Add(new TRow("", FileStep, Elrevia.Vcl.TColor.clBlack, "14B", Form.FAppStorageUnit));
			Form.StepsListBox.Items.Add("");
			Form.FListCommon.Add(new TRowCommon("", TemplateStep, "14B", Form.FAppStorageUnit, default(TRowCommon.afl)));
			Form.MainListBox.Items.Add("");
			FileStep.Update = TemplateStep.Update = TUpdateStages.asOn;
		}

		/// <summary>The standard audit-step template beside the program (StdAuditTemplateRs.dat): its name and an empty
		/// audit programme list.</summary>
		static string StandardTemplateFile()
		{
			string FileName = Path.Combine(Path.GetDirectoryName(Elrevia.Vcl.Units.Forms.Application.ExeName), "StdAuditTemplateRs.dat");
			TModelManager Data = new TModelManager(null) { Model = new TMd("audit-step-template") };
			Data.Model.AddModel(new TMd("audit-programme-list"), true);
			Elrevia.Vcl.TMemoryStream DataStream = new Elrevia.Vcl.TMemoryStream();
			Data.SaveToStream("2024.1", DataStream, null);
			DataStream.Position = 0;
			CYVEVIAZipFileUnit.IZipFile Zip = CYVEVIAZipFileUnit.TZipFileFactory.GetZipFile();
			Zip.Open(FileName, true);
			Zip.Zip(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<metadata><name>Standardhandlinger</name><template-type>audit-step-template</template-type></metadata>")), "metadata.xml");
			Zip.Zip(DataStream, "data.dat");
			return FileName;
		}

		[Fact]
		public void RemoveDuplicatesKeepsTheFirstCopyOfAStep()
		{
			TAuditStorageUnit AuditFile = NewAuditFile();
			ModelNode Template = TMvUtil.AddModel(AuditFile, "/root/years[1]", new TMd("audit-template"));
			ModelNode Steps = Template.AddModel(new TMd("audit-programme-list"), true).AddModel(new TPostMd("14B", "", "p1"), true).AddModel(new TIndLstMd("audit-step-list"), true);
			Steps.AddModel(Step("{B}", "Afstemning", ""), true);
			Steps.AddModel(Step("{A}", "Optælling", ""), true);
			Steps.AddModel(Step("{A}", "Optælling (kopi)", ""), true);
			Steps.AddModel(Step("{A}", "Optælling (kopi 2)", ""), true);
			MainFormInterface.IMainForm Main = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
			AuditAppUnit.Units.AuditAppUnit.NewMainForm = new TMainFormStandIn();
			try { NewForm(AuditFile).RemoveDblButtonClick(null); }
			finally { AuditAppUnit.Units.AuditAppUnit.NewMainForm = Main; }
			Assert.Equal(new[] { "Afstemning", "Optælling" }, Enumerable.Range(0, Steps.ModelCount()).Select(I => ((TStepMd)Steps.GetModel(I)).Header));
		}

		[Fact]
		public void PostTypeListUpdateOfAFileWithoutPostTypeListChangesNothing()
		{
			TAuditStorageUnit AuditFile = NewAuditFile();
			Assert.False(NewForm(AuditFile).UpdatePostTypeList(AuditFile));
			Assert.Null(TAuditStepHandler.FindPostTypeList(AuditFile, 1));
		}

		[Fact]
		public void TheTemplateShownInTheComboBoxIsLoaded()
		{
			string FileName = StandardTemplateFile();
			try
			{
				TUpdateAuditForm Form = NewForm(NewAuditFile());
				Form.FillTemplateSelectionComboBox(""); // a file without a stored template: the standard one
				Assert.Equal((0, FileName), (Form.TemplateSelectionComboBox.ItemIndex, Form.WKFileName_Using));
				Assert.NotNull(Form.AuditProgrammeListModel_LoadedTemplate);
				// the file's stored template is listed no more: the standard one is shown, as it is loaded
				Form = NewForm(Form.FAuditStorageUnit);
				Form.FillTemplateSelectionComboBox("01Slettet.xtg");
				Assert.Equal((0, FileName), (Form.TemplateSelectionComboBox.ItemIndex, Form.WKFileName_Using));
				Form.UpdateMainFromClient("{A}"); // as a click on a step of the file
			}
			finally { File.Delete(FileName); }
		}

		[Fact]
		public void VersionButtonTakesTheTemplatesNewerVersion()
		{
			TUpdateAuditForm Form = NewForm(NewAuditFile());
			TStepMd Older = Step("{A}", "Optælling", "4.9"), Alone = Step("{C}", "Egen handling", "4.2"), Empty = Step("{D}", "Uden nummer", "");
			Pair(Form, Older, Step("{A}", "Optælling", "4.10"));
			Pair(Form, Empty, Step("{D}", "Uden nummer", "4.1"));
			Form.FList.Add(new TRow("", Alone, Elrevia.Vcl.TColor.clBlack, "14B", Form.FAppStorageUnit)); // not in the template
			Form.StepsListBox.Items.Add("");
			foreach (int I in new[] { 0, 1, 2 })
			{
				Form.StepsListBox.ItemIndex = I;
				Form.VersionNrButtonClick(null);
			}
			Assert.Equal(("4.10", "4.1", "4.2"), (Older.VersNr, Empty.VersNr, Alone.VersNr));
		}

		[Fact]
		public void UpdateCountsUpTheStepsMinorVersion()
		{
			TUpdateAuditForm Form = NewForm(NewAuditFile());
			TStepMd Nine = Step("{A}", "Optælling", "4.9"), Three = Step("{B}", "Afstemning", "4.3");
			Pair(Form, Nine, Step("{A}", "Optælling af lager", ""));
			Pair(Form, Three, Step("{B}", "Afstemning af bank", ""));
			Timer T = new Timer { Interval = 100 };
			T.Tick += (s, e) =>
			{
				Form Box = Application.OpenForms.Cast<Form>().FirstOrDefault(F => F.Visible && F.GetType().Name == "MessageBoxForm");
				if (Box != null) { T.Stop(); Box.BeginInvoke(() => Box.Controls.OfType<Button>().First(B => B.Text.Replace("&", "") == "Yes").PerformClick()); }
			};
			T.Start();
			try { Form.UpdateHeaderBitBtnClick(null); }
			finally { T.Dispose(); }
			Assert.Equal(("Optælling af lager", "4.10"), (Nine.Header, Nine.VersNr));
			Assert.Equal(("Afstemning af bank", "4.4"), (Three.Header, Three.VersNr));
		}
	}
}
