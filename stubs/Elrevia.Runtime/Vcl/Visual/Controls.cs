// Replacement of the VCL unit Controls: the shift state of WinForms keys (TShiftState is in Vcl/Core/Types.cs).
using System;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public static partial class TShiftStateHelper
	{
		public static TShiftState FromKeys(Keys Modifiers)
		{
			TShiftState s = 0;
			if ((Modifiers & Keys.Shift) != 0) s |= TShiftState.ssShift;
			if ((Modifiers & Keys.Alt) != 0) s |= TShiftState.ssAlt;
			if ((Modifiers & Keys.Control) != 0) s |= TShiftState.ssCtrl;
			return s;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Controls { }
}
