// Replacement of the VCL namespaces that 016's units import (using ...) without naming a type in them: the unit
// Classes and the sample unit DBCtrlGrid.
namespace Elrevia.Vcl.Classes { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.Samples.DBCtrlGrid { internal static partial class NamespaceMarker { } }

namespace Elrevia.Vcl.Units
{
	/// <summary>The unit class of the VCL unit Buttons: 016's units run its class constructor first (nothing else of it is
	/// used).</summary>
	public static partial class Buttons { }
}
