/*
 * Makes the system unit and BaseAppStorageUnit initialise before this unit, then calls an empty
 * initializer.
 */
namespace CheckListAnswer_InfoSystBaseUnit.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Classes;
	using Elrevia.Delphi.SysUtils;
	using Elrevia.Delphi.Windows;
	using Elrevia.Delphi.Types;
	using Elrevia.Delphi.Boost;

	public sealed class CheckListAnswer_InfoSystBaseUnit
	{
		static CheckListAnswer_InfoSystBaseUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			// This is a no-op if BaseAppStorageUnit's static constructor has already run.
			RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			InitializeCheckListAnswerUnit();
		}
		public static void InitializeCheckListAnswerUnit()
		{
		}
	}
}
