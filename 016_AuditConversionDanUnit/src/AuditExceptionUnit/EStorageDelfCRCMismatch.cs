/*
 * Declares an exception type derived from the storage exception base; it adds no state and only
 * passes message and inner exception to the base constructors.
 */
namespace AuditExceptionUnit {
using System;
using Elrevia.Delphi;

#region Classes

// EStorageDelfCRCMismatch
[TUnitName("AuditExceptionUnit")]
public class EStorageDelfCRCMismatch : StorageTypes.EStorageException {
  public EStorageDelfCRCMismatch() : base() {
  }
  public EStorageDelfCRCMismatch(string message) : base(message) {
  }
  public EStorageDelfCRCMismatch(string message, Exception innerException) : base(message, innerException) {
  }
}


#endregion Classes
}
