// The class reference of TAuditAccumulationMet (not in the tree; TAuditAccumulationMet's class methods take it as Self).
using System.Runtime.InteropServices;

namespace AuditAccumulationMetUnit
{
	public partial class TAuditAccumulationMet
	{
		[ComVisible(false)]
		public partial class MetClassHandle : Elrevia.Delphi.ClassReference
		{
			public static readonly MetClassHandle Instance = new MetClassHandle();
			public MetClassHandle() { FInstanceTypeHandle = typeof(TAuditAccumulationMet).TypeHandle; }
		}
	}
}
