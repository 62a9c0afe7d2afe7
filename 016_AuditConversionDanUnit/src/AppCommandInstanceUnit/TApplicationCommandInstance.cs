// One received application command, unit AppCommandInstanceUnit (not in the tree): the bureau file or folder, client,
// stage, period and operation it names, its status and its directive (e.g. "BAS": go to the basic data).
using Elrevia.Delphi;

namespace AppCommandInstanceUnit
{
	[TUnitName("AppCommandInstanceUnit")]
	public partial class TApplicationCommandInstance
	{
		public string FilePath = "";
		public string NewFileFolderPath = "";
		public string ClientGuid = "";
		public int StageId;
		public string OperationPeriod = "";
		public string FiscalYear = "";
		public string OperationTypeId = "";
		public int ProcessStatus;
		public string DirectiveStr = "";
	}
}
