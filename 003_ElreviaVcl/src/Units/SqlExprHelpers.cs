// The SqlExpr unit's routine NextPiece (used by FixParams) that the translated unit calls and does not hold.
namespace Elrevia.Vcl.Units
{
    public sealed partial class SqlExpr
    {
        /// <summary>
        /// Scans Start (outside quotes: ' and QuoteChar). Looking for a start, returns the 1-based position of the
        /// character before a parameter marker ':' (a ':' followed by a name, not "::"). Looking for the end
        /// (EndParam), returns the position of the first separator after the name. 0 when there is none.
        /// </summary>
        private static int NextPiece(string Start, bool InLiteral, char QuoteChar, bool EndParam)
        {
            int Len = (Start != null) ? Start.Length : 0;
            for (int P = 1; P <= Len; P++)
            {
                char C = Start[P - 1];
                if (C == '\'' || C == QuoteChar)
                {
                    InLiteral = !InLiteral;
                }
                else if (!InLiteral)
                {
                    if (EndParam)
                    {
                        if (P > 1 && !(char.IsLetterOrDigit(C) || C == '_' || C == '$' || C == '#'))
                        {
                            return P;
                        }
                    }
                    else if (C == ':' && P > 1 && P < Len && Start[P - 2] != ':' && Start[P] != ':' && (char.IsLetterOrDigit(Start[P]) || Start[P] == '_'))
                    {
                        return P - 1;
                    }
                }
            }
            return 0;
        }
    }
}
