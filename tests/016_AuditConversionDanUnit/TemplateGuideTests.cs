// The template guide (TTemplateGuideDanForm.ShowDlg, what the main window's TemplateGuideWPFExecute runs, then
// UpdateFromTemplate) on a new audit file of the Danish audit application, driven through its own controls: Cancel leaves
// the file as it was; finishing with a row manager template (*.arm) picked on the layout page applies that template
// and its chart of accounts.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditStorageUnit;
using BaseAppStorageUnit;
using TemplateGuideFormDanUnit;
using TemplateGuideTypeUnit;
using Xunit;
using static AuditConversionDanUnit.Tests.SieAuditAppTests;

namespace AuditConversionDanUnit.Tests
{
	[Collection("audit application")]
	public class TemplateGuideTests
	{
		/// <summary>The guide's state when it was told to finish (the message of a failing finish).</summary>
		static string Diag;

		/// <summary>The file's documentation guide page (page 0 of the guide works on it), made as the navigation tree makes a
		/// page when its item is opened.</summary>
		static AuditFormMdUnit.TAuditFormMd DocumentationGuide(TAuditStorageUnit AuditFile)
		{
			MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef Guide = MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance;
			if (MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(Guide, AuditFile, "/root/years[1]/") == null)
			{
				MvNavigationTreeUnit.TMvFormItemMd Item = new MvNavigationTreeUnit.TMvFormItemMd("TMvDocumentationGuideModel", "Dokumentationsguide", 0, "{5B0C7E1A-2D44-4F0B-9A61-3C8E2F7D9B10}", false, false, MvNavigationTreeUnit.TItemType.itForm, true);
				MvUtilsUnit.TMvUtil.AddModel(AuditFile, "/root", Item);
				Item.ExecuteCreateAuditFormMd();
			}
			return MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(Guide, AuditFile, "/root/years[1]/");
		}

		/// <summary>Runs the guide as the main window does while Drive works its form; false when it was not finished.</summary>
		static bool RunGuide(TAuditStorageUnit AuditFile, Action<TTemplateGuideDanForm> Drive)
		{
			TTemplateGuideRec Rec = new TTemplateGuideRec
			{
				AppStorageUnit = AuditFile, CalledFromNew = true,
				NewChartOfAccounts = "", NewChartOfAccountsFilter = "", NewAccountsManagerFilePath = "", NewAccountsManagerTemplateName = "",
				NewAccountsManagerDescription = "", NewAuditStepTemplateFilePath = "", NewWpMallName = "", NewWpFilePath = "",
				AuditStepTemplate = TAuditStepOptions.asoKeepAuditSteps,
			};
			AuditFormMdUnit.TAuditFormMd DocGuide = DocumentationGuide(AuditFile);
			bool Driven = false;
			Timer T = new Timer { Interval = 200 };
			T.Tick += (s, e) =>
			{
				TTemplateGuideDanForm F = Application.OpenForms.OfType<TTemplateGuideDanForm>().FirstOrDefault(Fm => Fm.Visible);
				if (F == null) return;
				// a guide still open a tick after Drive is closed, so a failing test does not hang
				if (Driven) { T.Stop(); F.BtnCancel.PerformClick(); return; }
				Driven = true;
				Drive(F);
			};
			T.Start();
			try
			{
				if (!TTemplateGuideDanForm.ShowDlg(TTemplateGuideDanForm.FormSelfHandle.Instance, ref Rec, DocGuide))
					return false;
			}
			finally { T.Dispose(); }
			TTemplateGuideDanForm.UpdateFromTemplate(TTemplateGuideDanForm.FormSelfHandle.Instance, Rec);
			return true;
		}

		[Fact]
		public void GuideCancelledLeavesTheFileAndFinishedAppliesThePickedRowLayout()
		{
			TAuditStorageUnit AuditFile = NewAuditFile();
			string Arm = Path.Combine(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath, "guidetest_" + Guid.NewGuid().ToString("N") + ".arm");
			File.WriteAllText(Arm, "<account-row-manager><metadata file-version=\"1\"><name>GuideTestArt</name><description>Guide test artsopdelt</description>"
				+ "<state>own</state><template-type>AccountRowManager</template-type><law-of-template>ChartOfAccounts=ART,CompanyType=*</law-of-template>"
				+ "</metadata><rows/></account-row-manager>");
			try
			{
				string Name = AuditFile.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName), Chart = AuditFile.GetMetadataValue(TReMetaData.mdChartOfAccounts);
				Assert.False(RunGuide(AuditFile, F => { F.BtnNext.PerformClick(); F.BtnCancel.PerformClick(); }));
				Assert.Equal(Name, AuditFile.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName));
				Assert.Equal(Chart, AuditFile.GetMetadataValue(TReMetaData.mdChartOfAccounts));

				Assert.True(RunGuide(AuditFile, F =>
				{
					for (int I = 0; I < 8 && F.BtnNext.ModalResult != Elrevia.Vcl.TModalResult.mrOk; I++)
					{
						F.BtnNext.PerformClick();
						if (F.NbkGuide.PageIndex == 2)
						{
							F.ChkBehallAvsn.Checked = false;
							F.LstAvsn.SelectedIndex = F.LstAvsn.Items.IndexOf("Guide test artsopdelt");
						}
					}
					Diag = "page " + F.NbkGuide.PageIndex + " lst " + F.LstAvsn.Items.Count + "/" + F.LstAvsn.ItemIndex + " next " + F.BtnNext.Enabled + " " + F.BtnNext.Caption + " msg " + F.PnlTxtMsg.Caption + " keep " + F.ChkBehallAvsn.Checked + " rtg " + F.GrpRtg.ItemIndex;
					F.BtnNext.PerformClick();
				}), Diag);
				Assert.Equal("GuideTestArt", AuditFile.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName));
				Assert.Equal("Guide test artsopdelt", AuditFile.GetMetadataValue(TReMetaData.mdAccountsManagerDescription));
				Assert.Equal("Artsopdelt", AuditFile.GetMetadataValue(TReMetaData.mdChartOfAccounts));
			}
			finally { File.Delete(Arm); }
		}
	}
}
