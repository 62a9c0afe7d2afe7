// Replacement of the VCL namespace Buttons.Win32 that 016's forms import (using ...) without naming a type in it.
namespace Elrevia.Vcl.Buttons.Win32 { internal static partial class NamespaceMarker { } }
