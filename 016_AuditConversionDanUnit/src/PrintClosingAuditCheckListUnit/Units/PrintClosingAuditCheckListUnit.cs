/*
 * Prepares the closing-audit checklist printing unit by forcing system types, storage, printing,
 * navigation, model, path and checklist units to initialise, then calls an empty initializer.
 */
namespace PrintClosingAuditCheckListUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class PrintClosingAuditCheckListUnit
	{
		static PrintClosingAuditCheckListUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AuditPrint.Units.AuditPrint).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RePaths.Units.RePaths).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvClosingAuditCheckListUnit.Units.MvClosingAuditCheckListUnit).TypeHandle);
			// Runs CheckListFrameUnit's constructor last. Its long dependency chain, including
			// AuditMessageDlg, is set up before the initializer below.
			RuntimeHelpers.RunClassConstructor(typeof(CheckListFrameUnit.Units.CheckListFrameUnit).TypeHandle);
			// Runs only after every listed unit has finished its static set-up.
			InitializePrintClosingAuditCheckList();
		}
		public static void InitializePrintClosingAuditCheckList()
		{
		}
	}
}
