/*
 * Reads command lines, dispatches them to a scanner wrapper object and writes the replies to
 * standard output. Parse maps a line to a command with FindCommand, pulls its arguments out with
 * the Get helpers, calls the matching RalmevioWrapper method, and returns true only for the quit
 * command. Every reply goes through WriteStdOut, which adds CR LF and flushes. WriteDataStr
 * escapes data that starts like a state line or the prompt, so a reader can tell the three apart.
 * The handle fields and StdInIsPipe must be set before any reading or writing.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace CommandParser;

[TUnitName("CommandParser")]
public partial class TCommandParser
{
	/// <summary>
	/// Win32 standard handles; ReadStdIn reads HStdIn and WriteStdOut writes HStdOut.
	/// </summary>
	internal IntPtr HStdIn;
	internal IntPtr HStdOut;
	internal IntPtr HStdErr;
	/// <summary>
	/// Receives every device call Parse makes, so it must be assigned before Parse handles such a
	/// command.
	/// </summary>
	internal TorbeRo.TWebscanWrapper RalmevioWrapper;
	/// <summary>
	/// When true, ReadStdIn first checks how many bytes the pipe holds, so it returns an empty
	/// string instead of blocking.
	/// </summary>
	internal bool StdInIsPipe;
	internal int GetOneInteger([In] string Line)
	{
		// For "SetAperture 5" the space is at position 12, the copy starts at 13 and gives "5", so
		// the result is 5; text that does not parse gives -1.
		int num = DelphiSystem.Pos(" ", Line);
		return SysUtils.StrToIntDef(SysUtils.Trim(DelphiSystem.Copy(Line, num + 1, (Line?.Length ?? 0) - num + 1)), -1);
	}
	internal void GetTwoReals([In] string Line, out double X, out double Y)
	{
		int num = DelphiSystem.Pos(" ", Line);
		// The copy starts at the first space itself and Trim drops it, so "Calibrate 0.2 0.8"
		// becomes "0.2 0.8", which is then split at its own space.
		string text = SysUtils.Trim(DelphiSystem.Copy(Line, num, (Line?.Length ?? 0) - num + 1));
		num = DelphiSystem.Pos(" ", text);
		string value = DelphiSystem.Copy(text, 1, num - 1);
		string value2 = DelphiSystem.Copy(text, num + 1, (text?.Length ?? 0) - num + 1);
		TFormatSettings dr = default(TFormatSettings);
		dr.__Initialize__();
		SysUtils.GetLocaleFormatSettings((int)Windows.GetUserDefaultLCID(), ref dr);
		// Keeps the user's locale settings but forces '.' as the decimal mark, so "0.2" parses the
		// same on every locale.
		dr.DecimalSeparator = ".";
		try
		{
			X = SysUtils.StrToFloat(value, dr);
			Y = SysUtils.StrToFloat(value2, dr);
		}
		catch (System.Exception ex)
		{
			DelphiSystem.CurrentException = ex;
			Dialogs.ShowMessageFmt("StrToFloat failed: %s (%s)", new object[2]
			{
				ex.ToString(),
				text
			});
			// After a parse failure both values are 0, and that fails the range check in the
			// calibrate case.
			X = 0.0;
			Y = 0.0;
			DelphiSystem.CurrentException = null;
		}
	}
	internal void GetBooleanAndByte([In] string Line, out bool A, out byte B)
	{
		int num = DelphiSystem.Pos(" ", Line);
		string text = SysUtils.Trim(DelphiSystem.Copy(Line, num, (Line?.Length ?? 0) - num + 1));
		num = DelphiSystem.Pos(" ", text);
		// Parts that do not parse become 0, which gives false and 0.
		int num2 = SysUtils.StrToIntDef(DelphiSystem.Copy(text, 1, num - 1), 0);
		int num3 = SysUtils.StrToIntDef(DelphiSystem.Copy(text, num + 1, (text?.Length ?? 0) - num + 1), 0);
		A = num2 != 0;
		// The cast keeps only the low byte, so 300 becomes 44.
		B = (byte)num3;
	}
	internal void WriteStdOut(string S)
	{
		// The line ends in CR LF and is flushed at once, so the reader sees each reply as soon as
		// it is written.
		S = S + "\r" + "\n";
		Windows.WriteFile(HStdOut, DelphiSystem.BytesOf(S), (uint)S.Length, out var _, IntPtr.Zero);
		Windows.FlushFileBuffers(HStdOut);
	}
	public string ReadStdIn()
	{
		string result = "";
		byte[] lpBuffer = new byte[4097];
		uint lpTotalBytesAvail = default(uint);
		// A non-pipe input is read directly and may block. A pipe is read only when PeekNamedPipe
		// succeeds and reports waiting bytes. Each call reads at most 4096 bytes.
		if (!StdInIsPipe || (!(Windows.PeekNamedPipe(HStdIn, null, 0u, out var _, out lpTotalBytesAvail, out var _) == (LongBool)0) && lpTotalBytesAvail > 0))
		{
			Windows.ReadFile(HStdIn, lpBuffer, 4096u, out var _, IntPtr.Zero);
			result = DelphiSystem.AnsiCharToString(lpBuffer, 0, 4097);
		}
		return result;
	}
	public void WriteStateStr(string S)
	{
		WriteStdOut("WrapperState=" + S);
	}
	public void WriteDataStr(string S)
	{
		// Position 1 means S starts with the text, and the "WrapperState=Escape:" prefix marks it
		// as data.
		if (DelphiSystem.Pos("WrapperState=", S) == 1 || DelphiSystem.Pos("Enter command:", S) == 1)
		{
			WriteStdOut("WrapperState=Escape:" + S);
		}
		else
		{
			WriteStdOut(S);
		}
	}
	public void WritePromptStr()
	{
		WriteStdOut("Enter command:");
	}
	public bool Parse([In] string Line)
	{
		bool result = false;
		switch (WrapperCommands.Units.WrapperCommands.FindCommand(Line))
		{
		case WrapperCommands.TWrapperCommand.wcQuitCmd:
			// Only quit returns true, which tells the caller to stop.
			result = true;
			break;
		case WrapperCommands.TWrapperCommand.wcCalibrateCmd:
		{
			GetTwoReals(Line, out var X, out var Y);
			// Both values must lie strictly between 0 and 1, with X below Y. So 0.2 and 0.8 pass,
			// but 0.8 and 0.2 are reported both on stdout and in a dialog.
			if (X > 0.0 && X < 1.0 && Y > 0.0 && Y < 1.0 && X < Y)
			{
				RalmevioWrapper.Calibrate(X, Y);
				break;
			}
			string text = SysUtils.Format("Calibration parameters invalid: %f, %f (%s)", new object[3] { X, Y, Line });
			WriteStdOut(text);
			Dialogs.ShowMessage(text);
			break;
		}
		case WrapperCommands.TWrapperCommand.wcGetCameraSerialNumberCmd:
			WriteStdOut(RalmevioWrapper.GetCameraSerialNumber());
			break;
		case WrapperCommands.TWrapperCommand.wcGetComponentVersionCmd:
			WriteStdOut(RalmevioWrapper.GetComponentVersion());
			break;
		case WrapperCommands.TWrapperCommand.wcGetWrapperVersionCmd:
			WriteStdOut(Application.ProductVersion);
			break;
		case WrapperCommands.TWrapperCommand.wcGetScanCmd:
			RalmevioWrapper.GetScan();
			break;
		case WrapperCommands.TWrapperCommand.wcGetDecodeResultsCmd:
			WriteStdOut(RalmevioWrapper.GetDecodeResults());
			break;
		case WrapperCommands.TWrapperCommand.wcSetApertureCmd:
			RalmevioWrapper.SetAperture(GetOneInteger(Line));
			break;
		case WrapperCommands.TWrapperCommand.wcShowFormCmd:
			RalmevioWrapper.ShowForm();
			break;
		case WrapperCommands.TWrapperCommand.wcShowGridCmd:
		{
			GetBooleanAndByte(Line, out var A, out var B);
			// Echoes the parsed flag and byte before passing them on.
			WriteStdOut(SysUtils.Format("Expand=%d, Grid=%d", new object[2]
			{
				(sbyte)(A ? 1 : 0),
				B
			}));
			RalmevioWrapper.ShowGrid(A, B);
			break;
		}
		case WrapperCommands.TWrapperCommand.wcSaveFileCmd:
		{
			string FileName = null;
			string ExtraLine = null;
			// Fills the file name and an extra line. The decode results are saved with that line
			// appended.
			CommandParser.Units.CommandParser.GetTwoQuotedStrings(Line, ref FileName, ref ExtraLine);
			TStringList tStringList = new TStringList();
			tStringList.Text = RalmevioWrapper.GetDecodeResults();
			tStringList.Add(ExtraLine);
			tStringList.SaveToFile(FileName);
			((TStrings)tStringList).Free();
			break;
		}
		case WrapperCommands.TWrapperCommand.wcSetFlatFieldCalibrationCmd:
			// A nonzero value turns it on. An unparsable argument gives -1 and therefore also
			// turns it on.
			RalmevioWrapper.SetFlatFieldCalibration(GetOneInteger(Line) != 0);
			break;
		case WrapperCommands.TWrapperCommand.wcSetPixelSizeCmd:
			RalmevioWrapper.SetPixelSize(GetOneInteger(Line));
			break;
		default:
			// Commands that are recognised but have no case here get this reply. wcNotFound is
			// ignored silently.
			WriteStdOut("Unknown command \"" + SysUtils.Trim(Line) + "\"");
			break;
		case WrapperCommands.TWrapperCommand.wcNotFound:
			break;
		}
		return result;
	}
	public void Free()
	{
		TObjectHelper.Free(this);
	}
	[return: TAliasType(typeof(ObjectClassRef))]
	public ObjectClassRef ClassType()
	{
		return TObjectHelper.ClassType(this);
	}
	[TMethod(4u)]
	public static string ClassName(TCommandParser.MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}
	[TMethod(4u)]
	public static bool ClassNameIs(TCommandParser.MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}
	[TMethod(4u)]
	[return: TAliasType(typeof(ObjectClassRef))]
	public static ObjectClassRef ClassParent(TCommandParser.MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	[TMethod(4u)]
	public static Type ClassInfo(TCommandParser.MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}
	[TMethod(4u)]
	public static bool InheritsFrom(TCommandParser.MetaClass Self, ObjectClassRef AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}
	[TMethod(4u)]
	public static MemberInfo MethodAddress(TCommandParser.MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}
	[TMethod(4u)]
	public static string MethodName(TCommandParser.MetaClass Self, MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}
	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	static TCommandParser()
	{
		// Makes the CommandParser unit's class constructor run before TCommandParser is first
		// used.
		RuntimeHelpers.RunClassConstructor(typeof(global::CommandParser.Units.CommandParser).TypeHandle);
	}
}
