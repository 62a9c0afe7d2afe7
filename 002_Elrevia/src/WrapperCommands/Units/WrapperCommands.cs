/*
 * Holds the table of wrapper commands and resolves a command line to its TWrapperCommand. Each
 * table entry pairs a prototype, whose first word is the command name and whose placeholders such
 * as %d or %s describe the arguments, with its enum value. FindCommand compares only the
 * lowercased first word of the input with the first word of each prototype, so arguments are
 * neither read nor checked here.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using System;
using DecodeResultTypes.Units;
using Elrevia.Vcl;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace WrapperCommands.Units
{
  /// <summary>
  /// Core functions of TruCheck wrapper
  /// </summary>
  public sealed class WrapperCommands
  {

    /// <summary>
    /// Supported commands, command prototypes
    /// </summary>
    public static readonly TCommandItem[] Commands;

    static WrapperCommands()
    {
      // Entries must stay in enum order, since FindCommand uses a TWrapperCommand's numeric value
      // as the index into Commands.
      TCommandItem[] items = new TCommandItem[13];
      items[0].CommandStr = "Quit";
      items[0].CommandVal = TWrapperCommand.wcQuitCmd;
      items[1].CommandStr = "Calibrate %f %f";
      items[1].CommandVal = TWrapperCommand.wcCalibrateCmd;
      items[2].CommandStr = "CameraSerialNumber";
      items[2].CommandVal = TWrapperCommand.wcGetCameraSerialNumberCmd;
      items[3].CommandStr = "ComponentVersion";
      items[3].CommandVal = TWrapperCommand.wcGetComponentVersionCmd;
      items[4].CommandStr = "WrapperVersion";
      items[4].CommandVal = TWrapperCommand.wcGetWrapperVersionCmd;
      items[5].CommandStr = "GetScan";
      items[5].CommandVal = TWrapperCommand.wcGetScanCmd;
      items[6].CommandStr = "DecodeResults";
      items[6].CommandVal = TWrapperCommand.wcGetDecodeResultsCmd;
      items[7].CommandStr = "SetAperture %d";
      items[7].CommandVal = TWrapperCommand.wcSetApertureCmd;
      items[8].CommandStr = "ShowForm";
      items[8].CommandVal = TWrapperCommand.wcShowFormCmd;
      items[9].CommandStr = "ShowGrid %d %d";
      items[9].CommandVal = TWrapperCommand.wcShowGridCmd;
      items[10].CommandStr = "SaveFile \"%s\" \"%s\"";
      items[10].CommandVal = TWrapperCommand.wcSaveFileCmd;
      items[11].CommandStr = "SetFlatFieldCalibration %d";
      items[11].CommandVal = TWrapperCommand.wcSetFlatFieldCalibrationCmd;
      items[12].CommandStr = "SetPixelSize %d";
      items[12].CommandVal = TWrapperCommand.wcSetPixelSizeCmd;
      Commands = items;
      dh();
    }
    /// <summary>
    /// Trims the text, cuts it at the first space (Pos gives 0 when there is none) and lowercases
    /// it; e.g. " ShowGrid 3 4" gives "showgrid" and "Quit" gives "quit".
    /// </summary>
    internal static string BaseCommand([In] string Command)
    {
      string result;
      Command = Elrevia.Vcl.Units.SysUtils.Trim(Command);
      int spacePos = Elrevia.Delphi.Units.System.Pos(" ", Command);
      if (spacePos > 0)
      result = Elrevia.Vcl.Units.SysUtils.LowerCase(Elrevia.Delphi.Units.System.Copy(Command, 1,  (spacePos-1)));
      else
      result = Elrevia.Vcl.Units.SysUtils.LowerCase(Command);
      return result;
    }

    /// <summary>
    /// Walks enum values from wcQuitCmd up to but not including wcNotFound, so wcNotFound must
    /// directly follow the last table entry; "getscan 1" returns wcGetScanCmd, and unknown or empty
    /// input returns wcNotFound.
    /// </summary>
    public static TWrapperCommand FindCommand([In] string Command)
    {
      string baseCommand = BaseCommand(Command);
      TWrapperCommand result = TWrapperCommand.wcQuitCmd;
      do
      {
        if (Elrevia.Delphi.Units.System.WStrCmp(BaseCommand(Commands[(int)result].CommandStr), baseCommand) == 0)
          return result;
        result++;
      } while (result != TWrapperCommand.wcNotFound);
      return TWrapperCommand.wcNotFound;
    }

    private static class UsedTypes
    {
      static TWrapperCommand TWrapperCommand;
      
      static TCommandItem TCommandItem;
    }

    public static void dh()
    {
    }
  }
}
