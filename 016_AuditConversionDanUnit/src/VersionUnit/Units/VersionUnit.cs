/*
 * Declares a class holding one constant, BuildValueNotDefined, whose value is -1.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace VersionUnit.Units
{
    public sealed class VersionUnit
    {
        public const sbyte BuildValueNotDefined = -1;

    }
}
