// Replacement of the VCL unit StdCtrls, the member the assignment page (016 TMvAssignmentEntryFrame) sets on a combo box
// and on an edit: its hint, shown as the control's tool tip.
namespace Elrevia.Vcl
{
	public partial class TCustomComboBox
	{
		private string FHint = "";
		public string Hint { get { return FHint; } set { FHint = value ?? ""; VclHints.Set(this, FHint, FHint != ""); } }
	}

	public partial class TCustomEdit
	{
		private string FHint = "";
		public string Hint { get { return FHint; } set { FHint = value ?? ""; VclHints.Set(this, FHint, FHint != ""); } }
	}
}
