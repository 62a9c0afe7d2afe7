// The storage error for an audit file opened with a wrong password (unit AuditExceptionUnit; not in the tree, TAuditApp
// and TFileListForm catch it).
namespace AuditExceptionUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
    public class EStorageWrongPassword : StorageTypes.EStorageException
    {
        public EStorageWrongPassword() : base() { }
        public EStorageWrongPassword(string message) : base(message) { }
        public EStorageWrongPassword(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
