// Replacement of the Delphi-for-.NET runtime namespaces the parts import (using ...) without naming a type in them.
namespace Elrevia.Delphi.System { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Classes { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Classes.Generics { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.SysUtils { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Windows { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Types { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Data { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Boost { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Graphics { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.SysInit { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Math { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Generics { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Exceptions { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Unsafe { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Forms { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Strings { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Controls { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Consts { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.SystemUtils { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.SysConst { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.DataModule { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Common { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Vcl.Menus { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Use { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.StdCtrls { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.RegularExpressions { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Registry { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.RTLConsts { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Messages { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.LZ32 { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Interface { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Exception { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Drawing { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Dialogs { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.DBTables { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaVE { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaTree { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaTreeCtrl { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaGui { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaResources { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaObjectList { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaMessages { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaLicense { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaExpressions { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.CyveviaContainers { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi.Compress { internal static partial class NamespaceMarker { } }
namespace Elrevia.VclRtl { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.Admin.Registry { internal static partial class NamespaceMarker { } }
namespace Elrevia.Delphi { /// <summary>Delphi compiler helper routines (imported with using static; none called).</summary>
	public static partial class DelphiHelpers { }
	/// <summary>Delphi compiler helper routines (imported with using static; none called).</summary>
	public static partial class SysFunc { } }
namespace Elrevia.Delphi.System { /// <summary>System unit internals (imported with using static; none called).</summary>
	public static partial class InternalHelpers { } }
namespace Elrevia.Vcl.Sysutils { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.TypInfo { internal static partial class NamespaceMarker { } }
namespace Elrevia.Vcl.Core { internal static partial class NamespaceMarker { } }
