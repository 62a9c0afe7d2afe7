/*
 * Holds string keys for the checklist grid, its columns and the top panel fields: notes,
 * conclusions, summaries and their add-to flags. Its static constructor forces a long list of VCL
 * and application units to initialise, in order, before an empty initializer runs. Other units
 * that print closing-audit checklists list this one among their dependencies, so its keys and
 * set-up are available to them.
 */
namespace CheckListFrameUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class CheckListFrameUnit
	{
		/// <summary>
		/// Same value as CIdCol. Code that looks up by these keys cannot tell the two apart.
		/// </summary>
		public const string CId = "id";

		public const string CHelpText = "help-text";

		// CheckList
		public const string CCheckListGrid = "checklist";

		public const string CIdCol = "id";

		public const string CIsMenu = "menu";

		public const string CCaptionCol = "caption";

		public const string CTextCol = "description";

		/// <summary>
		/// Is "col-note", not "note", so the comment column key stays distinct from CNote below.
		/// The matching constant in MvCheckListUnit is "note".
		/// </summary>
		public const string CCommentCol = "col-note";

		public const string CAnswerCol = "answer";

		public const string CRefCol = "ref";

		//TopPanel
		public const string CNote = "note";

		public const string CNoteCaption = "note-caption";

		public const string CConclusion = "conclusion";

		/// <summary>
		/// Shares the "conclusion" prefix with CConclusion and CConclusionCaption. Code that
		/// matches keys by prefix would find all three.
		/// </summary>
		public const string CConclusion_LastYear = "conclusion-last-year";

		public const string CConclusionCaption = "conclusion-caption";

		/// <summary>
		/// The three add-to-conclusion keys differ only in their middle word. Adding a new target
		/// means adding another key of this form.
		/// </summary>
		public const string CAdd_to_pm_conclusion = "add-to-pm-conclusion";

		public const string CAdd_to_letter_conclusion = "add-to-letter-conclusion";

		public const string CAdd_to_modified_conclusion = "add-to-modified-conclusion";

		public const string CSummary = "summary";

		public const string CSummaryCaption = "summary-caption";

		public const string CAdd_to_pm_summary = "add-to-pm-summary";

		public const string CDescriptiontext_memo = "descriptiontext-memo";

		// CheckList
		public const string CCaptionTextMemo = "caption-textmemo";

		/// <summary>
		/// Each call runs that type's static constructor only if it has not run yet. Units listed
		/// again elsewhere, such as BaseAppStorageUnit or AuditStrings, cost nothing the second
		/// time.
		/// </summary>
		static CheckListFrameUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Grids).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvViewUnit.Units.MvViewUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NjFormActionUnit.Units.NjFormActionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvEndlessControlUnit.Units.MvEndlessControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvClosingAuditCheckListUnit.Units.MvClosingAuditCheckListUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ColorStyleUnit.Units.ColorStyleUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TemplatesUnit.Units.TemplatesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
			// Running AuditMessageDlg's constructor here also runs its own dependency list, which
			// partly overlaps the calls above.
			RuntimeHelpers.RunClassConstructor(typeof(AuditMessageDlg.Units.AuditMessageDlg).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			// Runs last, after every dependency listed above is initialised.
			InitializeCheckListFrameUnit();
		}
		public static void InitializeCheckListFrameUnit()
		{
		}
	}
}
