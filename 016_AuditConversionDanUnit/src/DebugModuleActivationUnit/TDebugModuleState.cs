/*
 * Lists three debug module states: dmsOff at 0, which is the default, then dmsNormal and dmsOn.
 */
namespace DebugModuleActivationUnit
{
	#region DebugModuleActivationUnit.TDebugModuleState
	[Elrevia.Delphi.TUnitName("DebugModuleActivationUnit")]
	public enum TDebugModuleState : byte
	{
		dmsOff,
		dmsNormal,
		dmsOn
	}
	#endregion
} /* namespace DebugModuleActivationUnit */
