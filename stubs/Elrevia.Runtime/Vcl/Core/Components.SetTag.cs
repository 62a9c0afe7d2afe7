// Replacement of the Delphi VCL-for-.NET Classes unit (TComponent helper), piece for 020_IdFTP: SetTag with the
// Variant value the component classes pass.
using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	public static partial class TComponentHelper
	{
		public static void SetTag(Component Self, object Value) { SetTag(Self, Convert.ToInt32(Value)); }
	}
}
