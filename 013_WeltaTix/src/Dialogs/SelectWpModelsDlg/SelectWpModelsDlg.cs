/*
 * Decides which stored work papers to take from a template package and records the choice in the
 * given selection list. Execute first marks the list as "all files". If the package has no models,
 * or the templates differ and no template is involved, it returns true straight away. If the
 * templates differ and a template is involved, it returns the user's answer to a yes/no question.
 * If the template types match, it shows a modal picker over the metadata's file list and, on OK
 * with only part of the list chosen, replaces "all files" with copies of the chosen entries.
 */
using WeltaTix.Dialogs.SelectWpModelsDlg;

using CYVEVIAModelManagerUnit;
using System.Windows;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
    public class SelectWpModelsDlg
    {
        public static bool Execute(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager templateDgdModelManager, bool sameTemplateType, bool template, WpMetadataUnit.TWpMetadata metadata, WpSelectionListUnit.TWpSelectionList wpSelectionList)
        {
            // Selectlist now shows all stored Wps, so we will return all files if no Wps are selected
            wpSelectionList.AllFiles = true;

            // An empty package needs no choice, so AllFiles stays true.
            if (templateDgdModelManager.ModelsCount == 0)
            {
                // No templates in package, everything is selected
                return true;
            }
            else if (sameTemplateType)
            {
                    var dgd = templateDgdModelManager.Models[0];
                    var wpTemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(dgd);
                    wpTemplateAttribute.TemplateArchiveVersion.TruncRelease();

                    var viewModel = new SelectWpModelsViewModel(templateDgdModelManager, sameTemplateType, template, metadata, wpSelectionList);

                    SelectWpModelsWindow dlg = new SelectWpModelsWindow
                    {
                        DataContext = viewModel,
                        Owner = Application.Current.MainWindow,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };


                var dlgResult = dlg.ShowDialog();
                // ShowDialog returns a nullable bool; null and false both count as cancel, and the
                // selection list is then left at AllFiles.
                var result = dlgResult.HasValue && (bool)dlgResult;
                // AllSelected must be set before Ok in View
                if (result && !viewModel.AllSelected)
                {
                    // From here the list returns only the entries added below, not every stored
                    // file.
                    wpSelectionList.AllFiles = false;
                    // WpModels was built with one item per metadata.FileList entry, in the same
                    // order, so index i in both lists refers to the same file.
                    for (var i = 0; i < viewModel.WpModels.Count; i++)
                    {
                        if (viewModel.WpModels[i].IsSelected)
                            wpSelectionList.Add(metadata.FileList[i].Duplicate());
                    }
                }
                return result;
            }
            else if (template)  // different templates
                return CYVEVIAMessagesUnit.TMEPMessages.AskMsg(869, "Du kan ikke blande maler av forskellig art. Malen vil bli erstattet. Vil du fortsette?", CYVEVIAMessagesUnit.TAskMsgBtn.FALSE2TRUE_BTN) == CYVEVIAMessagesUnit.TAskMsgResult.YES_RESULT;
            else
                return true;
        }
    }
}
