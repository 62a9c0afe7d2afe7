/*
 * Overrides the bookmark-removal step of TAuditConversionDan. RemoveBookmarks treats the storage
 * unit it receives as audit storage, walks the word processor models held by its WpModelManager,
 * and passes each stored RTF file name to ReportCompilerManager.RemoveBookmarksParser.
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
   internal partial class AuditConversionDan : AuditConversionDanUnit.TAuditConversionDan
   {
      /// <summary>
      /// The storage arrives as the base type, and this cast throws InvalidCastException for
      /// anything that is not a TAuditStorageUnit, so callers must pass audit storage.
      /// </summary>
      public override void RemoveBookmarks(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
      {
        AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)appStorageUnit;
        // Models are visited by index from 0 to ModelsCount - 1, so a manager holding no models
        // makes the method return without doing anything.
        for (int i = 0; i < auditStorage.WpModelManager.ModelsCount; i++)
        {
            WordProcessorModelUnit.TWordProcessorModel md = auditStorage.WpModelManager.get_Models(i);
            // A model whose RTFFileName is the empty string is skipped. Every other name goes to
            // the parser one at a time, in model order. For example, with three models named
            // "a.rtf", "" and "b.rtf", the parser runs for "a.rtf" and then "b.rtf".
            if (!md.RTFFileName.Equals(""))
            {
                Cyvevia.Engines.ReportCompiler.ReportCompilerManager.RemoveBookmarksParser(md.RTFFileName);                
            }
        }

      }
   }
}
