// A row of the audit-step frame's step list (TRow of unit MvAuditStepViewUnit; not in the tree): either a heading (the
// post type's text, no step) or an audit step (no heading of its own: its header is the step's).
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvAuditStepViewUnit
{
	[TUnitName("MvAuditStepViewUnit")]
	public partial class TRow
	{
		internal string FHeader;
		internal MvAuditStepModelsUnit.TStepMd FStepModel;

		public TRow([In] string Header, MvAuditStepModelsUnit.TStepMd StepModel)
		{
			FHeader = Header;
			FStepModel = StepModel;
		}

		public string Header { get { return FHeader; } }
		public MvAuditStepModelsUnit.TStepMd StepModel { get { return FStepModel; } }
	}
}
