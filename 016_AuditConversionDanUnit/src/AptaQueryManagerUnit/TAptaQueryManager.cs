// The APTA query manager of unit AptaQueryManagerUnit (not in the tree): the storage unit's manager of the APTA test
// questions, read from the program's question file (AptaTestQuestions.xml).
using Elrevia.Delphi;
using CYVEVIAModelManagerUnit;

namespace AptaQueryManagerUnit
{
	[TUnitName("AptaQueryManagerUnit")]
	public partial class TAptaQueryManager : TMEPModelManager
	{
		readonly AptaTestTypesUnit.TAptaTestQueries FTestQuestions = new AptaTestTypesUnit.TAptaTestQueries();

		/// <summary>Reads the test questions from FileName into the list; without the file the manager keeps the questions it has.</summary>
		public void LoadTestQuestionsFromFile(string FileName)
		{
			if (!System.IO.File.Exists(FileName))
				return;
			FTestQuestions.LoadFromFile(FileName);
		}

		public partial class AptaQueryManagerClass : MEPModelManagerClassRef
		{
			public static readonly AptaQueryManagerClass Instance = new AptaQueryManagerClass { FInstanceTypeHandle = typeof(TAptaQueryManager).TypeHandle };
		}
	}
}
