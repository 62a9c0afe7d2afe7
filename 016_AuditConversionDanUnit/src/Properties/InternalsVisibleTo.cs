// The shell (013) starts the audit application through members the translation made internal (InitParams,
// CheckForNetWorkUsers, ConnectTiger, ...), and implements its internal abstract CheckCompilationNeeded.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("013_WeltaTix")]
// The tests run the SIE export as TSieExport.Export does once its save dialog has given the file (Init, Run).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("016_AuditConversionDanUnit.Tests")]
