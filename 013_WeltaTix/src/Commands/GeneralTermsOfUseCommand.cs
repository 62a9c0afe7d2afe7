/*
 * Opens the general terms document whose file name comes from the resources for the current UI
 * culture. The name contains a placeholder that is replaced by the application's internal major
 * and minor version, and the result is opened through a StartUrlCommand.
 */
using System;
using System.Globalization;
using System.Resources;
using LogNetUnit;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  public class GeneralTermsOfUseCommand : BaseCommand
  {
    /// <summary>
    /// Placeholder text in the resource file name that is replaced by the version digits.
    /// </summary>
    const string prgogamleveransX = "XXXX";

    private string _filePath = "";

    public GeneralTermsOfUseCommand(string commandDescription, string filePath)
    {
      _filePath = filePath;
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Collapsed;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{F99A7EBA-8C49-4173-B303-6963C85687FF}", TLogLevel.Debug, TLogType.Trace, "=> GeneralTermsOfUseCommand");
      LogFunctionCount.Add("{6B95CB88-0A93-4050-9041-9D0062282ECF}");

      // The two true arguments let the resource manager load the set if needed and fall back to
      // parent cultures when the current culture has no set of its own.
      ResourceSet resourceSet = Properties.Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture,  true, true);
      string filename = resourceSet.GetString("Menu_Filename_GeneralTerms");
      string mvm = App.auditApp.Version.Internal.Major.ToString();
      string mnv = App.auditApp.Version.Internal.Minor.ToString();
      // Major and minor are joined without a separator: major 7 and minor 3 give "73", so a
      // resource name with XXXX in it gets 73 in place of XXXX.
      string arsxx = mvm + mnv;
      string resultFilename = filename.Replace(prgogamleveransX, arsxx);

      var c = new StartUrlCommand("");
      c.Execute(resultFilename);
      Log.Msg("{8E3A48E6-40E4-40AB-ABF1-6EFDFAA9B871}", TLogLevel.Debug, TLogType.Trace, "GeneralTermsOfUseCommand =>");
    }
  }
}
