// Units that TMessageRecordStreamHack and TRecordStreamMessageDatabase name only in their uses clauses and that are not
// in the tree: nothing of them is used, so each stands as an empty namespace. The unit Resources stands inside the two
// units' own namespaces (where their `using Resources;` looks first; the other one is in
// RecordStreamMessageDatabaseUnit/UsedUnits.cs): a top-level namespace Resources would hide
// AuditAppRes.Properties.Resources in the files that import it at file level.
namespace GlobalDefs { }
namespace GlobalFunctions { }
namespace LogInterfaceUnit { }
namespace SearchUnit { }
namespace StructuredInformationUnit { }
namespace MessageRecordStreamHackUnit.Resources { }
