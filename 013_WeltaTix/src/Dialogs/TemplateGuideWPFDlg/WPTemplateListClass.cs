/*
 * A read-only row pairing a template name with its path for a bindable list. The static helpers
 * build a row and append it to an ObservableCollection supplied by the caller, skipping rows whose
 * name is the empty string.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

using AuditDataReaderUnit;
using AdditionalAuditInformationUnit;
using AuditBasicUnit;


namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
   public class WPTemplateListClass : INotifyPropertyChanged
   {
      private string templateName;
      private string templatePath;


      public event PropertyChangedEventHandler PropertyChanged;
      public void NotifyChanged(string propertyName)
      {
         if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");              //Denne skal implementeres slik 
         if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));      //i alle INotify ClassPunktene
      }


      //Construktur med parametere
      public WPTemplateListClass(string templateName, string templatePath)
      {
         this.templateName = templateName;
         this.templatePath = templatePath;       
      }

      public string TemplateName
      {
         get { return templateName; }
      }
      public string TemplatePath
      {
         get { return templatePath; }
      }

      //Legger til i class klassen, og klasssen blir igjen lagt til i listen
      public static void AddToWPTemplateList(string templateName, string templatePath, ObservableCollection<WPTemplateListClass> _WPTemplateList)
      {
         // Appends unconditionally, so the same name and path can appear more than once.
         _WPTemplateList.Add(new WPTemplateListClass(templateName, templatePath));
      }
      public static ObservableCollection<WPTemplateListClass> AddToWPTemplate(string templateName, string templatePath, ObservableCollection<WPTemplateListClass> _WPTemplateList)
      {
         // A name equal to "" is skipped, while a null name is added. For example, ("", "c:\\t")
         // is ignored and ("Plan", "c:\\t") adds one row. In every case the same collection
         // instance is returned.
         if (templateName != "")
         {
            AddToWPTemplateList(templateName, templatePath, _WPTemplateList);
         }

         return _WPTemplateList;      
      }
   }
}
