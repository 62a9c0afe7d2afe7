/*
 * Forces the system and Types units' static initialization to run, then calls the empty
 * InitializeWindows hook.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
namespace Elrevia.Vcl.Units
{
  internal sealed class Windows
  {
    static Windows()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitializeWindows();
    }

    internal static void InitializeWindows()
    {
    }
  }
}
