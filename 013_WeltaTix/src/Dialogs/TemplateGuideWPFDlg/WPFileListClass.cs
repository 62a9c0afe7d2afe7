/*
 * One row in a list of word processor template files. Each row holds a caption, file name and
 * identifier that are fixed at construction, plus a writable checked flag. The static helpers
 * create a row and append it to an ObservableCollection passed in by the caller, and the
 * collection's own change events carry the addition to any bound view.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

using AuditDataReaderUnit;
using AdditionalAuditInformationUnit;
using AuditBasicUnit;



namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
   public class WPFileListClass : INotifyPropertyChanged
   {
      private string wpfileCaption;
      private string wpfielName;
      private string wpfileGuid;
      private bool wpffileChecked;
      

      public event PropertyChangedEventHandler PropertyChanged;
      public void NotifyChanged(string propertyName)
      {
         if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");              //Denne skal implementeres slik 
         if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));      //i alle INotify ClassPunktene
      }


      //Construktur med parametere
      public WPFileListClass(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked)
      {
         // Arguments are stored without checks, so empty or null strings pass through unchanged.
         this.wpfileCaption = wpfileCaption;
         this.wpfielName = wpfielName;
         this.wpfileGuid = wpfileGuid;
         this.wpffileChecked = wpffileChecked;
      }

      public string WPfileCaption
      {
         get { return wpfileCaption; }
      }
      public string WPfielName
      {
         get { return wpfielName; }
      }
      public string WPfileGuid
      {
         get { return wpfileGuid; }
      }
      public bool WpffileChecked
      {
         get { return wpffileChecked; }
         // The setter only stores the flag; PropertyChanged is not raised from here.
         set { wpffileChecked = value; }
      }

      //Legger til i class klassen, og klasssen blir igjen lagt til i listen
      public static void AddToWPTemplateList(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked, ObservableCollection<WPFileListClass> _WPFileList)
      {
         // No duplicate check is done, so adding the same caption twice yields two rows.
         _WPFileList.Add(new WPFileListClass(wpfileCaption, wpfielName, wpfileGuid, wpffileChecked));
      }
      public static ObservableCollection<WPFileListClass> AddToWPTemplate(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked, ObservableCollection<WPFileListClass> _WPFileList)
      {
         // Only a caption equal to "" is rejected; null is a different value and passes. Example:
         // caption "" leaves the list unchanged, caption "Letter" appends one row.
         if (wpfileCaption != "")
         {
            AddToWPTemplateList(wpfileCaption, wpfielName, wpfileGuid, wpffileChecked, _WPFileList);
         }

         // The collection passed in is returned as the same instance, already holding any new row.
         return _WPFileList;
      }
   }
}
