// TPrintReportGenerator's fields and the members its pieces call that are not in the tree: a page's data (its headline,
// the comments marked for the report, its risks), and the Norwegian and Swedish letter's header (the client's name and
// address, the date, the letter's title) and footer (the greeting and the auditing firm). The Danish letter has none
// (Body and PrintLetter print them only for a Norwegian or Swedish file).
namespace PrintReportGeneratorUnit
{
	public partial class TPrintReportGenerator
	{
		internal Elrevia.Vcl.TObjectList FList;
		internal AuditReportGeneratorUnit.TReportGeneratorSettings FRptSettings;

		/// <summary>One page's part of the report: its caption as headline, then each comment under its header; its risks
		/// go to the sum of risks (PrintRisks), not here.</summary>
		internal void PrintPageData(AuditReportGeneratorUnit.TReportGeneratorData Data)
		{
			if (Data.Comments.Count == 0)
				return;
			PrintHeadline(Data.Header);
			for (int i = 0; i < Data.Comments.Count; i++)
			{
				AuditReportGeneratorUnit.TReportGeneratorComment Comment = (AuditReportGeneratorUnit.TReportGeneratorComment)Data.Comments[i];
				PrintMemo(Comment.Header, Comment.Text);
			}
			NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14);
		}

		internal void PrintLetterToBoardHeader_Nor() { PrintLetterHeader("Til styret i "); }
		internal void PrintLetterToBoardHeader_Sve() { PrintLetterHeader("Till styrelsen i "); }
		internal void PrintLetterToBoardFooterNor() { PrintLetterFooter("Med vennlig hilsen"); }
		internal void PrintLetterToBoardFooterSve() { PrintLetterFooter("Med vänlig hälsning"); }

		private void PrintLetterHeader(string Salutation)
		{
			string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal);
			TextPrint(CompDataUnit.TCompData.GetFirmName(AppStorageUnit), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
			TextPrint(CompDataUnit.TCompData.GetFirmAddress_Street(AppStorageUnit), 0, Font, ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
			TextPrint(CompDataUnit.TCompData.GetFirmAddress_ZipCode(AppStorageUnit) + " " + CompDataUnit.TCompData.GetFirmAddress_Town(AppStorageUnit), 0, Font, ReportTypesUnit.TTabAlignment.taLeft);
			TextPrint(Elrevia.Vcl.Units.SysUtils.DateToStr(Elrevia.Vcl.Units.SysUtils.Date()), GlueToRightMargin(), Font, ReportTypesUnit.TTabAlignment.taRight);
			NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 40);
			TextPrint(Salutation + CompDataUnit.TCompData.GetFirmName(AppStorageUnit), 0, Font, ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14);
			PrintHeadline(FRptSettings.ReportHeader);
		}

		private void PrintLetterFooter(string Greeting)
		{
			string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal);
			NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
			TextPrint(Greeting, 0, Font, ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 40);
			TextPrint(CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.get_Info(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
			TextPrint(CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, 0, Font, ReportTypesUnit.TTabAlignment.taLeft);
			NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
		}
	}
}
