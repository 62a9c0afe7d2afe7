/*
 * Byte enum naming wrapper commands, from quit through calibration, version and serial queries,
 * scans, decode results and display settings, with values 0 to 12 and wcNotFound as 13 after them.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace WrapperCommands
{
	[TUnitNameAttribute("WrapperCommands")]
	public enum TWrapperCommand : byte
	{
		wcQuitCmd = 0x0,
		wcCalibrateCmd = 0x1,
		wcGetCameraSerialNumberCmd = 0x2,
		wcGetComponentVersionCmd = 0x3,
		wcGetWrapperVersionCmd = 0x4,
		wcGetScanCmd = 0x5,
		wcGetDecodeResultsCmd = 0x6,
		wcSetApertureCmd = 0x7,
		wcShowFormCmd = 0x8,
		wcShowGridCmd = 0x9,
		wcSaveFileCmd = 0xa,
		wcSetFlatFieldCalibrationCmd = 0xb,
		wcSetPixelSizeCmd = 0xc,
		wcNotFound = 0xd
	}
}
