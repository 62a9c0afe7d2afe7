// The namespaces of the program's .NET libraries and type libraries that TOptions.cs imports (using ...) without
// naming a type in them (the libraries are not in the tree).
namespace AuditLogicUnit.Types { internal static partial class NamespaceMarker { } }
namespace CYVEVIA.Localization { internal static partial class NamespaceMarker { } }
namespace MAPINETLib { internal static partial class NamespaceMarker { } }
namespace Cyvevia.Security.SSO { internal static partial class NamespaceMarker { } }
namespace Cyvevia.Utils.Exchange.Net2 { internal static partial class NamespaceMarker { } }
