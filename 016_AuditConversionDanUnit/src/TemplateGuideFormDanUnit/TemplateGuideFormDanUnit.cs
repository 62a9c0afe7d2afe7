/*
 * Declares bit-flag constants for the template guide and hands the template guide request to the
 * main form. ExecTemplateGuide passes the storage unit, the chart-of-account lock flag and the
 * caller type to NewMainForm.TemplateGuideWPFExecute and returns its boolean. The static
 * constructor clears StopRec before the empty init runs.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using TemplateComboBoxUnit;
using OptionsUnit;
using RePaths;
using BaseAppStorageUnit;
using ReTypes;
using AuditWpTemplateFunctionsUnit;
using AuditWpTemplateArchiveUnit;
using TemplateFileListFrameUnit;
using TemplateGuideTypeUnit;
using ReConvertAccountsUnit;
using MvEndlessControlUnit;
using TemplatesUnit;
using MvModelViewControlsUnit;
using MvDocumentationGuideUnit;
using AuditStorageUnit;
using MvViewUnit;
using TopPanelFrameUnit;
using AuditMvViewUnit;
using AuditFormMdUnit;
using SortedObjectListUnit;
using HelpSystemUnit;
using ScreenCursorStackUnit;
using MvModelUnit;
using MvUtilsUnit;
using MvAuditStepModelsUnit;
using ColorStyleUnit;
using RiskFrameUnit;
using MvCompanyDescriptionUnit;
using MvRoutineDescriptionUnit;
using MvPlanningUnit;
using NavigationViewInterface;
using TemplateManagerUnit;
using TemplateMetadataUnit;
using CompDataUnit;
using SiChartOfAccount;
using ModifyedAuditReportHandlerUnit;
using AuditStrings;
using WordProcessorModelUnit;
using ReSimpleTypesUnit;
using AuditReportDanDocumentUnit;
using AuditWpUtilsUnit;
using CyveviaSystemTypes;
using AuditAppUnit;
using CYVEVIAMessagesUnit;
using WpSelectionListUnit;
using ViewUtils;
using AuditWpRoutinesUnit;
using AuditWpTemplateAttributeUnit;
using DocumentGeneratorModelUnit;
using MvNavigationTreeUnit;
using AuditMessageDlg;
using AuditBasicUnit;
using CountrySpecificBaseUnit;
using MainFormInterface;
using AuditConversionUnit;
using CYVEVIAModelManagerUnit;
using DocumentGeneratorModelManagerUnit;
using AccountRowModelManagerUnit;
using CountryAppSpecificBaseUnit;

namespace TemplateGuideFormDanUnit
{
	namespace Units
	{
		public sealed class TemplateGuideFormDanUnit
		{
			/// <summary>
			/// 65535 sets all sixteen bits of a ushort, so this value includes every single flag
			/// declared below it, up to tcOneDoc.
			/// </summary>
			public const ushort tcAll = 65535;
			/// <summary>
			/// Each flag is a distinct power of two, so flags combine with bitwise or, for example
			/// tcPage | tcLaw gives 3, and can be tested with bitwise and.
			/// </summary>
			public const byte tcPage = 1;
			public const byte tcLaw = 2;
			public const byte tcAccountPlan = 4;
			public const byte tcKeepAvsn = 8;
			public const byte tcLstAvsn = 16;
			public const byte tcAtg = 32;
			public const byte tcAtgMall = 64;
			public const byte tcWpMall = 128;
			/// <summary>
			/// From 256 upward the values no longer fit in a byte, which is why these are declared
			/// as ushort.
			/// </summary>
			public const ushort tcAllDocs = 256;
			public const ushort tcNoDocs = 512;
			public const ushort tcOneDoc = 1024;
			/// <summary>
			/// Static and internal, so one value is shared by all code in the assembly. The static
			/// constructor resets it to false on first use of the class.
			/// </summary>
			internal static bool StopRec;
			static TemplateGuideFormDanUnit()
			{
				StopRec = false;
				InitTemplateGuideFormDan();
			}

			/// <summary>
			/// Returns exactly what TemplateGuideWPFExecute returns. NewMainForm must be assigned
			/// before this call, otherwise the member access throws a NullReferenceException.
			/// </summary>
			public static bool ExecTemplateGuide(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
												 bool aLockToNewestChartOfAccount,
												 TemplateGuideTypeUnit.TCalledFromType CalledFrom,
												 [DefaultParameterValue("")] string Version)
			{
				bool Result = false;
				Result = AuditAppUnit.Units.AuditAppUnit.NewMainForm.TemplateGuideWPFExecute(AppStorageUnit, aLockToNewestChartOfAccount, CalledFrom);
				return Result;
			}

			public static void InitTemplateGuideFormDan()
			{
			}
		}
	}
}
