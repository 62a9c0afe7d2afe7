// The types of the bureau's file import (unit FileImportTypesUnit, not in the tree): the result of a file's check, the
// state of a log message, and the item of one imported file with its import log (what TransferToKlientDataModule uses).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace FileImportTypesUnit
{
	public enum TFileImportStatus { fisOk, fisError }

	public enum TMsgState { msInfo, msWarning, msError }

	[TUnitName("FileImportTypesUnit")]
	public partial class TImportFileInfoItem
	{
		public string FileName = "";
		public string FileDescription = "";
		public string PeriodDescription = "";
		/// <summary>The import log of the file: its messages with their states, in order.</summary>
		public readonly List<KeyValuePair<TMsgState, string>> ImportInfoLog = new List<KeyValuePair<TMsgState, string>>();

		public TImportFileInfoItem(string AFileName) { FileName = AFileName; }

		public void WriteToImportInfoLog(string Msg, TMsgState State)
		{
			ImportInfoLog.Add(new KeyValuePair<TMsgState, string>(State, Msg));
		}

		/// <summary>An error with the message of the exception that caused it.</summary>
		public void WriteExceptionErrorToImportInfoLog(string Msg, string ExceptionMsg)
		{
			WriteToImportInfoLog(Msg, TMsgState.msError);
			WriteToImportInfoLog(ExceptionMsg, TMsgState.msError);
		}
	}
}
