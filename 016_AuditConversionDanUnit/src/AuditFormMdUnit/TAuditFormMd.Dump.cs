// TAuditFormMd.DumpModelToFile (not in the tree): a developer's dump of the audit file's Mv model as XML, written beside
// the program as the flat address file is (TAuditStorageUnit.GenerateFlatModelFile).
using System.IO;

namespace AuditFormMdUnit
{
	public partial class TAuditFormMd
	{
		/// <summary>Writes the model of the audit file (with its virtual values) to _MvXmlStructure.xml in the program
		/// folder, replacing an earlier dump; returns the file name (empty without an audit file).</summary>
		public static string DumpModelToFile(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			if (AuditStorageUnit == null)
				return "";
			string FileName = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "_MvXmlStructure.xml";
			using (FileStream Stream = new FileStream(FileName, FileMode.Create))
				AuditStorageUnit.ModelManager.SaveToStream(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual, Stream, new MvModelUnit.TWriteXmlParam { WriteVirtualData = true });
			return FileName;
		}
	}
}
