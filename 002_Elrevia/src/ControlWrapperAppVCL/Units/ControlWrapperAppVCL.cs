/*
 * Forces the static constructors of this class and of the listed runtime, VCL and application unit
 * classes to run as soon as this class is first used. The runtime runs each class constructor at
 * most once, so a type whose constructor already ran is skipped. The calls run in the order
 * written, so the order here sets which units' static state is set up first.
 */
using Elrevia.Vcl;
using TorbeRo.Units;
using Elrevia.Delphi;
using ControlWrapperForm.Units;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace ControlWrapperAppVCL.Units
{
	public sealed class ControlWrapperAppVCL
	{
		static ControlWrapperAppVCL()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ControlWrapperAppVCL).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ControlWrapperForm.Units.ControlWrapperForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ParseDecodeResults.Units.ParseDecodeResults).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PluginUtils.Units.PluginUtils).TypeHandle);
		}
	}
}
