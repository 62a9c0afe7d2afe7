// 016's dialogs whose controls are made in code, each run as its caller runs it, on input made
// for it, with the answer it gives back: the printout, name and import option dialogs and the work-in-progress message
// (nothing in the tree opens most of them), the process controls chosen for a test plan, and on an audit file of the
// audit application the own report options, the signers from the staff, the year change's tasks, the shared files to
// merge, the modified audit report's text blocks and the check list editor.
using System;
using System.Linq;
using System.Windows.Forms;
using Elrevia.Vcl;
using Xunit;
using static AuditConversionDanUnit.Tests.SieAuditAppTests;

namespace AuditConversionDanUnit.Tests
{
	[Collection("modal dialogs")]
	public class DialogsBTests
	{
		/// <summary>Once a visible TF shows, Drive works it (a failure closes it and is thrown when the dialog is over).</summary>
		sealed class Driver<TF> : IDisposable where TF : Form
		{
			readonly Timer FTimer = new Timer { Interval = 100 };
			Exception FFailed;
			public Driver(Action<TF> Drive)
			{
				FTimer.Tick += (s, e) =>
				{
					TF F = Application.OpenForms.OfType<TF>().FirstOrDefault(Fm => Fm.Visible);
					if (F == null) return;
					FTimer.Stop();
					try { Drive(F); }
					catch (Exception X) { FFailed = X; F.Close(); }
				};
				FTimer.Start();
			}
			public void Dispose()
			{
				FTimer.Dispose();
				if (FFailed != null) throw new Exception("while driving " + typeof(TF).Name, FFailed);
			}
		}

