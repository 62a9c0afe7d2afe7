// The namespaces of the bureau server's client assemblies that tiCustomClientUnit.cs imports without naming
// a type in them.
namespace Cyvevia.System { internal static partial class NamespaceMarker { } }
namespace SsnAssembly { internal static partial class NamespaceMarker { } }
namespace BureauServerNetToComAPI { internal static partial class NamespaceMarker { } }
namespace ServerConnection { internal static partial class NamespaceMarker { } }
namespace StorageAssembly { internal static partial class NamespaceMarker { } }
namespace CyveviaGuiAssembly { internal static partial class NamespaceMarker { } }
namespace ReportGeneratorAssembly { internal static partial class NamespaceMarker { } }
