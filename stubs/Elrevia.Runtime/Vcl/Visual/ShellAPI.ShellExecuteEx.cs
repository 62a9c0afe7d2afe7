// Replacement of the Windows units ShellAPI and Windows, what 016's qualified-opinion handler calls to run its external
// program and wait for it: ShellExecuteEx (over Process.Start; with SEE_MASK_NOCLOSEPROCESS the process handle is
// returned), GetExitCodeProcess (STILL_ACTIVE while it runs), GetTempPath, Sleep and DeleteFile.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _SHELLEXECUTEINFO
	{
		public uint cbSize;
		public uint fMask;
		public IntPtr Wnd;
		public string lpVerb;
		public string lpFile;
		public string lpParameters;
		public string lpDirectory;
		public int nShow;
		public IntPtr hInstApp;
		public IntPtr hProcess;
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class ShellAPI
	{
		public const uint SEE_MASK_NOCLOSEPROCESS = 0x40;
		internal static readonly Dictionary<IntPtr, Process> FProcesses = new Dictionary<IntPtr, Process>();

		/// <summary>Starts lpFile with lpParameters in lpDirectory; false when it cannot be started.</summary>
		public static bool ShellExecuteEx(ref _SHELLEXECUTEINFO Info)
		{
			try
			{
				ProcessStartInfo Start = new ProcessStartInfo(Info.lpFile, Info.lpParameters ?? "") { UseShellExecute = true };
				if (!string.IsNullOrEmpty(Info.lpDirectory)) Start.WorkingDirectory = Info.lpDirectory;
				if (!string.IsNullOrEmpty(Info.lpVerb)) Start.Verb = Info.lpVerb;
				Process P = Process.Start(Start);
				Info.hProcess = IntPtr.Zero;
				if (P != null && (Info.fMask & SEE_MASK_NOCLOSEPROCESS) != 0)
				{
					Info.hProcess = P.Handle;
					lock (FProcesses) FProcesses[P.Handle] = P;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static partial class Windows
	{
		public const int SW_SHOWNORMAL = 1;
		public const uint STILL_ACTIVE = 259;

		/// <summary>STILL_ACTIVE while the process of the handle runs, then its exit code; false for an unknown handle.</summary>
		public static bool GetExitCodeProcess(IntPtr hProcess, out uint ExitCode)
		{
			Process P;
			ExitCode = 0;
			lock (ShellAPI.FProcesses) if (!ShellAPI.FProcesses.TryGetValue(hProcess, out P)) return false;
			ExitCode = P.HasExited ? (uint)P.ExitCode : STILL_ACTIVE;
			return true;
		}

		/// <summary>The temporary folder (with its trailing separator) into Buffer; its length.</summary>
		public static uint GetTempPath(int BufferLength, System.Text.StringBuilder Buffer)
		{
			string S = System.IO.Path.GetTempPath();
			Buffer.Clear();
			Buffer.Append(S);
			return (uint)S.Length;
		}

		public static void Sleep(int Milliseconds) { System.Threading.Thread.Sleep(Milliseconds); }

		public static bool DeleteFile(string FileName) { return SysUtils.DeleteFile(FileName); }
	}
}
