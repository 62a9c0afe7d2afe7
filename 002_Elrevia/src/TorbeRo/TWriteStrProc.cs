/*
 * Delegate type for a procedure taking one string.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace TorbeRo
{
	[TUnitNameAttribute("TorbeRo")]
	public delegate void TWriteStrProc(string S);
}
