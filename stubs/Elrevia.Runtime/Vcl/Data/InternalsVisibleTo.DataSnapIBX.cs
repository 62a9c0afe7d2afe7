// The parts 005 and 018 override the runtime's `protected internal` members (TDataSet, TComponent...) under
// that same access, which C# allows across assemblies only when the runtime's internals are visible to them.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("018_ElreviaVcl")]
[assembly: InternalsVisibleTo("005_ElreviaVcl")]
