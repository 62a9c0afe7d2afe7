/*
 * Prepares the audit-step reprint unit by forcing printing, printout-option, audit-step model,
 * company data, storage, data-provider, report and row-frame units to initialise in a fixed order.
 * An empty initializer is called afterwards. MvAuditStepUnit lists this unit among its own
 * dependencies, so this list runs inside that one.
 */
namespace RePrintAuditStepUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class RePrintAuditStepUnit
	{
		/// <summary>
		/// The static constructor runs at most once, the first time the class is touched or when
		/// another unit forces it through RunClassConstructor.
		/// </summary>
		static RePrintAuditStepUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditPrint.Units.AuditPrint).TypeHandle);
			// This is also listed by MvAuditStepUnit. Whichever runs first does the work, and the
			// second call does nothing.
			RuntimeHelpers.RunClassConstructor(typeof(SelectAuditStepPrintoutOptionsFormUnit.Units.SelectAuditStepPrintoutOptionsFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaRowFrameUnit.Units.CyveviaRowFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
			// The report generator manager comes after storage and the report types unit in this
			// list, so those two are initialised first when this constructor triggers them.
			RuntimeHelpers.RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaReportUnit.Units.CyveviaReportUnit).TypeHandle);
			// Called only after all sixteen listed units have initialised.
			InitializeRePrintAuditStepUnit();
		}
		public static void InitializeRePrintAuditStepUnit()
		{
		}
	}
}
