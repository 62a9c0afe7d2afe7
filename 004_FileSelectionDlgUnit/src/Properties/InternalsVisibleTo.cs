// 016's TReTigerConnection overrides the bureau connection's protected internal SetServerState as protected internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("016_AuditConversionDanUnit")]
