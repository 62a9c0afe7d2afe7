using Elrevia.Delphi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Elrevia.Vcl.Units;

/// <summary>
/// The kernel32 and user32 calls of the helper, done with what runs here (Mono has no kernel32 or
/// user32): handles are numbers for the standard streams and opened files; standard input is read
/// a line at a time, as a console delivers it, by a reader thread so that PeekNamedPipe can tell
/// whether a line is waiting; PostMessage queues the message to the window's thread.
/// </summary>
internal sealed partial class Windows
{
	internal const uint STD_INPUT_HANDLE = unchecked((uint)-10);
	internal const uint STD_OUTPUT_HANDLE = unchecked((uint)-11);
	internal const uint STD_ERROR_HANDLE = unchecked((uint)-12);
	internal const int SW_HIDE = 0;
	internal const uint PIPE_NOWAIT = 1;
	internal static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

	private static readonly Dictionary<IntPtr, Stream> Files = new Dictionary<IntPtr, Stream>
	{
		{ new IntPtr(1), Console.OpenStandardInput() },
		{ new IntPtr(2), Console.OpenStandardOutput() },
		{ new IntPtr(3), Console.OpenStandardError() }
	};
	private static readonly Dictionary<uint, IntPtr> StdHandles = new Dictionary<uint, IntPtr>
	{
		{ STD_INPUT_HANDLE, new IntPtr(1) }, { STD_OUTPUT_HANDLE, new IntPtr(2) }, { STD_ERROR_HANDLE, new IntPtr(3) }
	};
	private static readonly List<byte[]> InputLines = new List<byte[]>();
	private static Thread InputReader;
	private static bool InputEnded;

	private static Stream FileOf(IntPtr hFile)
	{
		lock (Files)
			return Files.TryGetValue(hFile, out Stream S) ? S : null;
	}

