// The class reference of TAuditStepTemplate (not in the tree; TAuditStepTemplate's class methods take it as Self).
using System.Runtime.InteropServices;

namespace AuditStepTemplateUnit
{
	public partial class TAuditStepTemplate
	{
		[ComVisible(false)]
		public partial class AuditStepTemplateSelfType : Elrevia.Delphi.ClassReference
		{
			public static readonly AuditStepTemplateSelfType Instance = new AuditStepTemplateSelfType();
			public AuditStepTemplateSelfType() { FInstanceTypeHandle = typeof(TAuditStepTemplate).TypeHandle; }
		}
	}
}
