using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;

namespace CommandParser.Units
{
    public sealed class CommandParser
    {
        /// <summary>
        /// Returns the contents of the first two double-quoted strings, e.g. run "a b" "c" gives S1
        /// = a b and S2 = c. Quotes cannot be escaped inside a value.
        /// </summary>
        internal static void GetTwoQuotedStrings([In] string Line, ref string S1, ref string S2)
        {
            int I;

            I = Elrevia.Delphi.Units.System.Pos("\"", Line);
            S1 = Elrevia.Delphi.Units.System.Copy(Line, I + 1, int.MaxValue);
            I = Elrevia.Delphi.Units.System.Pos("\"", S1);
            S1 = Elrevia.Delphi.Units.System.Copy(S1, 1, I - 1);
            // Skips past the first string's closing quote, measured from the first quote's
            // position in Line.
            S2 = Elrevia.Delphi.Units.System.Copy(Line, Elrevia.Delphi.Units.System.Pos("\"", Line) + I + 1, int.MaxValue);
            I = Elrevia.Delphi.Units.System.Pos("\"", S2);
            S2 = Elrevia.Delphi.Units.System.Copy(S2, I + 1, int.MaxValue);
            I = Elrevia.Delphi.Units.System.Pos("\"", S2);
            S2 = Elrevia.Delphi.Units.System.Copy(S2, 1, I - 1);
        }
    }
}
