// AuditWpTemplateFunctionsUnit.TWpTemplateFunctions (not in the tree; its interface IWpTemplateFunctions is): the
// document template archive functions, with the members the template guide calls (TTemplateGuideDanForm:
// AddMallToCollection for page 4's archive list, LoadTemplatesFromArchive on finishing and in DefaultTemplate).
// Archives (TWpTemplateArchive) are the files "RW<user>.NNN" (RWMASTER.NNN shared; TBaseWpTemplateArchive.GetNewFileName
// names them so, NNN a number 001..255) in the templates folder and the program's own in the program folder.
using System.IO;
using AuditWpTemplateArchiveUnit;
using BaseAppStorageUnit;
using ReSimpleTypesUnit;
using SortedObjectListUnit;
using WpSelectionListUnit;

namespace AuditWpTemplateFunctionsUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateFunctionsUnit")]
	public partial class TWpTemplateFunctions
	{
		public static readonly TWpTemplateFunctions Instance = new TWpTemplateFunctions();

		/// <summary>Adds a TWpTemplateItem for each archive of the program and templates folders whose template type is
		/// in TemplateTypes. UsedNumbers (a bit per number, made when null) gets the numbers NNN of the templates
		/// folder's archives, so a new archive takes a free one. Files that are no readable archive are passed over.</summary>
		public void AddMallToCollection(TSortedObjectList SelColl, TTemplateTypes TemplateTypes, ref byte[] UsedNumbers)
		{
			if (UsedNumbers == null) UsedNumbers = new byte[32];
			string ProgramPath = CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath;
			string TemplatesPath = RePaths.Units.RePaths.GetTemplatesPath(true);
			bool SamePath = Elrevia.Vcl.Units.SysUtils.AnsiSameText(Path.GetFullPath(ProgramPath ?? "."), Path.GetFullPath(TemplatesPath ?? "."));
			AddFolder(SelColl, TemplatesPath, false, TemplateTypes, UsedNumbers);
			if (!SamePath) AddFolder(SelColl, ProgramPath, true, TemplateTypes, null);
		}

		static void AddFolder(TSortedObjectList SelColl, string Folder, bool IsSystem, TTemplateTypes TemplateTypes, byte[] UsedNumbers)
		{
			if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder)) return;
			foreach (string FileName in Directory.GetFiles(Folder, "RW*.*"))
			{
				int Number;
				string Ext = Path.GetExtension(FileName).TrimStart('.');
				if (Ext.Length != 3 || !int.TryParse(Ext, out Number) || Number > 255) continue;
				if (UsedNumbers != null) UsedNumbers[Number / 8] |= (byte)(1 << (Number % 8));
				TWpTemplateArchive Archive = new TWpTemplateArchive();
				try
				{
					try { Archive.LoadMetadata(FileName); }
					catch (System.Exception) { continue; }
					if (((int)TemplateTypes & (1 << (int)Archive.Metadata.TemplateType)) == 0) continue;
					bool Master = Path.GetFileNameWithoutExtension(FileName).ToUpperInvariant() == "RWMASTER";
					SelColl.Add(new TWpTemplateItem(Archive.Metadata.Name, FileName, Master, IsSystem, Archive.Metadata.Version, Archive.Metadata.TemplateType));
				}
				finally
				{
					Archive.Free();
				}
			}
		}

		/// <summary>Puts the archive's templates (all, or those of DocSelect) into the file's document templates.</summary>
		public void LoadTemplatesFromArchive(TBaseAppStorageUnit AppStorageUnit, string TemplateArchiveFilePath, TWpSelectionList DocSelect)
		{
			TWpTemplateArchive Archive = new TWpTemplateArchive();
			try
			{
				Archive.LoadMetadata(TemplateArchiveFilePath);
				Archive.ExtractSelectedTemplates(DocSelect, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).DgdModelManager);
			}
			finally
			{
				Archive.Free();
			}
		}
	}
}