	internal static IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile)
	{
		try
		{
			Stream S = new FileStream(lpFileName, FileMode.Open, FileAccess.ReadWrite);
			lock (Files)
			{
				IntPtr H = new IntPtr(Files.Count + 1);
				Files.Add(H, S);
				return H;
			}
		}
		catch (Exception)
		{
			return INVALID_HANDLE_VALUE;
		}
	}

	/// <summary>
	/// Used after each write to standard output so replies are not held in a buffer.
	/// </summary>
	internal static LongBool FlushFileBuffers(IntPtr hFile)
	{
		Stream S = FileOf(hFile);
		if (S == null)
			return false;
		S.Flush();
		return true;
	}

	internal static uint GetCurrentProcessId() { return (uint)System.Diagnostics.Process.GetCurrentProcess().Id; }

	internal static IntPtr GetStdHandle(uint nStdHandle)
	{
		lock (Files)
			return StdHandles.TryGetValue(nStdHandle, out IntPtr H) ? H : INVALID_HANDLE_VALUE;
	}

	internal static LongBool SetStdHandle(uint nStdHandle, IntPtr hHandle)
	{
		lock (Files)
			StdHandles[nStdHandle] = hHandle;
		return true;
	}

	internal static uint GetSystemDefaultLCID() { return (uint)System.Globalization.CultureInfo.InstalledUICulture.LCID; }

	/// <summary>
	/// Supplies the locale base for number parsing; the decimal separator is then overridden.
	/// </summary>
	internal static uint GetUserDefaultLCID() { return (uint)System.Globalization.CultureInfo.CurrentCulture.LCID; }

	internal static void GetSystemTime(out _SYSTEMTIME lpSystemTime)
	{
		DateTime T = DateTime.UtcNow;
		lpSystemTime = new _SYSTEMTIME
		{
			wYear = (ushort)T.Year, wMonth = (ushort)T.Month, wDayOfWeek = (ushort)T.DayOfWeek, wDay = (ushort)T.Day,
			wHour = (ushort)T.Hour, wMinute = (ushort)T.Minute, wSecond = (ushort)T.Second, wMilliseconds = (ushort)T.Millisecond
		};
	}

	/// <summary>
	/// Standard input counts as a pipe when it is redirected; only then does a handle take the
	/// no-wait mode, read through the reader thread.
	/// </summary>
	internal static LongBool SetNamedPipeHandleState(IntPtr hNamedPipe, ref uint lpMode, IntPtr lpMaxCollectionCount, IntPtr lpCollectDataTimeout)
	{
		return hNamedPipe == GetStdHandle(STD_INPUT_HANDLE) && Console.IsInputRedirected;
	}

	/// <summary>
	/// Passing a null buffer with size 0 only asks how many bytes are waiting, without removing any
	/// from the pipe. Once the writer has closed the pipe and nothing is left, it fails, as on a
	/// broken pipe.
	/// </summary>
	internal static LongBool PeekNamedPipe(IntPtr hNamedPipe, byte[] lpBuffer, uint nBufferSize, out uint lpBytesRead, out uint lpTotalBytesAvail, out uint lpBytesLeftThisMessage)
	{
		StartInputReader(hNamedPipe);
		lpBytesRead = 0;
		lpBytesLeftThisMessage = 0;
		lock (InputLines)
		{
			lpTotalBytesAvail = InputLines.Count > 0 ? (uint)InputLines[0].Length : 0;
			return lpTotalBytesAvail > 0 || !InputEnded;
		}
	}

	/// <summary>
	/// The byte count read is returned but the caller turns the whole buffer into a string. On
	/// standard input one line (with its line end) is read per call, as from a console.
	/// </summary>
	internal static LongBool ReadFile(IntPtr hFile, byte[] Buffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead, IntPtr lpOverlapped)
	{
		lpNumberOfBytesRead = 0;
		Stream S = FileOf(hFile);
		if (S == null)
			return false;
		if (hFile != new IntPtr(1))
		{
			lpNumberOfBytesRead = (uint)S.Read(Buffer, 0, (int)nNumberOfBytesToRead);
			return true;
		}
		StartInputReader(hFile);
		lock (InputLines)
		{
			while (InputLines.Count == 0 && !InputEnded)
				Monitor.Wait(InputLines);
			if (InputLines.Count == 0)
				return true;
			byte[] Line = InputLines[0];
			int N = Math.Min(Line.Length, (int)nNumberOfBytesToRead);
			Array.Copy(Line, Buffer, N);
			InputLines.RemoveAt(0);
			if (N < Line.Length)
			{
				byte[] Rest = new byte[Line.Length - N];
				Array.Copy(Line, N, Rest, 0, Rest.Length);
				InputLines.Insert(0, Rest);
			}
			lpNumberOfBytesRead = (uint)N;
			return true;
		}
	}

	private static void StartInputReader(IntPtr hFile)
	{
		if (hFile != new IntPtr(1))
			return;
		lock (InputLines)
		{
			if (InputReader != null)
				return;
			InputReader = new Thread(ReadInputLines) { IsBackground = true, Name = "stdin" };
			InputReader.Start();
		}
	}

	private static void ReadInputLines()
	{
		Stream S = FileOf(new IntPtr(1));
		MemoryStream Line = new MemoryStream();
		int B;
		while ((B = S.ReadByte()) >= 0)
		{
			Line.WriteByte((byte)B);
			if (B == '\n')
				lock (InputLines)
				{
					InputLines.Add(Line.ToArray());
					Line.SetLength(0);
					Monitor.PulseAll(InputLines);
				}
		}
		lock (InputLines)
		{
			if (Line.Length > 0)
				InputLines.Add(Line.ToArray());
			InputEnded = true;
			Monitor.PulseAll(InputLines);
		}
	}

	/// <summary>
	/// Writes raw bytes; the caller decides the encoding and the byte count.
	/// </summary>
	internal static LongBool WriteFile(IntPtr hFile, byte[] Buffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, IntPtr lpOverlapped)
	{
		lpNumberOfBytesWritten = 0;
		Stream S = FileOf(hFile);
		if (S == null)
			return false;
		S.Write(Buffer, 0, (int)nNumberOfBytesToWrite);
		lpNumberOfBytesWritten = nNumberOfBytesToWrite;
		return true;
	}

	/// <summary>
	/// Queues the message to the thread of the window hWnd and returns at once; the window's
	/// Perform dispatches it (to its [MessageMethod] handler).
	/// </summary>
	internal static LongBool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
	{
		TCustomForm Form = Control.FromHandle(hWnd) as TCustomForm;
		if (Form == null || Form.IsDisposed)
			return false;
		Form.BeginInvoke(new MethodInvoker(() => Form.Perform((int)Msg, wParam, lParam)));
		return true;
	}

	internal static LongBool ShowWindow(IntPtr hWnd, int nCmdShow)
	{
		Control C = Control.FromHandle(hWnd);
		if (C == null)
			return false;
		C.Visible = nCmdShow != SW_HIDE;
		return true;
	}
}
