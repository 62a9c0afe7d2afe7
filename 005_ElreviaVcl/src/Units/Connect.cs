/*
 * TConnect has no logic of its own: its static constructor makes the listed dependency units
 * initialize in order, then calls its own empty __initializer.
 */
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units {
public sealed class TConnect
{
static TConnect()
{
    Elrevia.Delphi.Units.System.__initializer();
    Variants.__initializer();
    SysUtils.__initializer();
    Classes.__initializer();
    Db.__initializer();
    DSIntf.__initializer();
    Midas.__initializer();
    DBClient.__initializer();
    Provider.__initializer();
    Windows.__initializer();
    ActiveX.__initializer();
    MidConst.__initializer();

    TConnect.__initializer();
}

public static void __initializer()
{
}

private class UnitTypes
{
private TLocalConnection TLocalConnection;
} // UnitTypes

} // TConnect

} // Elrevia.Vcl.Units
