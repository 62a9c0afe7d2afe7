// TStepMd's class reference and its guid read/write list (TStepMd itself, the audit step, is not in the tree): the
// model stream's readers and writers (TAuditModelManager.LoadModelToManager, TMvXmlFormArchiveWriteEntry, TAuditStepHandler)
// clear the list before and after each load or save, so the step guids met in one stream do not carry over to the next.
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public partial class TStepMd
	{
		/// <summary>TStepMd's class reference (the Self of its class methods); Default is its instance.</summary>
		public partial class GuidListKind : MvModelUnit.ModelNode.ModelClassRef
		{
			public static readonly GuidListKind Default = new GuidListKind { FInstanceTypeHandle = typeof(TStepMd).TypeHandle };
		}

		/// <summary>The step guids read or written in the current stream.</summary>
		internal static readonly TStringList FGuidReadWriteList = new TStringList();

		public static void ClearGuidReadWriteList(GuidListKind Self)
		{
			FGuidReadWriteList.Clear();
		}
	}
}
