/*
 * The static constructor runs the class constructors of the System, Messages, Windows and Types
 * units, then the empty InitializeUnit.
 */
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units;

internal sealed class ActiveX
{
	static ActiveX()
	{
		RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ActiveX).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
		InitializeUnit();
	}

	internal static void InitializeUnit()
	{
	}
}
