// The namespace of the VCL sample unit Spin (Elrevia.Vcl.Samples.Spin) that callers import; its classes are in NJSpin.cs.
namespace Elrevia.Vcl.Samples.Spin { internal static partial class NamespaceMarker { } }
