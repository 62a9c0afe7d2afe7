/*
 * Brings many template, working-paper, storage and model units into scope, but defines only a
 * class whose static constructor calls the empty InitTemplateFileListFrame once, on first use of
 * the class.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using TemplateGroupCheckListBoxUnit;
using TemplateComboBoxUnit;
using AuditStrings;
using AuditWpTemplateArchiveUnit;
using AuditWpTemplateFunctionsUnit;
using TemplateGuideTypeUnit;
using VersionUnit;
using BaseAppStorageUnit;
using ReSimpleTypesUnit;
using SortedObjectListUnit;
using TemplateMetadataUnit;
using TemplateGroupUnit;
using RePaths;
using AuditWpUtilsUnit;
using CyveviaSystemTypes;
using TemplateGuideFormDanUnit;
using MvAuditStepModelsUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using WpFileUnit;
using WpSelectionListUnit;
using CountrySpecificBaseUnit;
using WpMetadataUnit;
using WpTemplateFilesUnit;
using CYVEVIAModelManagerUnit;

namespace TemplateFileListFrameUnit
{
	namespace Units
	{
		public sealed class TemplateFileListFrameUnit
		{
			static TemplateFileListFrameUnit()
			{
				InitTemplateFileListFrame();
			}

			/// <summary>
			/// The body is empty, so calling this public method again after the static constructor
			/// has already run it has no effect.
			/// </summary>
			public static void InitTemplateFileListFrame()
			{
			}
		}
	}
}
