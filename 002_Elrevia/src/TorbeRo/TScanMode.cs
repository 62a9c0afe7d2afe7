/*
 * Internal byte enum of scan states: ready, live and scanning.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace TorbeRo
{
	internal enum TScanMode : byte
	{
		smReady = 0x0,
		smLive = 0x1,
		smScanning = 0x2
	}
}
