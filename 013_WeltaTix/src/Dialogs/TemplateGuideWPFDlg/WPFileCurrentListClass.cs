/*
 * One row in a list of word processor files for the template guide dialog. The caption, file name
 * and identifier are fixed when the row is built, while the checked and enabled flags stay
 * writable. The two static helpers create a row and append it to a caller-supplied
 * ObservableCollection, so any bound view learns of the new row through the collection's own
 * change events.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;


namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
   public class WPFileCurrentListClass : INotifyPropertyChanged
   {
      private string wpfileCaption;
      private string wpfielName;
      private string wpfileGuid;
      private bool wpffileChecked;
      private bool wpffileEnabled;

      public event PropertyChangedEventHandler PropertyChanged;
      public void NotifyChanged(string propertyName)
      {
         if (string.IsNullOrEmpty(propertyName)) throw new ArgumentNullException("propertyName");              //Denne skal implementeres slik 
         if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));      //i alle INotify ClassPunktene
      }


      //Construktur med parametere
      public WPFileCurrentListClass(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked, bool wpffileEnabled)
      {
         // Values are stored as given, and no argument is checked, so null strings are kept as
         // they are.
         this.wpfileCaption = wpfileCaption;
         this.wpfielName = wpfielName;
         this.wpfileGuid = wpfileGuid;
         this.wpffileChecked = wpffileChecked;
         this.wpffileEnabled = wpffileEnabled;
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
      /// <summary>
      /// The setter only stores the flag and does not raise PropertyChanged itself.
      /// </summary>
      public bool WpffileChecked
      {
         get { return wpffileChecked; }
         set { wpffileChecked = value; }
      }
      /// <summary>
      /// Like WpffileChecked, this setter stores the value without raising PropertyChanged.
      /// </summary>
      public bool WpffileEnabled
      {
         get { return wpffileEnabled; }
         set { wpffileEnabled = value; }
      }
      public static void AddWPToCurrentList(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked, bool wpffileEnabled, ObservableCollection<WPFileCurrentListClass> _WPFileList)
      {
         // Appends without checking for an existing row with the same caption or identifier, so
         // repeated calls give duplicate rows.
         _WPFileList.Add(new WPFileCurrentListClass(wpfileCaption, wpfielName, wpfileGuid, wpffileChecked, wpffileEnabled));
      }
      public static ObservableCollection<WPFileCurrentListClass> AddToCurrentWPList(string wpfileCaption, string wpfielName, string wpfileGuid, bool wpffileChecked, bool wpffileEnabled, ObservableCollection<WPFileCurrentListClass> _CurrentWPFileList)
      {
         // Only a caption equal to the empty string blocks the add; a null caption is not equal to
         // "" and is still added. For example, a list of two rows stays at two for caption "" and
         // grows to three for caption "Report".
         if (wpfileCaption != "")
         {
            AddWPToCurrentList(wpfileCaption, wpfielName, wpfileGuid, wpffileChecked, wpffileEnabled, _CurrentWPFileList);
         }

         // Returns the same collection instance it was given, not a copy, so callers can keep
         // using either reference.
         return _CurrentWPFileList;
      }

   }
}
