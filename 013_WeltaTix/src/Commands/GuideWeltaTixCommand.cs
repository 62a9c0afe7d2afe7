/*
 * Opens the guide PDF from a fixed web location, building the address from the application's
 * internal version.
 */
using LogNetUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class GuideWeltaTixCommand : BaseCommand
  {
    private string _filePath = "";

    public GuideWeltaTixCommand(string commandDescription, string filePath)
    {
      _filePath = filePath;
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Collapsed;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{954C7EAD-B692-4894-AE49-87A450DB24F4}", TLogLevel.Debug, TLogType.Trace, "=> GuideWeltaTixCommand");
      LogFunctionCount.Add("{7FD24912-7512-45A0-A779-04706C7B4502}");
      var basicurl_adress = "http://programleverans.nordviksoft.example/programleverans/Revision";
      var product = "Handledning Revision";
      var mvm = App.auditApp.Version.Internal.Minor.ToString();
      var mnv = App.auditApp.Version.Internal.Major.ToString();
      // The path segment is major followed by minor with no separator; major 5 and minor 2 give
      // the segment "52", followed by the fixed product name and ".pdf".
      var url = basicurl_adress + "/" + mnv + mvm + "/" + product + ".pdf";
      var c = new StartUrlCommand("");
      c.Execute(url);
      Log.Msg("{39682539-D9F7-4081-AAE7-4FB7BCCC3ADA}", TLogLevel.Debug, TLogType.Trace, "GuideWeltaTixCommand =>");
    }
  }
}
