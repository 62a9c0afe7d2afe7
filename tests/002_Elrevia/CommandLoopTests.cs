using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ControlWrapperAppVCL.Tests
{
	/// <summary>The program as its parent process drives it: command lines on stdin, replies on stdout.</summary>
	public class CommandLoopTests
	{
		static readonly string SettingsDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Axicon/2DVerifier";

		static Process Start()
		{
			ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(CommandLoopTests).Assembly.Location), "ControlWrapperAppVCL.exe") + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			Info.EnvironmentVariables["MONO_IOMAP"] = "all";
			Process P = Process.Start(Info);
			// A program that stops answering is ended, so the reads below fail instead of hanging.
			System.Threading.Tasks.Task.Delay(60000).ContinueWith(T => { try { P.Kill(); } catch (Exception) { } });
			return P;
		}

		static string ReadUntil(Process P, string Start)
		{
			string Line;
			while ((Line = P.StandardOutput.ReadLine()) != null)
				if (Line.StartsWith(Start))
					return Line;
			throw new EndOfStreamException("no line starting with " + Start);
		}

		[Fact]
		public void ScanDecodeSaveAndQuit()
		{
			Directory.CreateDirectory(SettingsDir);
			File.WriteAllText(Path.Combine(SettingsDir, "DemoLabel.txt"), "Hello World 123");
			string Saved = Path.GetTempFileName();
			using (Process P = Start())
			{
				Assert.Equal("WrapperState=Ready!", ReadUntil(P, "WrapperState="));
				P.StandardInput.WriteLine("GetScan");
				Assert.StartsWith("WrapperState=NewImage:", ReadUntil(P, "WrapperState="));
				Assert.Equal("WrapperState=Decoded", ReadUntil(P, "WrapperState="));
				P.StandardInput.WriteLine("DecodeResults");
				Assert.Equal("[Main]", ReadUntil(P, "[Main]"));
				Assert.Equal("Code=Hello World 123", ReadUntil(P, "Code="));
				P.StandardInput.WriteLine("SaveFile \"" + Saved + "\" \"job 42\"");
				P.StandardInput.WriteLine("ShowGrid 1 300");
				Assert.Equal("Expand=1, Grid=44", ReadUntil(P, "Expand="));
				P.StandardInput.WriteLine("Quit");
				Assert.True(P.WaitForExit(20000));
			}
			string[] Lines = File.ReadAllLines(Saved);
			Assert.Contains("Code=Hello World 123", Lines);
			Assert.Equal("job 42", Lines[Lines.Length - 1]);
			File.Delete(Saved);
		}

		[Fact]
		public void CalibrateRejectsValuesOutOfOrder()
		{
			using (Process P = Start())
			{
				ReadUntil(P, "WrapperState=Ready!");
				P.StandardInput.WriteLine("Calibrate 0.6 0.2");
				Assert.StartsWith("Calibration parameters invalid: 0.60, 0.20 (Calibrate 0.6 0.2", ReadUntil(P, "Calibration"));
				// The rejection also stands in a message box, which holds the program until closed.
				P.Kill();
			}
		}
	}
}
