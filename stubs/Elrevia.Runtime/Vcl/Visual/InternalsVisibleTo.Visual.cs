// 016's frames and forms override the VCL's protected internal ChangeScale, some as protected internal: that needs the
// runtime's internals visible to 016, as the VCL assembly's were to the Delphi-for-.NET code.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("016_AuditConversionDanUnit")]
