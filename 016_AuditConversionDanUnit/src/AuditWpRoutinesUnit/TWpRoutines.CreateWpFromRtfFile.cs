// AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile (not in the tree): a new word processor document of the audit file
// (TAuditStorageUnit.WpModelManager) holding an RTF file the reports were sent to, in the two argument orders its
// callers use. The document gets the next free identifier, the title and the year dependency of its audit attribute;
// opening it in the word processor is the view's work, not done here.
using BaseAppStorageUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	public partial class TWpRoutines
	{
		public static TWordProcessorModel CreateWpFromRtfFile(TBaseAppStorageUnit AppStorageUnit, bool YearDep, string Title, bool Open, string RtfFileName, string SubTitle = "")
		{
			TWordProcessorModelManager Manager = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).WpModelManager;
			int Identifier = 1;
			for (int I = 0; I < Manager.ModelsCount; I++)
				if (Manager.get_Models(I).Identifier >= Identifier)
					Identifier = Manager.get_Models(I).Identifier + 1;
			TWordProcessorModel Result = Manager.InsertModel(Identifier);
			Result.Title = SubTitle == "" ? Title : Title + " - " + SubTitle;
			if (RtfFileName != "" && System.IO.File.Exists(RtfFileName))
				Result.Document.LoadFromFile(RtfFileName);
			GetWpAttribute(Result).IsConnectedToFinancialYear = YearDep;
			return Result;
		}

		public static TWordProcessorModel CreateWpFromRtfFile(TBaseAppStorageUnit AppStorageUnit, string Title, bool YearDep, string FolderCaption, bool Open, string RtfFileName)
		{
			return CreateWpFromRtfFile(AppStorageUnit, YearDep, Title, Open, RtfFileName);
		}
	}
}
