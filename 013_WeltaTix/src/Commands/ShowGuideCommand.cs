/*
 * Opens the guide PDF, preferring the copy in the program folder's customer subfolder and
 * otherwise using the one in the program folder itself.
 */
using WeltaTix.Classes;
using System.IO;
using LogNetUnit;
using CyveviaSystemTypes;

namespace WeltaTix.Commands
{
   internal class ShowGuideCommand : BaseCommand
   {
      public ShowGuideCommand(string commandDescription)
      {
         this.CommandDesecription = commandDescription;
         this.Visibility = System.Windows.Visibility.Collapsed;
  
      }
      public override void Execute(object parameter)
      {
         Log.Msg("{32778CF8-8996-44AF-B539-22E85E9975A8}", TLogLevel.Debug, TLogType.Trace, "=> ShowGuideCommand");
         LogFunctionCount.Add("{A87AF6C8-D771-4EA3-BD30-58C0967B63E8}");

      
         var filePath = Properties.Resources.Menu_Filename_Guide;
         // The paths are built by plain concatenation, so ProgramPath must end in a separator;
         // with "C:\App\" and "guide.pdf" the first candidate is "C:\App\customer\guide.pdf".
         if (File.Exists(TMEPGlobal.GetInstance().ProgramPath + "customer\\" + filePath))
            BaseCommand.StartPdfReader(TMEPGlobal.GetInstance().ProgramPath + "customer\\" + filePath);
         else
         {
            // Used without checking that it exists; what happens with a missing file is left to
            // StartPdfReader.
            BaseCommand.StartPdfReader(TMEPGlobal.GetInstance().ProgramPath + filePath);
         }

        

         Log.Msg("{61371E70-017C-43BA-AD25-33A945FA2930}", TLogLevel.Debug, TLogType.Trace, "ShowGuideCommand =>");
      }
   }
}
