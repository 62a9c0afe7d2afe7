/*
 * Byte-sized enum of parameter categories, with explicit values from 0 to 3.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace DecodeResultTypes
{
	[TUnitNameAttribute("DecodeResultTypes")]
	public enum TParamCategory : byte
	{
		pcUEC = 0x0,
		pcReflectance = 0x1,
		pcFPD = 0x2,
		pcMisc = 0x3
	}
}
