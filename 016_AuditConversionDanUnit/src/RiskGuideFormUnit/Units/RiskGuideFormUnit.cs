/*
 * Contains only a static constructor that calls an empty hook, so the class holds no state and
 * does no work when loaded.
 */
namespace RiskGuideFormUnit.Units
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
	using MvAuditStepModelsUnit.Units;
	using BaseAppStorageUnit.Units;
	using AuditStorageUnit.Units;
	using CustMsgUnit.Units;
	using HelpSystemUnit.Units;
	using AuditAppUnit.Units;
	#region  Support Code
	public sealed class RiskGuideFormUnit
	{
		static RiskGuideFormUnit()
		{
			InitializeHook();
		}
		public static void InitializeHook()
		{
		}
	}
	#endregion  Support Code
}
