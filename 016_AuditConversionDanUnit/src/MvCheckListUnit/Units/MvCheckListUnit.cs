/*
 * Defines string keys for checklist models, the checklist grid columns and the top panel fields,
 * plus a full path to the checklist models. The static constructor initialises model, XML,
 * navigation, frame and dialog units before an empty initializer runs. The key values overlap with
 * CheckListFrameUnit but are not all the same.
 */
namespace MvCheckListUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class MvCheckListUnit
	{
		public const string cCheckListModels = "check-lists";

		/// <summary>
		/// A full path whose last step equals cCheckListModels. Read as XPath, [1] selects the
		/// first years element under root.
		/// </summary>
		public const string cFullCheckListModels = "/root/years[1]/check-lists";

		/// <summary>
		/// Same value as CIdCol, so the two are interchangeable wherever keys are compared.
		/// </summary>
		public const string CId = "id";

		public const string CUsedXclId = "usedxclid";

		public const string CHelpText = "help-text";

		// CheckList
		public const string CCheckListGrid = "checklist";

		public const string CIdCol = "id";

		public const string CIsMenu = "menu";

		public const string CCaptionCol = "caption";

		public const string CTextCol = "description";

		/// <summary>
		/// Is "note", equal to CNote, unlike CheckListFrameUnit where this column key is
		/// "col-note". A lookup by either constant here reaches the same entry.
		/// </summary>
		public const string CCommentCol = "note";

		public const string CAnswerCol = "answer";

		public const string CRefCol = "ref";

		//TopPanel
		public const string CNote = "note";

		public const string CNoteCaption = "note-caption";

		public const string CConclusion = "conclusion";

		/// <summary>
		/// This unit has no last-year conclusion key, and only the pm add-to flags.
		/// CheckListFrameUnit defines more.
		/// </summary>
		public const string CConclusionCaption = "conclusion-caption";

		public const string CAdd_to_pm_conclusion = "add-to-pm-conclusion";

		public const string CSummary = "summary";

		public const string CSummaryCaption = "summary-caption";

		public const string CAdd_to_pm_summary = "add-to-pm-summary";

		// CheckList
		public const string CCaptionTextMemo = "caption-textmemo";

		/// <summary>
		/// Dependencies are initialised in the order listed. Units already initialised through
		/// another unit are skipped by the runtime.
		/// </summary>
		static MvCheckListUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NjFormActionUnit.Units.NjFormActionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RiskFrameUnit.Units.RiskFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TemplatesUnit.Units.TemplatesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditBasicUnit.Units.AuditBasicUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
			// AuditMessageDlg is initialised last, after AuditStrings, which its own constructor
			// also requires.
			RuntimeHelpers.RunClassConstructor(typeof(AuditMessageDlg.Units.AuditMessageDlg).TypeHandle);
			InitializeMvCheckListUnit();
		}
		public static void InitializeMvCheckListUnit()
		{
		}
	}
}
