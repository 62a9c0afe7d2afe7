// Unit ViewUtils (not in the tree): CloseAllViews closes the views open in the main form (its view manager) before
// the audit files are closed, converted, imported or repaired.
using Elrevia.Delphi;

namespace ViewUtils
{
	[TUnitName("ViewUtils")]
	public static partial class TViewUtils
	{
		public static void CloseAllViews()
		{
			MainFormInterface.IMainForm MainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
			if (MainForm != null && MainForm.ViewManager != null)
				MainForm.ViewManager.CloseAllViews();
		}
	}
}
