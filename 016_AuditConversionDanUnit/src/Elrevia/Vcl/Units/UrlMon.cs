/*
 * Declares an empty internal class with no members.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
    internal sealed class UrlMon
    {
    }
}
