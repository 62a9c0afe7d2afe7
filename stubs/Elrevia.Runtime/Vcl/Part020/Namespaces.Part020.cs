// Replacement of the Delphi RTL units 020_IdFTP imports by their bare unit names (using SysUtils; using Types;).
namespace SysUtils { internal static partial class NamespaceMarker { } }
namespace Types { internal static partial class NamespaceMarker { } }
