// The class reference of TGenericCheckListModel (not in the tree): the callers name it TGenericCheckListModel.ModelClassRef
// (its instance Instance, the conversions' CheckListModelId, the Swedish conversion's GenericCheckListClass); without it the
// name stood for ModelNode's own reference, whose class name is "ModelNode".
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;

namespace GenericCheckListDocumentUnit
{
	public partial class TGenericCheckListModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public new partial class ModelClassRef : AuditFormMdFactory
		{
			public static new ModelClassRef Instance = new ModelClassRef();
			public static ModelClassRef CheckListModelId { get { return Instance; } }
			public ModelClassRef() { FInstanceTypeHandle = typeof(TGenericCheckListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
		}
	}
}
