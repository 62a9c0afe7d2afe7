/*
 * Holds only a static constructor that calls an empty hook, so loading the class has no observable
 * effect.
 */
namespace PrintAssignmentEntryUnit.Units
{
	using System.Windows.Forms;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Samples;
	using Elrevia.Vcl.Samples.Spin;
	using Elrevia.Vcl.Samples.DBCtrlGrid;
	using CyveviaSystemTypes.Units;
	using MvNavigationTreeUnit.Units;
	using AuditPrint.Units;
	using BaseAppStorageUnit.Units;
	using MvModelUnit.Units;
	using AuditStorageUnit.Units;
	using MvUtilsUnit.Units;
	using MvAssignmentEntryUnit.Units;
	using ExtentEndlessFrameUnit.Units;
	using RePaths.Units;
	using ReportTypesUnit.Units;
	using CyveviaRowFrameUnit.Units;
	using PrintPlanningUnit.Units;
	using MvPlanningUnit.Units;
	using AuditConstUnit.Units;
	using FrameTypesUnit.Units;
	using SignatureFrameUnit.Units;
	using MemoTextSplitUnit.Units;
	using CyveviaReportUnit.Units;
	using PrintGeneralUnit.Units;
	#region  Support Code
	/*===========================================================
	 * SUPPORT ROUTINES
	 *===========================================================*/

	public sealed class PrintAssignmentEntryUnit
	{
		/// <summary>
		/// Runs once, on the first call to a static method, which here can only be InitializeHook.
		/// </summary>
		static PrintAssignmentEntryUnit()
		{
			InitializeHook();
		}
		/// <summary>
		/// The body is empty, so calling it does nothing beyond that one-time static constructor.
		/// </summary>
		public static void InitializeHook()
		{
		}
	}
	#endregion  Support Code
}
