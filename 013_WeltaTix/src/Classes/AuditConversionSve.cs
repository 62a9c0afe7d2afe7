/*
 * Overrides the bookmark-removal step of TAuditConversionSve. RemoveBookmarks casts the storage
 * unit it receives to audit storage and goes through the word processor models in its
 * WpModelManager by index. It passes each stored RTF file name to
 * ReportCompilerManager.RemoveBookmarksParser.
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
   internal class AuditConversionSve : AuditConversionSveUnit.TAuditConversionSve
   {
      public override void RemoveBookmarks(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
      {
        // Only a TAuditStorageUnit is accepted here. Any other storage type makes this cast throw
        // InvalidCastException before any file is touched.
        AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)appStorageUnit;
        // The model count comes through a cast to TMEPModelManager, which is repeated on every
        // loop test and throws when WpModelManager is another type. With no models the method ends
        // at once.
        for (int i = 0; i < ((CYVEVIAModelManagerUnit.TMEPModelManager)auditStorage.WpModelManager).ModelsCount; i++)
        {
            WordProcessorModelUnit.TWordProcessorModel md = auditStorage.WpModelManager.get_Models(i);
            // An RTFFileName equal to the empty string means there is no file to process, so that
            // model is passed over. Models named "p.rtf", "", "q.rtf" produce parser calls for
            // "p.rtf" and "q.rtf" only, in that order.
            if (!md.RTFFileName.Equals(""))
            {
                Cyvevia.Engines.ReportCompiler.ReportCompilerManager.RemoveBookmarksParser(md.RTFFileName);
            }
        }

      }
   }
}
