// PrintDescriptionListUnit.TPrintAI_Base (not in the tree): the base of the independence-analysis printouts (TPrintAI_*):
// their "toplist-endless" answers and "bottomlist-endless" conclusion, printed as the other version of the unit
// (PrintSummaryJudgement.TPrintSummaryJudgement) prints them; the class references of the printouts.
using AuditPrint;
using BaseAppStorageUnit;
using Elrevia.Vcl;
using MvNavigationTreeUnit;

namespace PrintDescriptionListUnit
{
	[Elrevia.Delphi.TUnitName("PrintDescriptionListUnit")]
	public abstract partial class TPrintAI_Base : TAuditMvPrintout
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AI_BaseTarget : AuditMvPrintoutClassBase
		{
			public static new readonly AI_BaseTarget Instance = new AI_BaseTarget();
			public AI_BaseTarget() { FInstanceTypeHandle = typeof(TPrintAI_Base).TypeHandle; FClassParent = AuditMvPrintoutClassBase.Instance; }
		}

		public TPrintAI_Base(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}

		/// <summary>Per row of "toplist-endless" the yes or no text (strings StartIndex + 2 * row, + 1).</summary>
		internal static void PrintTopListEndless(AI_BaseTarget Self, string BasicAddress, TStringList StringList, int StartIndex, TAuditMvPrintout Report)
		{
			PrintSummaryJudgement.TPrintSummaryJudgement.PrintTopListEndless(BasicAddress, StringList, StartIndex, Report);
		}

		/// <summary>The heading (string StartIndex) and the yes or no conclusion of "bottomlist-endless".</summary>
		internal static void PrintBottomListEndless(AI_BaseTarget Self, string BasicAddress, TStringList StringList, int StartIndex, TAuditMvPrintout Report)
		{
			PrintSummaryJudgement.TPrintSummaryJudgement.PrintBottomListEndless(BasicAddress, StringList, StartIndex, Report);
		}
	}
}
