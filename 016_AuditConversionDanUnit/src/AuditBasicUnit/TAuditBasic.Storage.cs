// The storage routines of TAuditBasic (unit AuditBasicUnit, not in the tree): an audit file for the log and its
// default file name. Held back with the TAuditApp cycle (the storage classes).
using System.IO;

namespace AuditBasicUnit
{
	public partial class TAuditBasic
	{
		/// <summary>The audit file for the log: its file name, company name and company id.</summary>
		public static string StorageUnitToString(AuditBasicClass Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
			if (AppStorageUnit == null) return "nil";
			return ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).FileName + ", " + CompDataUnit.TCompData.GetFirmName(AppStorageUnit) + ", " + CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit);
		}

		/// <summary>The company name (without characters a file name cannot hold) with the extension .wka.</summary>
		public static string GetDefaultWkaFileName(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			string Name = CompDataUnit.TCompData.GetFirmName(AuditStorageUnit);
			foreach (char C in Path.GetInvalidFileNameChars()) Name = Name.Replace(C.ToString(), "");
			return Name + ".wka";
		}
	}
}
