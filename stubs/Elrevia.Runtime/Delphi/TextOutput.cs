// Replacement of the pieces of the Delphi System unit that ControlWrapperAppVCL (002) names: the text file
// Output (TextOutput) and AnsiChar.
using System;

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

