// Unit KeyRatioUtilityClassesUnit (not in the tree): how the key ratio dialog shows and prints its key ratios
// (TKeyRatioVisualOptions: the groups shown, the years, the decimals, read-only, the report's name) and the kinds of
// key ratio report (TKeyRatioReportType).
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace KeyRatioUtilityClassesUnit
{
	public enum TKeyRatioReportType { krrtViewer }

	[TUnitName("KeyRatioUtilityClassesUnit")]
	public partial class TKeyRatioVisualOptions
	{
		/// <summary>The key ratio groups shown (the list TKeyRatioDlgForm gets from the country's group factory).</summary>
		public TObjectList KeyRatioGroups;
		/// <summary>The name of the group shown first ("" for the first one).</summary>
		public string ActiveGroupName;
		public bool ShowGroupTabs;
		public TDateTime FirstFinancialYearStart;
		public TDateTime LastFinancialYearEnd;
		public int NumberOfDecimals;
		public bool IsReadOnly;
		public bool ShowAverageFormulaCheckBox;
		public string ReportName = "";
		/// <summary>The report shows the calculation of each key ratio, not only its value.</summary>
		public bool PrintAsCalculation;

		public TKeyRatioVisualOptions(TObjectList KeyRatioGroups, [In] string ActiveGroupName, bool ShowGroupTabs)
		{
			this.KeyRatioGroups = KeyRatioGroups;
			this.ActiveGroupName = ActiveGroupName ?? "";
			this.ShowGroupTabs = ShowGroupTabs;
		}
	}
}
