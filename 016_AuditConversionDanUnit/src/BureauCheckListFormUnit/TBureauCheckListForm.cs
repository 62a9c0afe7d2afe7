// Stand-in of the bureau's checklist dialog (unit BureauCheckListFormUnit, not in the tree): the dialog lists the
// operations and statuses the bureau server holds for the client's financial year. There is no bureau server here
// (the connection never reports connected, so the callers never reach it): there are no operations to list and the
// dialog is not shown.
using Elrevia.Delphi;
using BureauCheckListFrameUnit;

namespace BureauCheckListFormUnit
{
	[TUnitName("BureauCheckListFormUnit")]
	public partial class TBureauCheckListForm
	{
		/// <summary>False: nothing was changed on the bureau.</summary>
		public static bool ShowDlg(TBureauChecklistSettings Settings, TOnSelectSelectedOperationType OnSelectSelectedOperationType)
		{
			return false;
		}
	}
}
