/*
 * Overrides the bookmark-removal step of TAuditConversionNor. RemoveBookmarks casts the storage
 * unit it receives to audit storage and walks the word processor models in its WpModelManager. It
 * hands each stored RTF file name to ReportCompilerManager.RemoveBookmarksParser.
 */
using System.Windows;

using AccountRowManagerUnit;
using AdditionalAuditInformationUnit;
using ApplicationConstantsUnit;
using AttachedFileExtenderUnit;
using SummaryUnit;
using AttachedFileCommonUnit;
using AuditBasicUnit;
using AuditBasicModelUnit;
using AuditBasicStorageUnit;
using AuditDataReaderUnit;
using AuditExchangeTransactionUnit;
using AuditModelUnit;
using AuditModuleConversionInformationUnit;
using AuditStorageUnit;
using BasicModelTypeDefinitionsUnit;
using BasicStorageModelUnit;
using BaseAppStorageUnit;
using BasicAppUtilsProviderUnit;
using DataTypesUnit;
using DocumentManagerModelUnit;
using DocumentManagerInterfaceUnit;
using DocumentManagerManagerUnit;
using DocumentManagerManagerVarInterfaceUnit;
using DocumentManagerManagerVarUnit;
using GeneralDialogProviderUnit;
using GeneralDialogProviderInterfaceUnit;
using GenRelationLedgerModelUnit;
using HelpSystemUtilityUnit;
using ISaftImportServiceUnit;
using ISieImportServiceUnit;
using MemberCaseModelUnit;
using MessageProducerUnit;
using MessageProducerInterfaceUnit;
using MemoModelUnit;
using CYVEVIADateIntervalModelUnit;
using CYVEVIADateIntervalModelInterfaceUnit;
using CYVEVIAErrorUnit;
using CYVEVIAInteractiveModelUnit;
using CYVEVIAModelManagerInterfaceUnit;
using CYVEVIAModelCreaterUnit;
using CYVEVIAModelManagerUnit;
using MibStorageUnit;
using ProgressIndicatorUnit;
using QActions;
using SummaryExcludeSelectionModelUnit;
using SummaryModelUnit;
using SummarySummaryModelUnit;
using TrialBalanceModelUnit;
using TrialBalanceModelCommonUnit;
using TransactionClassModelUnit;
using WeltaTix.Modules.Default;
using WordProcessingWPFinterfaceUnit;
using WordProcessorModelUnit;
using WordProcessorManagerInterfaceUnit;
using VIMServiceModelUnit;
using Cyvevia.OleInterface;
using Cyvevia.Storage.Utils;
using Cyvevia.Engines.ReportCompiler;

namespace WeltaTix.Classes
{
   internal class AuditConversionNor : AuditConversionNorUnit.TAuditConversionNor
   {
      public override void RemoveBookmarks(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
      {
        // Throws InvalidCastException when the storage unit is not a TAuditStorageUnit.
        AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)appStorageUnit;
        // ModelsCount is read through a cast of WpModelManager to TMEPModelManager. This cast
        // throws InvalidCastException when the manager is another type, and it is evaluated again
        // on every loop test. With zero models the loop body never runs.
        for (int i = 0; i < ((CYVEVIAModelManagerUnit.TMEPModelManager)auditStorage.WpModelManager).ModelsCount; i++)
        {
            WordProcessorModelUnit.TWordProcessorModel md = auditStorage.WpModelManager.get_Models(i);
            // Models whose RTFFileName equals the empty string are skipped. For the remaining
            // models, in index order, the name is passed to the parser, so models "x.rtf", "",
            // "y.rtf" lead to two parser calls.
            if (!md.RTFFileName.Equals(""))
            {
                Cyvevia.Engines.ReportCompiler.ReportCompilerManager.RemoveBookmarksParser(md.RTFFileName);
            }
        }

      }
   }
}
