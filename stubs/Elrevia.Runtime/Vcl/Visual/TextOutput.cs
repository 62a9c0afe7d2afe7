// Replacement of the pieces of the Delphi System unit that ControlWrapperAppVCL (002) names: the text file
// Output (TextOutput), its I/O check, AnsiChar, and the conversion of a byte buffer to a string.
using System;
using System.Text;

namespace Elrevia.Delphi
{
	/// <summary>A one-byte (ANSI) character.</summary>
	public partial struct AnsiChar
	{
		public byte Value;
	}

	/// <summary>The text file Output: writes go to the process's standard output.</summary>
	public partial class TextOutput
	{
		public static readonly TextOutput Output = new TextOutput(Console.Out);

		private readonly global::System.IO.TextWriter FWriter;

		public TextOutput(global::System.IO.TextWriter AWriter) { FWriter = AWriter; }

		/// <summary>Writes S right-aligned in Width characters (no padding when Width is 0).</summary>
		public TextOutput WriteWideString(string S, int Width)
		{
			FWriter.Write((S ?? "").PadLeft(Width));
			return this;
		}

		public TextOutput WriteLn()
		{
			FWriter.WriteLine();
			FWriter.Flush();
			return this;
		}
	}
}

namespace Elrevia.Delphi.Units
{
	public static partial class System
	{
		/// <summary>The I/O check after a Write to a text file: TextOutput raises its own errors, nothing is left to check.</summary>
		public static void __n59b97438b7f5db8dad1b3afd() { }

		/// <summary>The ANSI string held in Count bytes of Bytes from Index, up to its first NUL (as a PAnsiChar).</summary>
		public static string __n73da830b7c8836a592fc22e9(byte[] Bytes, int Index, int Count)
		{
			int End = Array.IndexOf(Bytes, (byte)0, Index, Count);
			return Encoding.Default.GetString(Bytes, Index, (End < 0 ? Index + Count : End) - Index);
		}
	}
}
