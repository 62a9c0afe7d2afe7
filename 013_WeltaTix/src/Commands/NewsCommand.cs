/*
 * Opens the news page whose address is a resource format string filled with a shortened form of
 * the visual version string.
 */
using System;
using LogNetUnit;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  class NewsCommand : BaseCommand
  {
    public NewsCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("", TLogLevel.Debug, TLogType.Trace, "=> NewsCommand");
      var basicurl_adress = Properties.Resources.Www_News;
      var zkuerzel = App.auditApp.Version.Visual.ToString();
      var test = new System.Text.StringBuilder(zkuerzel);
      // Drops the fifth character of the version string, so "abcdef" becomes "abcdf"; a string
      // shorter than five characters would make Remove throw.
      test.Remove(4, 1);
      zkuerzel = test.ToString();
      // The shortened version is put in place of {0} in the resource format string.
      var url = String.Format(basicurl_adress, zkuerzel);
      var c = new StartUrlCommand("");
      c.Execute(url);
      Log.Msg(url, TLogLevel.Debug, TLogType.Trace, "NewsCommand =>");
    }
  }
}
