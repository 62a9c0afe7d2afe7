// RePrintAuditStepUnit.TAuditStepReport (not in the tree): the printout of one post's audit steps, which the audit-step page
// prints or previews (TAuditStepFrame.Print): the options dialog first (SelectPrintout), then, per step the post keeps on
// its workpaper, the step's header, its description when the options take it, and the note, status sign/date and
// reference of each of its "when" records (as the workpaper printout's work programme prints them).
using AuditPrint;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using MvAuditStepModelsUnit;
using ReportTypesUnit;
using SelectAuditStepPrintoutOptionsFormUnit;

namespace RePrintAuditStepUnit
{
	[TUnitName("RePrintAuditStepUnit")]
	public partial class TAuditStepReport : TAuditPrintout
	{
		/// <summary>The class reference, the Self of the class methods.</summary>
		public partial class TargetSystem : ObjectClassRef
		{
			public static readonly TargetSystem ApplicationSystem = new TargetSystem();
			public TargetSystem() { FInstanceTypeHandle = typeof(TAuditStepReport).TypeHandle; }
		}

		internal string FPost;
		internal TAuditStepPrintoutOptions FOptions;

		public TAuditStepReport(TBaseAppStorageUnit AppStorageUnit, string Post, TAuditStepPrintoutOptions Options)
			: base(((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetDataProvider(), "Revisionshandlinger", "", AppStorageUnit)
		{
			FPost = Post;
			FOptions = Options;
		}

		public override void Body()
		{
			base.Body();
			TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(AppStorageUnit, FPost, 1);
			PrintHeadline(PostMd == null ? FPost : PostMd.Caption);
			MvModelUnit.ModelNode StepList = PostMd == null ? null : PostMd.FindStepListMd();
			if (StepList == null)
				return;
			string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal);
			string BoldFont = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold);
			for (int I = 0; I < StepList.ModelCount(); I++)
			{
				TStepMd StepMd = StepList.GetModel(I) as TStepMd;
				if (StepMd == null || !StepMd.ShowOnWorkpaper(PostMd))
					continue;
				// A step and its lines stay on one page.
				NoPgBreakBegin();
				TextPrint(StepMd.Header, 0, BoldFont, TTabAlignment.taLeft, GlueToRightMargin());
				NewRow(TRowSpacing.rsNormal);
				if (FOptions == TAuditStepPrintoutOptions.aspoNormalWLongText && !string.IsNullOrEmpty(StepMd.Text))
					LongTextPrint(StepMd.Text, 10, 0, Font);
				for (int W = 0; W < StepMd.WhenListCount(); W++)
				{
					TWhen When = StepMd[W];
					if (!When.NoteOrStatusExist())
						continue;
					string StatusDate = When.StatusDate != 0.0 ? Elrevia.Vcl.Units.SysUtils.DateToStr((double)When.StatusDate) : "";
					TextPrint("Dato: " + StatusDate, 10, Font);
					TextPrint("Sign: " + When.StatusSign, 60, Font);
					TextPrint("Reference: " + When.Referens, 110, Font);
					NewRow();
					if (!string.IsNullOrEmpty(When.Note))
						LongTextPrint(When.Note, 10, 0, Font);
				}
				NewRow(TRowSpacing.rsNormal);
				NoPgBreakEnd();
			}
		}

		/// <summary>Asks for the printout's options; false when the user cancels.</summary>
		public static bool SelectPrintout(TargetSystem Self, ref TAuditStepPrintoutOptions Options)
		{
			return TSelectAuditStepPrintoutOptions.ShowDlg(ref Options);
		}

		/// <summary>Previews (rbPreview) or prints the audit steps of Post.</summary>
		public static void Print(TargetSystem Self, TBaseAppStorageUnit AppStorageUnit, string Post, TAuditStepPrintoutOptions Options, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, int NoOfCopies)
		{
			IRendableReportData Report = new TAuditStepReport(AppStorageUnit, Post, Options);
			if (ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview)
				ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(Report);
			else
				ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(Report);
		}
	}
}
