/*
 * Forces navigation, data-model, application and audit-step printing units to initialise, then
 * calls an empty initializer.
 */
namespace MvAuditStepUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class MvAuditStepUnit
	{
		static MvAuditStepUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			// The order of these calls is the order in which their static constructors run, unless
			// another unit has already triggered them.
			RuntimeHelpers.RunClassConstructor(typeof(NavigationUtilsUnit.Units.NavigationUtilsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAModelUnit.Units.CYVEVIAModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DataModelTypes.Units.DataModelTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SelectAuditStepPrintoutOptionsFormUnit.Units.SelectAuditStepPrintoutOptionsFormUnit).TypeHandle);
			// RePrintAuditStepUnit's constructor also lists
			// SelectAuditStepPrintoutOptionsFormUnit. That one has already run on the line above,
			// so it is not run again.
			RuntimeHelpers.RunClassConstructor(typeof(RePrintAuditStepUnit.Units.RePrintAuditStepUnit).TypeHandle);
			InitializeMvAuditStepUnit();
		}
		public static void InitializeMvAuditStepUnit()
		{
		}
	}
}
