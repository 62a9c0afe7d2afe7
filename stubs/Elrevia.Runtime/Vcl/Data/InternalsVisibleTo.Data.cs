// 003 and 006 override the Db unit's protected internal members as "protected internal" (015 writes "protected").
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("003_ElreviaVcl")]
[assembly: InternalsVisibleTo("006_ElreviaVcl")]
