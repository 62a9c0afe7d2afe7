/*
 * After the user confirms, runs a support executable kept in the user's Downloads folder,
 * downloading it again when it is missing or more than a day old. The Downloads path comes from
 * the Windows known-folder API through a GUID table indexed by a private enum. A failed download
 * opens a fallback web page instead, and the program is started only if the file exists at the
 * end.
 */
using System;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Runtime.InteropServices;
using System.Security.Principal;
using LogNetUnit;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  class NjDirectCommand : BaseCommand
  {
    /// <summary>
    /// Each value is the index of its folder's GUID in _knownFolderGuids, so the order of members
    /// and array entries must match.
    /// </summary>
    [Flags]
    private enum KnownFolder : int
    {
      Contacts = 0,
      Desktop = 1,
      Documents = 2,
      Downloads = 3,
      Favorites = 4,
      Links = 5,
      Music = 6,
      Pictures = 7,
      SavedGames = 8,
      SavedSearches = 9,
      Videos = 10
    }

    /// <summary>
    /// Flag values handed to SHGetKnownFolderPath; only DontVerify is used in this command.
    /// </summary>
    private enum KnownFolderFlags : uint
    {
      SimpleIDList = 0x00000100,
      NotParentRelative = 0x00000200,
      DefaultPath = 0x00000400,
      Init = 0x00000800,
      NoAlias = 0x00001000,
      DontUnexpand = 0x00002000,
      DontVerify = 0x00004000,
      Create = 0x00008000,
      NoAppcontainerRedirection = 0x00010000,
      AliasOnly = 0x80000000
    }

    /// <summary>
    /// Known-folder GUIDs in the same order as the KnownFolder values.
    /// </summary>
    private static string[] _knownFolderGuids = new string[] {
            "{56784854-C6CB-462B-8169-88E350ACB882}", // Contacts
            "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}", // Desktop
            "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}", // Documents
            "{374DE290-123F-4565-9164-39C4925E467B}", // Downloads
            "{1777F761-68AD-4D8A-87BD-30B759FA33DD}", // Favorites
            "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}", // Links
            "{4BD8D571-6D19-48D3-BE97-422220080E43}", // Music
            "{33E28130-4E1E-4676-835A-98395C3BC3BB}", // Pictures
            "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}", // SavedGames
            "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}", // SavedSearches
            "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}"  // Videos
        };

    [DllImport("Shell32.dll", CallingConvention = CallingConvention.StdCall)]
    private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

    /// <summary>
    /// Returns the path of a known folder for the current user, or for the default user when
    /// defaultUser is true, and throws ExternalException carrying the HRESULT when the call fails.
    /// </summary>
    private static string GetPath(KnownFolder knownFolder, KnownFolderFlags flags, bool defaultUser)
    {
      IntPtr outPath;
      // A token of -1 asks for the default user's folder and 0 for the current user's.
      var result = SHGetKnownFolderPath(
          new Guid(_knownFolderGuids[(int)knownFolder]),
          (uint)flags,
          new IntPtr(defaultUser ? -1 : 0),
          out outPath);
      // A non-negative HRESULT counts as success, so success codes other than zero also return the
      // path.
      if (result >= 0)
      {
        return Marshal.PtrToStringUni(outPath);
      }
      else
      {
        throw new ExternalException("Unable to retrieve the known folder path. It may not be available on this system.", result);
      }
    }
    public NjDirectCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("", TLogLevel.Debug, TLogType.Trace, "=> NjDirectCommand");

      // Answering No skips everything, so nothing is deleted, downloaded or started.
      MessageBoxResult result = MessageBox.Show(Properties.Resources.TeamView_DownloadMessage, "TeamViewer", MessageBoxButton.YesNo);
      if (result == MessageBoxResult.Yes)
      {
        // DontVerify returns the Downloads path without checking that the folder exists.
        var path = GetPath(KnownFolder.Downloads, KnownFolderFlags.DontVerify, false) + "\\TeamViewerQScommon.exe";
        FileInfo fi;
        if (File.Exists(path))
        {
          //Vi kollar datum på filen och tar bort om den är gammal
          fi = new FileInfo(path);
          // A file last written 25 hours ago is deleted and fetched again, one written 23 hours
          // ago is reused; a failed delete is only logged, and the old file is then started as it
          // is.
          if (fi.LastWriteTime < DateTime.Now.AddDays(-1))
          {
            try
            {

              File.Delete(path);
            }
            catch
            {
              Log.Msg("", TLogLevel.Debug, TLogType.Trace, "Exception File.Delete");
            }
          }
        }
        // Runs when the file never existed or was just deleted.
        if (!File.Exists(path))
        {
          var sourceUrl = "https://software2.nordviksoft.example/tv/TeamViewerQScommon.exe";
          WebClient webClient = new WebClient();
          try
          {
            webClient.DownloadFile(sourceUrl, path);
          }
          catch (Exception)
          {
            // Any download failure is logged and sends the user to the fallback page from the
            // resources, with no error dialog.
            string version_adress = Properties.Resources.Www_TeamViewer;
            Log.Msg("", TLogLevel.Debug, TLogType.Trace, "Exception basicurl_adress: " + version_adress);
            ShowVersionUrl(version_adress);
          }
        }
        // Checked again so Process.Start runs only when there is a file at the path, whether kept,
        // downloaded or left after a failed delete.
        if (File.Exists(path))
        {
          Process.Start(path);
        }
      }
      Log.Msg("", TLogLevel.Debug, TLogType.Trace, "NjDirectCommand =>");
    }
  }
}
