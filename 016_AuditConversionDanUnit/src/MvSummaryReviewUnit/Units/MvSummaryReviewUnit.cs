/*
 * Declares the string constants of the summary-review model: a base name, memo names, the matching
 * last-year names, conclusion names and add-to names. A static constructor calls an empty hook,
 * and reading a constant does not trigger it, because C# compiles const values into the code that
 * uses them.
 */
namespace MvSummaryReviewUnit.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl.Samples;
	using Elrevia.Vcl.Samples.Spin;
	using MvModelUnit.Units;
	using NjFormActionUnit.Units;
	using MvUtilsUnit.Units;
	using AuditReportGeneratorUnit.Units;
	using SignatureFrameUnit.Units;
	using NavigationUtilsUnit.Units;
	using ErrorRegistrationUnit.Units;
	using MvNavigationTreeUnit.Units;
	using PrintSummaryReviewUnit.Units;
	using ReTypes.Units;
	using PrintOwnReportUnit.Units;
	using BaseAppStorageUnit.Units;
	using AuditFormMdUnit.Units;
	using AuditConstUnit.Units;
	using CustMsgUnit.Units;
	using AuditStrings.Units;
	using RiskFrameUnit.Units;
	using MvCompanyDescriptionUnit.Units;
	using TopPanelFrameUnit.Units;
	using NavigationViewTypesUnit.Units;
	using CompDataUnit.Units;
	using MvSummaryReviewViewUnit.Units;
	using RePaths.Units;
	using AuditStorageUnit.Units;
	using MvAuditStepModelsUnit.Units;
	using MvWorkPaperUnit.Units;
	#region  Support Code

	public sealed class MvSummaryReviewUnit
	{
		/// <summary>
		/// Every other constant is written out in full rather than built from this base name, so
		/// changing it leaves them unchanged.
		/// </summary>
		public const string cSummaryBaseModel = "summary-review";
		public const string CSignificantMemo = "significant-memo";
		/// <summary>
		/// Each memo constant and its last-year partner differ only in suffix, for example
		/// "summation-memo" and "summation-last-year", but each is a separate literal, so renaming
		/// one does not rename the other.
		/// </summary>
		public const string CSummationMemo = "summation-memo";
		public const string CSummationLastYear = "summation-last-year";
		public const string CAffirmationMemo = "affirmation-memo";
		public const string CChangesSummaryMemo = "changes-memo";
		public const string CConclusionOfRiskMemo = "conclusionofrisk-memo";
		public const string CConclusionOfRiskMemoLastYear = "conclusionofrisk-memo-last-year";
		public const string CMinutesMemo = "minutes-memo";
		public const string CMinutesLastYear = "minutes-last-year";
		public const string CUpdateMemo = "update-memo";
		public const string CUpdateLastYear = "update-last-year";
		public const string CSummaryMemo = "summary-memo";
		public const string CSummaryLastYear = "summary-last-year";
		public const string CConclusionMemo = "conclusion-memo";
		public const string CConclusionLastYear = "conclusion-last-year";
		public const string CConclusionCaption = "conclusion-caption";
		public const string CConclusion = "conclusion";
		/// <summary>
		/// The pm, letter and modified targets repeat for summary, conclusion and conclusion2, and
		/// each value is the hyphenated form of its constant's name.
		/// </summary>
		public const string CAdd_to_pm_summary = "add-to-pm-summary";
		public const string CAdd_to_letter_summary = "add-to-letter-summary";
		public const string CAdd_to_modified_summary = "add-to-modified-summary";
		public const string CAdd_to_pm_conclusion = "add-to-pm-conclusion";
		public const string CAdd_to_letter_conclusion = "add-to-letter-conclusion";
		public const string CAdd_to_modified_conclusion = "add-to-modified-conclusion";
		public const string CAdd_to_pm_conclusion2 = "add-to-pm-conclusion2";
		public const string CAdd_to_letter_conclusion2 = "add-to-letter-conclusion2";
		public const string CAdd_to_modified_conclusion2 = "add-to-modified-conclusion2";
		public const string CMeetingNotes = "meeting-notes";
		public const string CMeetingNotesLastYear = "meeting-notes-last-year";
		/// <summary>
		/// Runs once, before the first access to a static method, so calling InitializeHook
		/// triggers it and reading a const never does.
		/// </summary>
		static MvSummaryReviewUnit()
		{
			InitializeHook();
		}
		/// <summary>
		/// The body is empty, so calling it has no effect except running the static constructor on
		/// first use.
		/// </summary>
		public static void InitializeHook()
		{
		}
	}

	#endregion  Support Code
}
