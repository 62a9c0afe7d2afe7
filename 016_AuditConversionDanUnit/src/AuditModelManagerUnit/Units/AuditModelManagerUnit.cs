// The unit class of AuditModelManagerUnit: its initialisation registers the read entries of the audit file's entries.
using Elrevia.Delphi;
using StorageManagerUnit;

namespace AuditModelManagerUnit.Units
{
	[TUnitName("AuditModelManagerUnit")]
	public sealed partial class AuditModelManagerUnit
	{
		static AuditModelManagerUnit()
		{
			TStorageManager.RegisterReadEntryClass("mvaudit_formpages", typeof(TMvXmlFormArchiveReadEntry));
			TStorageManager.RegisterReadEntryClass("access", typeof(TAccessArchiveReadEntry));
			TStorageManager.RegisterReadEntryClass("clientinfo", typeof(TClientInfoArchiveReadEntry));
		}
	}
}
