// The namespaces of the .NET assemblies that TMvEvalOfMaterialityAndRiskPlanningModel.cs imports without naming a type in them.
namespace MvControls1_0_R_Assembly.KeyBoardScrollUnit { internal static partial class NamespaceMarker { } }
namespace MvControls1_0_R_Assembly.NewMaskEditUnit { internal static partial class NamespaceMarker { } }
namespace CyveviaGuiUtils { internal static partial class NamespaceMarker { } }
namespace CyveviaGuiAssembly.RoundDoubleUnit { internal static partial class NamespaceMarker { } }
namespace Cyvevia.Gui.ValidationMessageBoxUnit { internal static partial class NamespaceMarker { } }
namespace Cyvevia.Localization { internal static partial class NamespaceMarker { } }
namespace AuditDelphiAssembly.AppRes { internal static partial class NamespaceMarker { } }
namespace CyveviaSystemUtils.CyveviaSystemUtils { internal static partial class NamespaceMarker { } }
namespace MepgrafDelphiAssembly { internal static partial class NamespaceMarker { } }
namespace AppRes.Properties { internal static partial class NamespaceMarker { } }
