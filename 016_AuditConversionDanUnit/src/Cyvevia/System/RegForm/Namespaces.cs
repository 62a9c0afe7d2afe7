// The namespaces of the program's registration-form library that TAuditApp.ClientsAndCommands.cs imports (using ...) without naming a
// type in them (the library is not in the tree).
namespace Cyvevia.System.RegForm { internal static partial class NamespaceMarker { } }
namespace Cyvevia.System.RegForm.Controls { internal static partial class NamespaceMarker { } }
