// Replacement of VCL members (unit Controls) that 016's AuditBasicUnit calls: the child controls of a TWinControl.
namespace Elrevia.Vcl
{
	public partial class TWinControl
	{
		/// <summary>The number of child controls.</summary>
		public int ControlCount { get { return Controls.Count; } }
		/// <summary>The child control of index Index (0-based).</summary>
		public System.Windows.Forms.Control get_Controls(int Index) { return Controls[Index]; }
	}
}
