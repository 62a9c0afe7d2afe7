/*
 * Names the XML elements and absolute paths of the documentation guide, which is stored under the
 * fundamental data of the first year, and makes a fixed set of other units initialize before this
 * one. Other code uses the short constants as element names and the cFull_ constants as paths from
 * the root. The static constructor runs on the first use of a non-constant member, such as
 * RunDocumentationInitialization, or when another unit asks for this type's initializer. It calls
 * that hook only after every listed unit has been initialized.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using MvModelUnit.Units;
using MvFundamentalDataUnit.Units;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using TopPanelFrameUnit.Units;
using NavigationUtilsUnit.Units;
using MvNavigationTreeUnit.Units;
using RePaths.Units;
using AuditFormMdUnit.Units;
using BaseAppStorageUnit.Units;
using AuditConstUnit.Units;
using CompDataUnit.Units;
using PrintDocumentationGuideUnit.Units;
using MvUtilsUnit.Units;
using CustMsgUnit.Units;
using SignatureFrameUnit.Units;
using MvWorkPaperUnit.Units;
using AuditStorageUnit.Units;
using CountrySpecificBaseUnit.Units;
using AuditStrings.Units;
using MvDocumentationGuideViewUnit.Units;

namespace MvDocumentationGuideUnit.Units
{
	/// <summary>
	/// The class holds only constants and a static constructor. The compiler copies each const
	/// value into the code that reads it, so reading one never runs the static constructor. Another
	/// assembly sees a changed value only after it is rebuilt.
	/// </summary>
	public sealed class MvDocumentationGuideUnit
	{
		/// <summary>
		/// Element name of the guide model. It is also the last step of
		/// cFull_DocumentationGuide_address, so the two must change together.
		/// </summary>
		public const string cDocumentationGuideModel = "documentation-guide";

		public const string cChecklist = "checklist";

		public const string cQuestion = "question";

		public const string cAnswer = "answer";

		public const string cAmountOfDocumentation = "amount-of-doc";

		public const string cNotation = "note";

		public const string cAssignementType = "assignement-type";

		public const string cClientenvironment = "clientenvironment";

		public const string cRegulatory = "regulatory";

		/// <summary>
		/// From here to cAmountOfDocumentation_CovidEnd are the values that can be stored in the
		/// amount-of-doc element. Change any of them in step with data that was already saved with
		/// the old text.
		/// </summary>
		public const string cAmountOfDocumentation_full = "full";

		public const string cAmountOfDocumentation_limited = "limited";

		public const string CAmountOfDocumentation_minimal = "minimal";

		public const string cAmountOfDocumentation_FullMin = "fullmin";

		public const string cAmountOfDocumentation_FullLim = "fulllim";

		public const string cAmountOfDocumentation_FullFull = "fullfull";

		public const string cAmountOfDocumentation_FullAdd = "fulladd";

		public const string cAmountOfDocumentation_FullAcc = "fullacc";

		public const string cAmountOfDocumentation_Found = "found";

		public const string cAmountOfDocumentation_Change = "change";

		public const string cAmountOfDocumentation_Budg = "budg";

		public const string cAmountOfDocumentation_Moms = "moms";

		public const string cAmountOfDocumentation_Taxcre = "taxcre";

		public const string cAmountOfDocumentation_CovidEnd = "covidend";

		public const string cDocumentationOptions = "documentation-options";

		/// <summary>
		/// Absolute path: years[1] picks the first years element under root, because positions
		/// count from 1. The path then goes to fundamentaldata and then to the guide element.
		/// </summary>
		public const string cFull_DocumentationGuide_address = "/root/years[1]/fundamentaldata/documentation-guide";

		/// <summary>
		/// Each full address is the guide address plus "/" plus one element constant. For example,
		/// cFull_DocumentationGuide_address + "/" + cChecklist gives exactly this value, so
		/// renaming an element means editing both constants.
		/// </summary>
		public const string cFull_Checklist_address = "/root/years[1]/fundamentaldata/documentation-guide/checklist";

		public const string cFull_AmountOfDocumentation_address = "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc";

		public const string cFull_AssignementType_address = "/root/years[1]/fundamentaldata/documentation-guide/assignement-type";

		public const string cFull_Clientenvironment_address = "/root/years[1]/fundamentaldata/documentation-guide/clientenvironment";

		public const string cFull_Regulatory_address = "/root/years[1]/fundamentaldata/documentation-guide/regulatory";

		static MvDocumentationGuideUnit()
		{
			// This type's own initializer is already running on this thread, so this call returns
			// without running it a second time.
			RuntimeHelpers.RunClassConstructor(typeof(MvDocumentationGuideUnit).TypeHandle);
			// Each later call runs that unit's initializer if it has not run yet, in the listed
			// order. Where units list each other in a cycle, the nested call returns at once and
			// can leave the other unit only partly initialized, so the order of this list matters.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvFundamentalDataUnit.Units.MvFundamentalDataUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TopPanelFrameUnit.Units.TopPanelFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(NavigationUtilsUnit.Units.NavigationUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditFormMdUnit.Units.AuditFormMdUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditConstUnit.Units.AuditConstUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PrintDocumentationGuideUnit.Units.PrintDocumentationGuideUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvUtilsUnit.Units.MvUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CustMsgUnit.Units.CustMsgUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SignatureFrameUnit.Units.SignatureFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CountrySpecificBaseUnit.Units.CountrySpecificBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvDocumentationGuideViewUnit.Units.MvDocumentationGuideViewUnit).TypeHandle);

			// Called last, after every unit above has been initialized, so code placed in the hook
			// can rely on them.
			RunDocumentationInitialization();
		}

		public static void RunDocumentationInitialization()
		{
		}


		/// <summary>
		/// Declares one static field for each model type that belongs with this unit. Declaring the
		/// fields creates no objects, so each field keeps its default value.
		/// </summary>
		private static class DocumentationTypeReferences
		{
			private static TDocumentationOption TDocumentationOption;
			private static TDocumentationOptionSet TDocumentationOptionSet;
			private static TMvDocumentationGuideModel TMvDocumentationGuideModel;
		}
	}
}
