// Replacement of the VCL namespaces that 016's forms and TAuditApp import (using ...) without naming a type in them, and of
// the unit classes of VCL units they only initialise.
namespace Elrevia.Vcl.Buttons.Win32 { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.ActnList { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.StdActns { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.ImgList { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.ButtonsActnCtrls { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.Mask { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.Samples.TaskDialog { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.TRichEditConversion { internal static partial class NamespaceMarker { } }

namespace Elrevia.Vcl.Units
{
	/// <summary>The unit classes of the VCL units Printers, ImgList and CategoryButtons: 016's units run their class
	/// constructors first (nothing else of them is used).</summary>
	public static partial class Printers { }
	public static partial class ImgList { }
	public static partial class CategoryButtons { }
}