		[Fact]
		public void OptionDialogsGiveBackTheChoiceOnOkOnly()
		{
			SelectHelpTextOptionsFormUnit.THelpTextOptions Help = SelectHelpTextOptionsFormUnit.THelpTextOptions.htoDescriptionWithoutHelptext;
			using (new Driver<SelectHelpTextOptionsFormUnit.TSelectHelpTextOptionsForm>(F => { F.HelpOptionsRadioGroup.ItemIndex = 2; F.OkButton.PerformClick(); }))
				Assert.True(SelectHelpTextOptionsFormUnit.TSelectHelpTextOptionsForm.ShowDlg(null, ref Help));
			Assert.Equal(SelectHelpTextOptionsFormUnit.THelpTextOptions.htoFormWithHelptext, Help);
			using (new Driver<SelectHelpTextOptionsFormUnit.TSelectHelpTextOptionsForm>(F => { Assert.Equal(2, F.HelpOptionsRadioGroup.ItemIndex); F.HelpOptionsRadioGroup.ItemIndex = 0; F.CancelButton.PerformClick(); }))
				Assert.False(SelectHelpTextOptionsFormUnit.TSelectHelpTextOptionsForm.ShowDlg(null, ref Help));
			Assert.Equal(SelectHelpTextOptionsFormUnit.THelpTextOptions.htoFormWithHelptext, Help);

			SelectWokPaperPrintoutOptionsFormUnit.TWorkPaperPrintoutOptions Wp = SelectWokPaperPrintoutOptionsFormUnit.TWorkPaperPrintoutOptions.aspoNormal;
			using (new Driver<SelectWokPaperPrintoutOptionsFormUnit.TSelectWorkPaperPrintoutOptions>(F => { Assert.False(F.LongText_CheckBox.Checked); F.LongText_CheckBox.Checked = true; F.OKBtn.PerformClick(); }))
				Assert.True(SelectWokPaperPrintoutOptionsFormUnit.TSelectWorkPaperPrintoutOptions.ShowDlg(null, ref Wp));
			Assert.Equal(SelectWokPaperPrintoutOptionsFormUnit.TWorkPaperPrintoutOptions.aspoNormalWLongText, Wp);

			// The graph's name comes back with three spaces; an empty name is still a yes, with no name (the caller checks).
			string Name;
			using (new Driver<SaveGraph_NameDlg.TSaveGraph_Name>(F => { F.Graph_Name_Edit.Text = "Omsætning"; F.OKBtn.PerformClick(); }))
				Assert.True(SaveGraph_NameDlg.TSaveGraph_Name.ShowDlg(null, out Name));
			Assert.Equal("Omsætning   ", Name);
			using (new Driver<SaveGraph_NameDlg.TSaveGraph_Name>(F => F.OKBtn.PerformClick()))
				Assert.True(SaveGraph_NameDlg.TSaveGraph_Name.ShowDlg(null, out Name));
			Assert.Equal("", Name);
			using (new Driver<SaveGraph_NameDlg.TSaveGraph_Name>(F => { F.Graph_Name_Edit.Text = "Resultat"; F.CancelBtn.PerformClick(); }))
				Assert.False(SaveGraph_NameDlg.TSaveGraph_Name.ShowDlg(null, out Name));

			// The SIE file's values are listed beside their captions; the previous year's import is asked for.
			TStringList Data = new TStringList();
			foreach (string S in new[] { "Bager Bö AB", "556000-1234", "2024", "2023", "17", "Storgatan 1", "11122", "Stockholm" })
				Data.Add(S);
			bool PrevYear = true;
			string Shown = null;
			using (new Driver<TemporarySveSieOptionDlgUnit.TTmpSieOptionsForm>(F =>
			{
				Shown = F.FileInfoListView.Items.Count + " " + F.FileInfoListView.Items[0].SubItems.get_Strings(0) + " " + F.FileInfoListView.Items[7].SubItems.get_Strings(0);
				F.ImportPrevYearCheckBox.Checked = false;
				F.Button1.PerformClick();
			}))
				Assert.True(TemporarySveSieOptionDlgUnit.TTmpSieOptionsForm.ShowDlg(null, Data, ref PrevYear));
			Assert.Equal("8 Bager Bö AB Stockholm", Shown);
			Assert.False(PrevYear);

			// Only the closing of books can be chosen (the SIE choice is hidden); cancelling gives none.
			using (new Driver<ImportFileDlgUnit.TImportFromDlgForm>(F => { Assert.False(F.SieFileRadioButton.Visible); F.Button1.PerformClick(); }))
				Assert.Equal(ImportFileDlgUnit.TImportFrom.ifClosingTheBooks, ImportFileDlgUnit.TImportFromDlgForm.Execute(null, false));
			using (new Driver<ImportFileDlgUnit.TImportFromDlgForm>(F => F.Button2.PerformClick()))
				Assert.Equal(ImportFileDlgUnit.TImportFrom.ifNone, ImportFileDlgUnit.TImportFromDlgForm.Execute(null, false));

			// The message shown while the application connects (TAuditApp.ConnectTiger) and hidden afterwards.
			WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.ShowMessage(WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.FormClassRef.Instance, "Tilslutter ClientView...");
			WorkInProgressMessageFormUnit.TWorkInProgressMessageForm Msg = WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.FInstance;
			Assert.True(Msg.Visible);
			Assert.Equal("Tilslutter ClientView...", Msg.MessageLabel.Caption);
			WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.HideMessage(WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.FormClassRef.Instance);
			Assert.False(Msg.Visible);
		}

