// The write settings of the audit-step model (TReWriteXmlParam; only its class reference is in the tree,
// MvAuditStepModelsUnit.ClassRefs.cs): whether the audit-step template is written (TAuditStepHandler.GetAuditStepStream), in which
// case the post and its account claims leave out the client's values.
using Elrevia.Delphi;

namespace MvAuditStepModelsUnit
{
	public partial class TReWriteXmlParam
	{
		internal bool FIsAuditStepTemplate;

		public TReWriteXmlParam(bool AuditStepTemplate) { FIsAuditStepTemplate = AuditStepTemplate; }

		public bool IsAuditStepTemplate { get { return FIsAuditStepTemplate; } }

		public void Free() { TObjectHelper.Free(this); }
	}
}
