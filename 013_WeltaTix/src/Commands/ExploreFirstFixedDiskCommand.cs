/*
 * Opens the first fixed disk in the file explorer and supplies a menu caption naming that disk.
 * The disk is looked up once when the command is built and reused by both Execute and Caption.
 */
using ExecuteExternalUnit;
using LogNetUnit;
using CyveviaSystemUtils;
using WeltaTix.Classes;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  internal class ExploreFirstFixedDiskCommand : BaseCommand
  {
    private string fixedDisk;

    public ExploreFirstFixedDiskCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      // Resolved only here, so a later change in the disks present is not picked up until a new
      // command is created.
      this.fixedDisk = TFileUtils.FirstFixedDisk();
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{52203EEC-2A57-408E-B372-457686917244}", TLogLevel.Debug, TLogType.Trace, "=> ExploreFirstFixedDiskCommand");
      LogFunctionCount.Add("{346161D0-EF19-479D-84E4-9E0A8B828700}");
      string dir = fixedDisk;
      TExecuteExternal.ExploreFolder(dir, false, false);
      Log.Msg("{FDF42BFB-7B15-4C00-95F0-3E6A6587A9D9}", TLogLevel.Debug, TLogType.Trace, "ExploreFirstFixedDiskCommand =>");
    }
    public string Caption
    {
      get
      {
        var _Caption = Properties.Resources.Menu_Show_The_Folder_X;
        // Replaces the placeholder ?:\ in the resource text with the disk plus a backslash; if the
        // disk string were "D:", "?:\" would become "D:\".
        return _Caption.Replace(@"?:\", this.fixedDisk + @"\");
      }
    }
  }
}
