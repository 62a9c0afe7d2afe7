/*
 * Holds one static method, _ReadWpTemplates, which takes a TTemplateGuideStruct and returns
 * nothing.
 */
using AdditionalAuditInformationUnit;
using AuditBasicUnit;
using GeneralDialogProviderUnit;
using GeneralDialogProviderInterfaceUnit;
using CYVEVIAStreamingUnit.CompressedXML;
using WeltaTix.Dialogs.WeltaTixProVisioningWPFDlg;




namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
   public class WPTemplateFileFunctionsClass
   {
      public static void _ReadWpTemplates(TTemplateGuideStruct templateGuideStruct)
      {

      }
   }   
}
