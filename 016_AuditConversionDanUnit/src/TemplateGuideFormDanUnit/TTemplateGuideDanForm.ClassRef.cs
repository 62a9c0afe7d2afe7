// The class reference of TTemplateGuideDanForm (the Self of its class methods ShowDlg, UpdateFromTemplate,
// DefaultTemplate) and the small state UpdateFromTemplate hands ConfirmTemplateReplace (the storage unit worked on);
// neither is in the tree.
namespace TemplateGuideFormDanUnit
{
	public partial class TTemplateGuideDanForm
	{
		[System.CLSCompliant(false)]
		public partial class FormSelfHandle : Elrevia.Vcl.TForm.FormClassRef
		{
			public static new readonly FormSelfHandle Instance = new FormSelfHandle { FInstanceTypeHandle = typeof(TTemplateGuideDanForm).TypeHandle };
			public override object Create(System.ComponentModel.Component AOwner) { return new TTemplateGuideDanForm(AOwner); }
		}
	}

	public struct TemplateGuideFormState
	{
		public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
	}
}
