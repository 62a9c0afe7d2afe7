// Stand-in for Measurement Computing's MccDaq.dll (Universal Library): no board is installed, so every call
// answers with the library's "bad board" error.
namespace MccDaq
{
	public enum DigitalPortType { FirstPortA = 10, FirstPortB = 11 }
	public enum DigitalPortDirection { DigitalIn = 2, DigitalOut = 1 }
	public enum DigitalLogicState { Low = 0, High = 1 }

	public class ErrorInfo
	{
		public enum ErrorCode { NoErrors = 0, BadBoard = 1 }

		public ErrorCode Value;
		public string Message;

		public ErrorInfo(ErrorCode value, string message) { Value = value; Message = message; }
	}

	public class MccBoard
	{
		readonly int boardNum;

		public MccBoard(int boardNum) { this.boardNum = boardNum; }

		ErrorInfo NoBoard() { return new ErrorInfo(ErrorInfo.ErrorCode.BadBoard, "Invalid board number: " + boardNum); }

		public ErrorInfo DConfigPort(DigitalPortType port, DigitalPortDirection direction) { return NoBoard(); }
		public ErrorInfo DIn(DigitalPortType port, out ushort value) { value = 0; return NoBoard(); }
		public ErrorInfo DOut(DigitalPortType port, ushort value) { return NoBoard(); }
		public ErrorInfo DBitOut(DigitalPortType port, int bitNum, DigitalLogicState state) { return NoBoard(); }
	}
}