		/// <summary>The routine description page's "test plan" button (GetTestplanICButtonClick) on a process: the controls of
		/// its WCGWs that are on, with or without special risk as the page's two boxes say; the ones ticked (with their test
		/// when it is on) become the test plan text on OK only.</summary>
		[Fact]
		public void ProcessControlsTickedBecomeTheTestPlan()
		{
			MvModelUnit.TModelManager Manager = new MvModelUnit.TModelManager(null);
			Manager.Model = new MvModelUnit.TMd("root");
			MvAuditStepModelsUnit.TProcessMd Process = Manager.AddModel(Manager.Model, new MvAuditStepModelsUnit.TProcessMd("process", "Salg", "debtors"));
			MvModelUnit.ModelNode Ctrls = Process.AddModel(new MvModelUnit.TMd("control-list"), true);
			MvModelUnit.ModelNode Wcgws = Process.AddModel(new MvModelUnit.TMd("wcgw-list"), true);
			Ctrls.AddModel(new MvAuditStepModelsUnit.TCtrlMd("{C1}", "Kreditgrænse godkendes", true, false, MvAuditStepModelsUnit.TTypeOfControl.tocBlank, true, "Stikprøve"), true);
			Ctrls.AddModel(new MvAuditStepModelsUnit.TCtrlMd("{C2}", "Afstemning af debitorer", true, true, MvAuditStepModelsUnit.TTypeOfControl.tocManualControls, false, ""), true);
			Ctrls.AddModel(new MvAuditStepModelsUnit.TCtrlMd("{C3}", "Slukket kontrol", false, false, MvAuditStepModelsUnit.TTypeOfControl.tocBlank, false, ""), true);
			MvAuditStepModelsUnit.TWcgwMd W = Wcgws.AddModel(new MvAuditStepModelsUnit.TWcgwMd("{W1}", "Salg uden kredit", true, false, ""), true);
			W.CtrlRefs.Add("{C1}"); W.CtrlRefs.Add("{C2}"); W.CtrlRefs.Add("{C3}");

			// The page's own controls that the button reads and writes.
			MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame Page = new MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame(null);
			Page.FProcessMd = Process;
			Page.HoldControlsWithSpecialRiskFromActionlistMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(null) { Checked = true };
			Page.ShowDetailsMvCheckBox = new MvModelViewControlsUnit.TMvCheckBox(null) { Checked = true };
			Page.TestplanICMvMemo = new MvModelViewControlsUnit.TMvMemo(null) { Text = "Før" };
			string Listed = null;
			using (new Driver<SelectProcessControlsFormUnit.TSelectProcessControlsForm>(F =>
			{
				Listed = string.Join("|", Enumerable.Range(0, F.CheckListBox.Count).Select(I => F.CheckListBox.Items.get_Strings(I)));
				F.CheckListBox.set_Checked(0, true);
				F.CancelButton.PerformClick();
			}))
				Page.GetTestplanICButtonClick(null);
			Assert.Equal("Kreditgrænse godkendes|Afstemning af debitorer", Listed);
			Assert.Equal("Før", Page.TestplanICMvMemo.Text);
			using (new Driver<SelectProcessControlsFormUnit.TSelectProcessControlsForm>(F => { F.CheckListBox.set_Checked(0, true); F.CheckListBox.set_Checked(1, true); F.OkButton.PerformClick(); }))
				Page.GetTestplanICButtonClick(null);
			Assert.Equal("Kreditgrænse godkendes\r\n  Stikprøve\r\nAfstemning af debitorer", Page.TestplanICMvMemo.Text);
			// Neither box ticked: no control is offered, and OK gives an empty test plan.
			Page.HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Checked = false;
			Page.ShowDetailsMvCheckBox.Checked = false;
			using (new Driver<SelectProcessControlsFormUnit.TSelectProcessControlsForm>(F => { Listed = F.CheckListBox.Count.ToString(); F.OkButton.PerformClick(); }))
				Page.GetTestplanICButtonClick(null);
			Assert.Equal("0", Listed);
			Assert.Equal("", Page.TestplanICMvMemo.Text);
		}

