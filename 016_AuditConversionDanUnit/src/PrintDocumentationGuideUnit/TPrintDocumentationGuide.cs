/*
 * Prints the body of a documentation-guide audit form: a question/answer checklist table, a note
 * memo captioned from a text file, then the form's attachment list. The public override forwards
 * to the static helper with the shared context instance. The helper looks up the checklist and
 * note models by joining their names onto the given base address, then writes them through the
 * report.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;


namespace PrintDocumentationGuideUnit
{
	[Elrevia.Delphi.TUnitName(@"PrintDocumentationGuideUnit")]
	public partial class TPrintDocumentationGuide : AuditPrint.TAuditMvPrintout
	{
		[Elrevia.Delphi.TMethod(4)]
			internal static void PrintBodyContentToReport(TPrintDocumentationGuide.PrintContext Self, System.String BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			MvModelUnit.TGridMd		QuestionAnswerCheckList = default(MvModelUnit.TGridMd);
			MvModelUnit.TColMd		QuestionMd = default(MvModelUnit.TColMd);
			MvModelUnit.TColMd		AnswerMd = default(MvModelUnit.TColMd);
			System.String		Note = default(System.String);
			Elrevia.Vcl.TStringList		Strings = new Elrevia.Vcl.TStringList();
			try
			{
				AuditPrint.Units.AuditPrint.FillStringListFromFile(Strings, @"DocumentationsGuide.txt");

				QuestionAnswerCheckList = (MvModelUnit.TGridMd) Report.ModelManager.GetModelWithAddress(System.String.Concat(BasicAddress, @"/", @"checklist"));
				QuestionMd = (MvModelUnit.TColMd)QuestionAnswerCheckList.GetModelWithAddress(@"question");
				AnswerMd = (MvModelUnit.TColMd)QuestionAnswerCheckList.GetModelWithAddress(@"answer");
				// The table is skipped when the answer column reports itself empty.
				if (!AnswerMd.IsEmptyColumn())
					Report.PrintQuestionYesNoCommentTable(QuestionMd, AnswerMd, null, QuestionAnswerCheckList.RowCount());

				Note = ((MvModelUnit.TStrMd) Report.ModelManager.GetModelWithAddress(System.String.Concat(BasicAddress, @"/", @"note"))).Value;
				// The memo needs both a caption line and a non-empty note; if either is missing,
				// nothing is printed.
				if ((Strings.Count > 0) && !System.String.IsNullOrEmpty(Note))
					Report.PrintMemo(Strings[0], Note);
			}
			finally
			{
				// Freed in finally, so the string list is released even if a lookup or cast
				// throws.
				Strings.Free();
			}

			// Runs after the try block, so attachments print only when the content above completed
			// without throwing.
			Report.PrintAttachmentList(MvFormItemMd);
		}


		public override void PrintBodyContent(System.String BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			TPrintDocumentationGuide.PrintBodyContentToReport(TPrintDocumentationGuide.PrintContext.Instance, BasicAddress, MvFormItemMd, Report);
		}


		public TPrintDocumentationGuide(System.String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, System.String FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
}
