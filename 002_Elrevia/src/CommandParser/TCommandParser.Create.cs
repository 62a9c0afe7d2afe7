using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.InteropServices;

namespace CommandParser;

public partial class TCommandParser
{
	internal const uint GENERIC_READ = 0x80000000;
	internal const uint GENERIC_WRITE = 0x40000000;
	internal const uint OPEN_EXISTING = 3;

	/// <summary>
	/// Given a name (the program's first argument), the pipe or file of that name replaces standard
	/// input and output; a name that cannot be opened leaves them as they are. Standard input is
	/// then put in no-wait mode, which succeeds only on a pipe, so StdInIsPipe tells ReadStdIn
	/// whether to peek before reading. The wrapper's state lines (scan events) are written through
	/// this parser.
	/// </summary>
	public TCommandParser([In] string APipeName, TorbeRo.TWebscanWrapper AWebscanWrapper)
	{
		RalmevioWrapper = AWebscanWrapper;
		RalmevioWrapper.WriteStateStr = WriteStateStr;
		if (!string.IsNullOrEmpty(APipeName))
		{
			IntPtr H = Windows.CreateFile(APipeName, GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
			if (H != Windows.INVALID_HANDLE_VALUE)
			{
				Windows.SetStdHandle(Windows.STD_INPUT_HANDLE, H);
				Windows.SetStdHandle(Windows.STD_OUTPUT_HANDLE, H);
			}
		}
		HStdIn = Windows.GetStdHandle(Windows.STD_INPUT_HANDLE);
		HStdOut = Windows.GetStdHandle(Windows.STD_OUTPUT_HANDLE);
		HStdErr = Windows.GetStdHandle(Windows.STD_ERROR_HANDLE);
		uint Mode = Windows.PIPE_NOWAIT;
		StdInIsPipe = !(Windows.SetNamedPipeHandleState(HStdIn, ref Mode, IntPtr.Zero, IntPtr.Zero) == (LongBool)0);
	}

	/// <summary>The class reference of TCommandParser.</summary>
	public class MetaClass : ObjectClassRef
	{
	}
}