		/// <summary>The form page of the form model class FormMd, made as the navigation tree makes it when its item is opened.</summary>
		static AuditFormMdUnit.TAuditFormMd Page(AuditStorageUnit.TAuditStorageUnit AuditFile, string FormMd)
		{
			MvNavigationTreeUnit.TMvFormItemMd Item = new MvNavigationTreeUnit.TMvFormItemMd(FormMd, FormMd, 0, "{" + Guid.NewGuid().ToString().ToUpper() + "}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
			MvUtilsUnit.TMvUtil.AddModel(AuditFile, "/root", Item);
			Item.ExecuteCreateAuditFormMd();
			return (AuditFormMdUnit.TAuditFormMd)AuditFile.ModelManager.GetModelWithAddress(Item.GetMvAddress());
		}

		/// <summary>The audit report page's "get signers" button: the client-responsible auditors of the assignment's staff
		/// are offered; the ones ticked are added to the page's signers on OK, none on Cancel.</summary>
		[Fact]
		public void SignersChosenFromTheStaffAreAddedToTheAuditReport()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			// The assignment page's staff grid (the page itself needs its templates shipped beside the program).
			MvModelUnit.ModelNode Assignment = MvUtilsUnit.TMvUtil.GetGroupModel(AuditFile, "/root/years[1]", "fundamentaldata", true).AddModel(new MvModelUnit.TMd("assignmententry"), true);
			MvModelUnit.TGridMd Staff = Assignment.AddModel(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentGridModelFactory(Assignment, "assignmentstaff-model-endless"), true);
			foreach (string[] Row in new[] { new[] { "Anne", "Berg", "Statsaut. revisor", "Klientansv./godkendt revisor(KA)", "mne1234" },
				new[] { "Carl", "Dam", "Assistent", "Medarbejder", "" }, new[] { "Eva", "Friis", "Reg. revisor", "Klientansv./godkendt revisor(KA)", "mne5678" } })
			{
				Staff.AddRow();
				int R = Staff.RowCount();
				MvUtilsUnit.TMvUtil.SetGridCell(Staff, "first-name-edit", R, Row[0]);
				MvUtilsUnit.TMvUtil.SetGridCell(Staff, "surname-edit", R, Row[1]);
				MvUtilsUnit.TMvUtil.SetGridCell(Staff, "titlevalue-position-strcombo", R, Row[2]);
				MvUtilsUnit.TMvUtil.SetGridCell(Staff, "value-position-strcombo", R, Row[3]);
				MvUtilsUnit.TMvUtil.SetGridCell(Staff, "mneno-edit", R, Row[4]);
			}
			AuditFormMdUnit.TAuditFormMd Report = Page(AuditFile, "TMvAuditReportDanModel");
			AuditMvViewUnit.TAuditMvView View = new AuditMvViewUnit.TAuditMvView(null);
			View.SetModel(AuditFile.AuditManager.InsertAuditMvModel(Report.GetAddress().GetAsString()), null);
			View.ViewOpen();
			AuditReportDanFrameUnit.TAuditReportDanFrame Frame = (AuditReportDanFrameUnit.TAuditReportDanFrame)View.FGui;
			MvModelUnit.TGridMd Signers = Frame.GetSignerGridMd();
			int Before = Signers.RowCount();
			string Offered = null;
			using (new Driver<GetStaffForSigningFormUnit.TSigningStaffForm>(F => { F.SignerCheckListBox.set_Checked(0, true); F.Button2.PerformClick(); }))
				Frame.GetSigersSpeedButtonClick(Frame.GetSigersSpeedButton);
			Assert.Equal(Before, Signers.RowCount());
			using (new Driver<GetStaffForSigningFormUnit.TSigningStaffForm>(F =>
			{
				Offered = string.Join("|", Enumerable.Range(0, F.SignerCheckListBox.Count).Select(I => F.SignerCheckListBox.Items.get_Strings(I)));
				F.SignerCheckListBox.set_Checked(1, true);
				F.OkButton.PerformClick();
			}))
				Frame.GetSigersSpeedButtonClick(Frame.GetSigersSpeedButton);
			Assert.Equal("Berg, Anne, Statsaut. revisor, mne1234|Friis, Eva, Reg. revisor, mne5678", Offered);
			int Last = Signers.RowCount();
			Assert.Equal(new[] { "Eva", "Friis", "Reg. revisor", "mne5678" }, Enumerable.Range(0, 4).Select(C => ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)Signers.GetModel(C)).get_Value(Last - 1)).Value));
			View.ViewClose(default(DataModelTypes.TViewResult));
		}

		/// <summary>The own report's options (TOwnReportOptionsForm.ShowDlg, which nothing in the tree opens): kept in the audit
		/// file on OK (preview) and Create (a work paper), shown again next time; "no status" clears the step statuses; Cancel
		/// keeps the file's options.</summary>
		[Fact]
		public void OwnReportOptionsAreKeptInTheAuditFileAndShownAgain()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			ReTypes.TOwnReportOptions Options;
			using (new Driver<OwnReportOptionsFormUnit.TOwnReportOptionsForm>(F =>
			{
				F.RptNameEdit.Text = "Lagerrapport";
				F.PageGroup1CheckBox.Checked = true;
				F.rnNoRemarkCheckBox.Checked = true;
				F.OkButton.PerformClick();
			}))
				Assert.Equal(OwnReportOptionsFormUnit.TOwnReportDlgResult.ordrPreview, OwnReportOptionsFormUnit.TOwnReportOptionsForm.ShowDlg(AuditFile, out Options));
			Assert.Equal("Lagerrapport", Options.Caption);
			string Shown = null;
			using (new Driver<OwnReportOptionsFormUnit.TOwnReportOptionsForm>(F =>
			{
				Shown = F.RptNameEdit.Text + " " + F.PageGroup1CheckBox.Checked + " " + F.rnNoRemarkCheckBox.Checked;
				F.rnNoStatusCheckbox.Checked = true;
				F.CreateReportButton.PerformClick();
			}))
				Assert.Equal(OwnReportOptionsFormUnit.TOwnReportDlgResult.ordrMakeWp, OwnReportOptionsFormUnit.TOwnReportOptionsForm.ShowDlg(AuditFile, out Options));
			Assert.Equal("Lagerrapport True True", Shown);
			Assert.True(Options.IncludePostsWithoutStatus1);
			Assert.Equal(ReTypes.TReportIncludePageSet.pgPageGroup1, Options.Pages);
			Assert.Equal(default(ReTypes.TWhenStatusSet), Options.Status & ReTypes.TWhenStatusSet.wsNoRemark);
			string Kept = AuditFile.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions);
			using (new Driver<OwnReportOptionsFormUnit.TOwnReportOptionsForm>(F => { F.RptNameEdit.Text = "Andet"; F.CancelButton.PerformClick(); }))
				Assert.Equal(OwnReportOptionsFormUnit.TOwnReportDlgResult.ordrCancel, OwnReportOptionsFormUnit.TOwnReportOptionsForm.ShowDlg(AuditFile, out Options));
			Assert.Equal(Kept, AuditFile.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions));
		}

		/// <summary>The year change's tasks (TYearConvTaskDialog.Execute, what the WPF template guide's year change runs): the
		/// conversion by task runs on OK only.</summary>
		[Fact]
		public void YearChangeTasksRunTheConversionOnOkOnly()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
			AuditConversionUnit.TAuditConversion Cnv = App.Cnv;
			App.Cnv = Cnv ?? new AuditConversionDanUnit.TAuditConversionDan();
			try
			{
				string Shown = null;
				using (new Driver<YearConvTaskDialog.TYearConvTaskDialog>(F =>
				{
					Shown = F.Caption + ": " + F.ConversionByTask_Label.Caption;
					F.CancelButton.PerformClick();
				}))
					Assert.False(YearConvTaskDialog.TYearConvTaskDialog.Execute());
				Assert.Equal("Årskifte: Automatiske hændelser ved årsskifte", Shown);
				using (new Driver<YearConvTaskDialog.TYearConvTaskDialog>(F => F.OkButton.PerformClick()))
					Assert.True(YearConvTaskDialog.TYearConvTaskDialog.Execute());
			}
			finally { App.Cnv = Cnv; }
		}

		/// <summary>The follow-up page's "modified text" button on its row of a modification (area "Varelager"): the report's
		/// text blocks of the firm's system file are listed; a block ticked gets the area, is selected and marks the row.</summary>
		[Fact]
		public void TextBlockTickedForTheAreaMarksTheFollowUpRow()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			MvFollowUpCheckListUnit.TMvFollowUpCheckListModel FollowUp = (MvFollowUpCheckListUnit.TMvFollowUpCheckListModel)Page(AuditFile, "TMvFollowUpCheckListModel");
			MvModelUnit.TGridMd Modified = (MvModelUnit.TGridMd)FollowUp.FindModel("followup-endless-modified", false);
			Modified.AddRow();
			MvUtilsUnit.TMvUtil.SetGridCell(Modified, "caption", 1, "Varelager");
			// The system file (beside the program) with the audit report's modified text blocks, as the page establishes them.
			string SystemFile = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "modreport_" + Guid.NewGuid().ToString("N") + ".zip";
			using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream Zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(SystemFile)))
			{
				Zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("data-modauditreport.xml"));
				byte[] Xml = System.Text.Encoding.UTF8.GetBytes("<modauditreport><modauditreport-list><moditem-group><category>Forbehold</category>"
					+ "<moditem-item><adress>blok1</adress><caption>Lager</caption><text-org>Vi har ikke kunnet konstatere lagerets eksistens.</text-org></moditem-item>"
					+ "<moditem-item><adress>blok2</adress><caption>Debitorer</caption><text-org>Debitorerne er ikke afstemt.</text-org></moditem-item>"
					+ "</moditem-group></modauditreport-list></modauditreport>");
				Zip.Write(Xml, 0, Xml.Length);
			}
			try
			{
				ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetWWWSystemFileName(AuditFile, SystemFile);
				ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.Establish(AuditFile);
				// The page as its view holds it (its own controls are not made here).
				MvFollowUpCheckListDocumentViewUnit.TFollowUpCheckListFrame Frame = new MvFollowUpCheckListDocumentViewUnit.TFollowUpCheckListFrame(null);
				Frame.FAppStorageUnit = AuditFile;
				Frame.FFormData = FollowUp;
				Frame.FActiveRow = 0;
				Frame.FollowUpCheckListView = new MvViewUnit.TView(null) { ModelManager = AuditFile.ModelManager, BaseAddress = FollowUp.GetAddress().GetAsString() };
				string Shown = null;
				using (new Driver<ModifyedAuditReportEditFormUnit.TModifyedAuditReportEditForm>(F =>
				{
					CheckedListBox List = F.Modifyed_Text_Block_CheckListBox;
					Shown = F.Aria_Label.Caption + " | " + string.Join(", ", List.Items.Cast<string>());
					List.SelectedIndex = 0;
					List.SetItemChecked(0, true); // as the user's click: OnClickCheck follows
					Timer Ok = new Timer { Interval = 200 };
					Ok.Tick += (s, e) => { Ok.Dispose(); F.OKButton.PerformClick(); };
					Ok.Start();
				}))
					Frame.ModifyedText_ButtonClick(null);
				Assert.Equal("Område:  Varelager | Forbehold: Lager, Forbehold: Debitorer", Shown);
				Assert.Equal("Varelager", ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetAria(AuditFile, "blok1"));
				Assert.True(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetcSelectedText(AuditFile, "blok1"));
				Assert.False(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetcSelectedText(AuditFile, "blok2"));
				Assert.True(((MvModelUnit.TBoolMd)((MvModelUnit.TColMd)Modified.FindModel("col-hasmod", false)).get_Value(0)).Value);
			}
			finally { System.IO.File.Delete(SystemFile); }
		}

		/// <summary>The shared files to merge into a shared audit file (TSharedFileListForm.ShowDlg, as the assignment page's
		/// merge calls it): the copies of this file's sharing in its folder are offered ticked; the ones left ticked and the
		/// completion choice come back on OK; with "all files" every audit file of the sharing is offered; none ticked gives
		/// nothing.</summary>
		[Fact]
		public void SharedFilesTickedComeBackForTheMerge()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
			AuditConversionUnit.TAuditConversion Cnv = App.Cnv;
			App.Cnv = Cnv ?? new AuditConversionDanUnit.TAuditConversionDan();
			string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "share_" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
			System.IO.Directory.CreateDirectory(Dir);
			try
			{
				AuditFile.FileName = Dir + "Kunde.wka";
				AuditFile.AccessManager.OriginalFileName = "Kunde.wka";
				AuditFile.AccessManager.ShareGuid = "{S1}";
				foreach (string[] F in new[] { new[] { "Kunde_anne.wka", "{S1}" }, new[] { "Kunde_bo.wka", "{S1}" }, new[] { "Kunde_x.wka", "{S2}" }, new[] { "Andet.wka", "{S1}" } })
				{
					StorageTypes.TStorageMetaData Meta = new StorageTypes.TStorageMetaData();
					Meta.set_MetaData("FileVersion", App.Version.Internal.ToString());
					Meta.set_MetaData("shareguid", F[1]);
					StorageManagerUnit.TStorageManager.WriteArchive(Dir + F[0], Meta, new StorageTypes.IStorageWriter[0], new StorageTypes.TWriteSettings());
				}
				string Offered = null;
				SharedFileListFormUnit.TSharedFormResObj Res;
				using (new Driver<SharedFileListFormUnit.TSharedFileListForm>(F =>
				{
					Offered = string.Join(" ", Enumerable.Range(0, F.CheckListBox.Count).Select(I => F.CheckListBox.Items.get_Strings(I) + ":" + F.CheckListBox.get_Checked(I)).OrderBy(X => X));
					F.CheckListBox.set_Checked(F.CheckListBox.Items.IndexOf("Kunde_bo.wka"), false);
					F.DoCompleteFileSharingRadioButton.Checked = true;
					F.OkButton.PerformClick();
				}))
					Res = SharedFileListFormUnit.TSharedFileListForm.ShowDlg(SharedFileListFormUnit.TSharedFileListForm.SharedFileListFormSelf.Default, AuditFile);
				Assert.Equal("Kunde_anne.wka:True Kunde_bo.wka:True", Offered);
				Assert.True(Res.Complete);
				Assert.Equal(new[] { Dir + "Kunde_anne.wka" }, Enumerable.Range(0, Res.FileList.Count).Select(I => Res.FileList.get_Strings(I)));

				using (new Driver<SharedFileListFormUnit.TSharedFileListForm>(F =>
				{
					F.AllFiles_Button.PerformClick();
					Offered = F.Caption + ": " + string.Join(" ", Enumerable.Range(0, F.CheckListBox.Count).Select(I => F.CheckListBox.Items.get_Strings(I)).OrderBy(X => X));
					for (int I = 0; I < F.CheckListBox.Count; I++) F.CheckListBox.set_Checked(I, false);
					F.OkButton.PerformClick();
				}))
					Res = SharedFileListFormUnit.TSharedFileListForm.ShowDlg(SharedFileListFormUnit.TSharedFileListForm.SharedFileListFormSelf.Default, AuditFile);
				Assert.Equal("Delte filer: *.wka: Andet.wka Kunde_anne.wka Kunde_bo.wka", Offered);
				Assert.Null(Res);
			}
			finally
			{
				App.Cnv = Cnv;
				System.IO.Directory.Delete(Dir, true);
			}
		}

		/// <summary>The check list template editor (TGenericCheckListEditorForm.ShowDlg, which nothing in the tree opens): a new
		/// template with its questions in the order set by the move buttons, saved as Save does with the name its dialog gives,
		/// and read back as Open does; a caption "not used" is saved empty; a changed question keeps its version.</summary>
		[Fact]
		public void CheckListTemplateIsSavedWithItsQuestionsInOrder()
		{
			NewAuditFile(); // the editor runs in the audit application (the template is stamped with its version)
			string Xcl = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tjek_" + Guid.NewGuid().ToString("N") + ".xcl");
			string Read = null;
			try
			{
				using (new Driver<GenericCheckListEditorFormUnit.TGenericCheckListEditorForm>(F =>
				{
					F.NewButton.PerformClick();
					Assert.True(F.PageControl1.Enabled);
					F.ColumnsComboBox.ItemIndex = 1;
					F.DoNotUseNoteButton.PerformClick();
					F.PageControl1.ActivePage = F.ItemsTabSheet;
					F.QuestionMemo.Text = "Er lageret optalt?";
					F.InsertAfterButton.PerformClick();
					F.QuestionMemo.Text = "Er debitorerne afstemt?";
					F.VersionEdit.Text = "3";
					F.MenuCheckBox.Checked = true;
					F.InsertAfterButton.PerformClick();
					F.MoveUpBitBtn.PerformClick();
					F.MoveUpBitBtn.PerformClick(); // the first row stays first
					F.QuestionMemo.Text = "Er debitorerne afstemt pr. statusdag?";
					F.VersionEdit.Text = "4";
					F.ChangeButton.PerformClick();
					F.SaveTemplateFile(Xcl);
					F.CloseButton.PerformClick();
				}))
					GenericCheckListEditorFormUnit.TGenericCheckListEditorForm.ShowDlg();
				using (new Driver<GenericCheckListEditorFormUnit.TGenericCheckListEditorForm>(F =>
				{
					F.LoadTemplateFile(Xcl);
					F.QuestionListBox.ItemIndex = 0;
					F.QuestionListBoxClick(F.QuestionListBox);
					Read = F.ColumnsComboBox.ItemIndex + " '" + F.NoteCaptionEdit.Text + "' '" + F.ConclusionCaptionEdit.Text + "' "
						+ string.Join("|", Enumerable.Range(0, F.QuestionListBox.Count).Select(I => F.QuestionListBox.Items.get_Strings(I)))
						+ " " + F.VersionEdit.Text + " " + F.MenuCheckBox.Checked;
					F.CloseButton.PerformClick();
				}))
					GenericCheckListEditorFormUnit.TGenericCheckListEditorForm.ShowDlg();
			}
			finally { System.IO.File.Delete(Xcl); }
			Assert.Equal("1 '' 'Slutsats' Er debitorerne afstemt pr. statusdag?|Er lageret optalt? 3 True", Read);
		}
	}
}
