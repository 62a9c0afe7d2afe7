// The models of a new audit file of the audit application, through 016's classes: the year change's audit-step part on
// a file without an audit template, the assignment page's budget when the prior year's page is made, and the modified
// audit report's conclusion flags after its text blocks are loaded, the grid of a file that a conversion adds a column to,
// a page a conversion copies the control risk to, and the switches the qualified-opinion program is started with.
using System;
using Xunit;
using static AuditConversionDanUnit.Tests.SieAuditAppTests;

namespace AuditConversionDanUnit.Tests
{
	[Collection("audit application")]
	public class AuditFileModelTests
	{
		/// <summary>A new file has no audit template (the program's standard one is not in the tree): the year change
		/// finds no programmes to clear in either year and goes on.</summary>
		[Fact]
		public void YearChangeOfAFileWithoutAuditTemplateLeavesItsAuditSteps()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			Assert.Null(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditFile, 1));
			MvAuditStepModelsUnit.TAuditStepHandler.ConvertFinancialYear(AuditFile);
			Assert.Null(MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepTemplate(AuditFile));
		}

		/// <summary>The budget typed on the assignment page stays when the page of the prior year is made.</summary>
		[Fact]
		public void TheBudgetStaysWhenThePriorYearsAssignmentPageIsMade()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			MvNavigationTreeUnit.TMvFormItemMd ThisYear = new MvNavigationTreeUnit.TMvFormItemMd("TMvAssignmentEntryModel", "TMvAssignmentEntryModel", 0, "{" + Guid.NewGuid().ToString().ToUpper() + "}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
			MvUtilsUnit.TMvUtil.AddModel(AuditFile, "/root", ThisYear);
			ThisYear.ExecuteCreateAuditFormMd();
			MvModelUnit.TGridMd Budget = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetBudgetGrid(AuditFile);
			int Rows = Budget.RowCount();
			Assert.True(Rows > 0);
			MvUtilsUnit.TMvUtil.SetGridCell(Budget, "cost-last-year", 1, 2500.0);
			MvNavigationTreeUnit.TMvFormItemMd PriorYear = new MvNavigationTreeUnit.TMvFormItemMd("TMvAssignmentEntryModel", "TMvAssignmentEntryModel", 1, "{" + Guid.NewGuid().ToString().ToUpper() + "}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
			MvUtilsUnit.TMvUtil.AddModel(AuditFile, "/root", PriorYear);
			PriorYear.ExecuteCreateAuditFormMd();
			Assert.Equal(Rows, Budget.RowCount());
			Assert.Equal(2500, ((MvModelUnit.TFloatMd)((MvModelUnit.TColMd)Budget.FindModel("cost-last-year", false)).get_Value(0)).Value);
		}

		/// <summary>The second and third conclusions of the modified audit report (the report's addresses read them) are
		/// unset after the firm's text blocks are loaded, and keep what is set; the address of the use of the modified report reads
		/// its own flag.</summary>
		[Fact]
		public void SecondAndThirdConclusionsExistOnceTheTextBlocksAreLoaded()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			// The follow-up page that holds them, made as the navigation tree makes it when its item is opened.
			MvNavigationTreeUnit.TMvFormItemMd Item = new MvNavigationTreeUnit.TMvFormItemMd("TMvFollowUpCheckListModel", "TMvFollowUpCheckListModel", 0, "{" + Guid.NewGuid().ToString().ToUpper() + "}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
			MvUtilsUnit.TMvUtil.AddModel(AuditFile, "/root", Item);
			Item.ExecuteCreateAuditFormMd();
			string SystemFile = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "modreport_" + Guid.NewGuid().ToString("N") + ".zip";
			using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream Zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(SystemFile)))
			{
				Zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("data-modauditreport.xml"));
				byte[] Xml = System.Text.Encoding.UTF8.GetBytes("<modauditreport><modauditreport-list><moditem-group><category>Forbehold</category>"
					+ "<moditem-item><adress>blok1</adress><caption>Lager</caption><text-org>Vi har ikke kunnet konstatere lagerets eksistens.</text-org></moditem-item>"
					+ "</moditem-group></modauditreport-list></modauditreport>");
				Zip.Write(Xml, 0, Xml.Length);
			}
			try
			{
				ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetWWWSystemFileName(AuditFile, SystemFile);
				ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.Establish(AuditFile);
			}
			finally { System.IO.File.Delete(SystemFile); }
			Assert.False(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetConclusionWithReservation2(AuditFile));
			Assert.False(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetOffensiveConclusion3(AuditFile));
			ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetLackOfConclusion3(AuditFile, true);
			Assert.True(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion3(AuditFile));
			Assert.False(ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.GetLackOfConclusion2(AuditFile));
			// The report's address of the use of the modified report reads its own flag.
			ModifyedAuditReportHandlerUnit.TModifyedAuditReportHandler.SetUseModifyedAuditReport(AuditFile, true);
			Assert.True(new NaAddressHandlerUnit.TNaAddr(AuditFile).ValueAsBoolean(null, null, new NaCyveviaAddressUnit.TNaCyveviaAddress("use-modifyed-auditreport")));
		}

		/// <summary>The 2018.2 conversion adds the follow-up checklist's column for edits to a grid that has rows and fills it
		/// itself: the column gets one cell per row.</summary>
		[Fact]
		public void AColumnAConversionAddsGetsOneCellPerRow()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory FollowUp = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance;
			MvNavigationTreeUnit.TMvFormItemMd Item = new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(FollowUp), FollowUp.HardCodedFormId(), 0, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
			AuditFile.GetTreeModel(true).AddModel(Item, true);
			MvModelUnit.TGridMd Grid = (MvModelUnit.TGridMd)Item.FormDataNeeded().GetModelWithAddress("followup-endless-managment");
			Grid.RemoveModel(Grid.GetModelWithAddress("col-edit"));
			Grid.AddRow();
			Grid.AddRow();
			AuditConversionDanUnit.TAuditConversionDan Cnv = new AuditConversionDanUnit.TAuditConversionDan();
			Cnv.FAppStorageUnit = AuditFile;
			Cnv.Cnv2018_1_TO_2018_2();
			Assert.Equal(2, Grid.GetModelWithAddress("col-edit").ModelCount());
		}

		/// <summary>The control risk of a source page is copied to a target page that has no control-risk memo yet: the
		/// memo is made on the target page and takes the text.</summary>
		[Fact]
		public void ControlRiskIsCopiedToAPageWithoutTheMemo()
		{
			AuditConversionDanUnit.TAuditConversionDan Cnv = new AuditConversionDanUnit.TAuditConversionDan();
			Cnv.FAppStorageUnit = NewAuditFile();
			MvModelUnit.TMd Source = MvUtilsUnit.TMvUtil.AddModel(Cnv.FAppStorageUnit, "/root", new MvModelUnit.TMd("source-page"));
			Source.AddModel(new MvModelUnit.TStrMd("control-risk", " Svag funktionsadskillelse "), true);
			MvModelUnit.TMd Target = MvUtilsUnit.TMvUtil.AddModel(Cnv.FAppStorageUnit, "/root", new MvModelUnit.TMd("target-page"));
			Cnv.CopyControlRisk(Source, Target);
			Assert.Equal("Svag funktionsadskillelse", ((MvModelUnit.TStrMd)Target.GetModelWithAddress("control-risk")).Value);
		}

		/// <summary>The 2013.1 conversion's move of the old budget page into the assignment page, on a file whose tree has
		/// no budget page: there is nothing to move and the conversion goes on.</summary>
		[Fact]
		public void BudgetMoveOfAFileWithoutBudgetPageGoesOn()
		{
			AuditConversionDanUnit.TAuditConversionDan Cnv = new AuditConversionDanUnit.TAuditConversionDan();
			Cnv.FAppStorageUnit = NewAuditFile();
			Assert.Null(MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{90094DD6-9662-4001-9204-72CE19DDF97D}", Cnv.FAppStorageUnit));
			Cnv.MoveBudgetIntoAssignment("{90094DD6-9662-4001-9204-72CE19DDF97D}", "{9956C756-CCA8-4919-BB28-84FCE9020905}");
		}

		/// <summary>The qualified-opinion program's switches: a double quote in the company name or the user text stays
		/// inside its switch (sent as \").</summary>
		[Fact]
		public void QuotesStayInsideTheQualifiedOpinionSwitches()
		{
			AuditStorageUnit.TAuditStorageUnit AuditFile = NewAuditFile();
			CompDataUnit.TCompData.SetFirmName(AuditFile, "Bager \"Bø\" ApS");
			AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext Report = AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup;
			MvModelUnit.ModelNode Form = MvUtilsUnit.TMvUtil.AddModel(AuditFile, MvUtilsUnit.TMvUtil.GetGroupModel(AuditFile, "/root/years[1]", Report.GroupString(), true), new MvModelUnit.TMd(Report.HardCodedFormId()));
			MvUtilsUnit.TMvUtil.AddModel(AuditFile, Form, new MvModelUnit.TMd("qualified-opininion")).AddModel(new MvModelUnit.TStrMd("user-input", "Se note \"3\""), true);
			QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler Handler = new QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler();
			Assert.Equal("/CONAME\"Bager \\\"Bø\\\" ApS\"", Handler.CompanyName);
			Assert.Equal("/USERINPUT\"Se note \\\"3\\\"\"", Handler.UserInput);
		}
	}
}
