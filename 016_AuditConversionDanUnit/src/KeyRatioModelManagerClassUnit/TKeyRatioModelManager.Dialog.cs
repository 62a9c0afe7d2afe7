// The key ratio model manager of unit KeyRatioModelManagerClassUnit (not in the tree), what the key ratio dialog asks
// of it: the frame showing the key ratios of the options and their printed report. Both need the key ratio engine,
// which is not in the tree (see GetValueForYearAndTerm), so they refuse.
using System.ComponentModel;
using Elrevia.Vcl;
using KeyRatioUtilityClassesUnit;

namespace KeyRatioModelManagerClassUnit
{
	public partial class TKeyRatioModelManager
	{
		/// <summary>A frame owned by AOwner and placed in AParent that shows the key ratios of Options.</summary>
		public TFrame GetKeyRatioFrame(Component AOwner, System.Windows.Forms.Control AParent, TKeyRatioVisualOptions Options)
		{
			throw new System.NotSupportedException("The key ratios can not be shown: the key ratio engine is not in this program.");
		}

		/// <summary>Prints (or shows, as Behaviour says) the report of the key ratios of Options.</summary>
		public void PrintKeyRatioReport(DataProviderInterfaceUnit.IDataProvider DataProvider, TKeyRatioVisualOptions Options, TKeyRatioReportType ReportType,
			string FileName, CyveviaSystemTypes.TReportBehaviour Behaviour, int Copies, object Printer)
		{
			throw new System.NotSupportedException("The key ratio report can not be made: the key ratio engine is not in this program.");
		}
	}
}
