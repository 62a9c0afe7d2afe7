/*
 * Opens a web search of the FAQ for a given search text when a connection is present.
 */
using LogNetUnit;
using CyveviaSystemUtils;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  class SearchFAQCommand : BaseCommand
  {
    public SearchFAQCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }
    public override void Execute(object parameter)
    {
      Log.Msg("{BD4057DA-9187-4B7A-A0E8-294055600614}", TLogLevel.Debug, TLogType.Trace, "=> SearchFAQCommand");
      LogFunctionCount.Add("{468E866B-DC03-4C77-B193-1F02142FA1E3}");
      // The parameter is cast directly, so a non-string value throws InvalidCastException; null or
      // empty text does nothing.
      string searchString = (string)parameter;
      if (!string.IsNullOrEmpty(searchString))
      {
        // Without a connection the command does nothing and shows no message.
        if (WebUtility.CheckConnectionStatus())
        {
          string version_adress = Properties.Resources.Www_Search;
          // Every XXX in the resource template is replaced by the raw search text; "vat" puts vat
          // where XXX stood, without URL encoding.
          version_adress = version_adress.Replace("XXX", searchString);
          ShowVersionUrl(version_adress);
        }
      }
      Log.Msg("{D3ABD581-145C-47D1-9052-94EC704058B0}", TLogLevel.Debug, TLogType.Trace, "SearchFAQCommand =>");
    }
  }
}
