// Stand-in of the bureau's file import (unit FileImportManagerUnit, not in the tree): it moves the audit files of a
// folder into the bureau's client register. There is no bureau server here (ConvertAuditToClient runs it only
// while the bureau is connected, which it never is): there is no register to import into and nothing is imported.
using Elrevia.Delphi;

namespace FileImportManagerUnit
{
	[TUnitName("FileImportManagerUnit")]
	public partial class TFileImportManager
	{
		/// <summary>The folder whose files are imported.</summary>
		public string FilePath = "";

		/// <summary>Imports the files of FilePath that match FileMask and none of ExcludeMasks (";"-separated) for UserName.</summary>
		public void Execute(string UserName, string FileMask, string ExcludeMasks)
		{
		}
	}
}
